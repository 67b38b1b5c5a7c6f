using UnityEngine;

/// <summary>
/// Skills the code names. Made once on first use, with the skills they point to.
/// </summary>
[CreateAssetMenu(fileName = "SkillUpgradeConfigs", menuName = "Configs/Skill Upgrade Configs")]
public class SkillUpgradeConfigs : ScriptableObject
{
    private static SkillUpgradeConfigs _so;

    public static SkillUpgradeConfigs so
    {
        get
        {
            if (_so == null)
            {
                _so = ScriptableObject.CreateInstance<SkillUpgradeConfigs>();
                _so.name = "SkillUpgradeConfigs";
                _so.CreateSkills();
            }

            return _so;
        }
    }

    /// <summary>
    /// Either of these two lets the player use second-tier gun attachments.
    /// </summary>
    public SkillUpgradeStats rifleAttachment2Skill;
    public SkillUpgradeStats machineGunAttachment2Skill;

    /// <summary>
    /// Adds GameSettings.storageSkillExtraSlots to each safe-house storage section.
    /// </summary>
    public SkillUpgradeStats storageUpgradeSkill;

    private void CreateSkills()
    {
        rifleAttachment2Skill = CreateSkill("rifleAttachment2", "步枪配件专家", "可以使用二级步枪配件。", 8, 2);
        machineGunAttachment2Skill = CreateSkill("machineGunAttachment2", "机枪配件专家", "可以使用二级机枪配件。", 8, 2);
        storageUpgradeSkill = CreateSkill("storageUpgrade", "囤积者", "安全屋的每个储物区增加储物格。", 4, 1);
    }

    private static SkillUpgradeStats CreateSkill(string id, string skillName, string description, int levelRequired, int pointsRequired)
    {
        SkillUpgradeStats skill = ScriptableObject.CreateInstance<SkillUpgradeStats>();
        skill.name = skillName;
        skill.id = id;
        skill.description = description;
        skill.levelRequired = levelRequired;
        skill.pointsRequired = pointsRequired;
        return skill;
    }
}
