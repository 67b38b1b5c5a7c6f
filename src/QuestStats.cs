using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The designer data of one quest.
/// </summary>
public class QuestStats : ScriptableObject
{
    [SerializeField]
    private string questId;

    /// <summary>
    /// Goal: the level the player must reach to complete the quest.
    /// </summary>
    public int requiredLevel;

    /// <summary>
    /// Goal: the items the player must own to complete the quest.
    /// </summary>
    public List<ItemStats> requiredItems = new List<ItemStats>();

    /// <summary>
    /// The tips the loading screen shows while the quest is in progress.
    /// </summary>
    public LoadingTipsContainer loadingTips = new LoadingTipsContainer();

    /// <summary>
    /// Unique id of the quest; saved quest data refers to it by this id.
    /// </summary>
    public string id
    {
        get { return questId; }
        set
        {
            questId = value;
            AssetRegistry<QuestStats>.Register(value, this);
        }
    }

    /// <summary>
    /// QuestConfigs makes its quests on first use; it is made here, so a save read before then finds them.
    /// </summary>
    public static QuestStats FindById(string id)
    {
        _ = QuestConfigs.so;
        return AssetRegistry<QuestStats>.Find(id);
    }
}
