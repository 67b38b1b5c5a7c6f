using System;
using UnityEngine;

/// <summary>
/// One sign the player has collected, as kept in the save file. The sign's stats asset is saved by
/// its id (clueStatsId) and found again through ClueStats.FindById on first use after loading.
/// </summary>
[Serializable]
public class JournalItemData
{
    public string clueStatsId;

    public ClueRarity clueRarity;

    /// <summary>
    /// The kind of job the sign was found on; it sets the sign's level and price.
    /// </summary>
    public MissionType missionTypeClueIsFrom;

    /// <summary>
    /// The slot the sign sits in, counted from 1; 0 when it has no saved slot.
    /// </summary>
    public int slotPosition;

    public PlayerInventoryItemLocation itemLocation;

    [NonSerialized]
    private ClueStats cachedClueStats;

    public ClueStats clueStats
    {
        get
        {
            if (cachedClueStats == null && !string.IsNullOrEmpty(clueStatsId))
            {
                cachedClueStats = ClueStats.FindById(clueStatsId);
            }
            return cachedClueStats;
        }
        set
        {
            cachedClueStats = value;
            clueStatsId = (value != null) ? value.id : null;
        }
    }
}
