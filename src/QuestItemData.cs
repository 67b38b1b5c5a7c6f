using System;
using UnityEngine;

/// <summary>
/// One quest the player has taken or completed, as kept in the save file. The quest is saved by its
/// id (questStatsId) and found again through QuestStats.FindById on first use after loading.
/// </summary>
[Serializable]
public class QuestItemData
{
    public string questStatsId;

    [NonSerialized]
    private QuestStats cachedQuestStats;

    public QuestStats questStats
    {
        get
        {
            if (cachedQuestStats == null && !string.IsNullOrEmpty(questStatsId))
            {
                cachedQuestStats = QuestStats.FindById(questStatsId);
            }
            return cachedQuestStats;
        }
        set
        {
            cachedQuestStats = value;
            questStatsId = (value != null) ? value.id : null;
        }
    }
}
