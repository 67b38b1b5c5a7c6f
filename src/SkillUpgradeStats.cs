using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// One skill of the skill tree. Its display name is the asset's name.
/// </summary>
public class SkillUpgradeStats : ScriptableObject
{
    /// <summary>
    /// Unique id of the skill; saved player data refers to it by this id.
    /// </summary>
    public string id;

    public Sprite icon;

    public string description;

    public int levelRequired;

    public int pointsRequired = 1;

    /// <summary>
    /// Base skills cannot be unlearnt.
    /// </summary>
    public bool isBaseSkill;

    /// <summary>
    /// What the skill gives once learnt.
    /// </summary>
    public List<BonusStat> buffs = new List<BonusStat>();

    public bool IsAllowedToUnlearnSkill()
    {
        return !isBaseSkill;
    }

    /// <summary>
    /// The description, then one line per buff that has a text.
    /// </summary>
    public string GetDescription()
    {
        StringBuilder text = new StringBuilder(description ?? string.Empty);
        foreach (BonusStat buff in buffs)
        {
            string buffText = buff.GetPrettyBuffString();
            if (buffText.Length > 0)
            {
                if (text.Length > 0)
                {
                    text.Append('\n');
                }
                text.Append(buffText);
            }
        }
        return text.ToString();
    }
}
