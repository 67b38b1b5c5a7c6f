using System;
using UnityEngine;

/// <summary>
/// One item the player owns, as kept in the save file. The item's stats asset is saved by its id
/// (itemStatsId) and found again through ItemStats.FindById on first use after loading.
/// </summary>
[Serializable]
public class ItemData
{
    public string uid = Guid.NewGuid().ToString();

    public string itemStatsId;

    public int quantity = 1;

    /// <summary>
    /// The slot the item sits in, counted from 1; 0 when it has no saved slot.
    /// </summary>
    public int slotPosition;

    public PlayerInventoryItemLocation itemLocation;

    [NonSerialized]
    private ItemStats cachedItemStats;

    public ItemStats itemStats
    {
        get
        {
            if (cachedItemStats == null && !string.IsNullOrEmpty(itemStatsId))
            {
                cachedItemStats = ItemStats.FindById(itemStatsId);
            }
            return cachedItemStats;
        }
        set
        {
            cachedItemStats = value;
            itemStatsId = (value != null) ? value.id : null;
        }
    }
}
