using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The black-market screen: the store's stock, the player's items offered for sale, and the item
/// window that shows the one selected.
/// </summary>
public class BlackMarketController : Singleton<BlackMarketController>
{
    public BlackMarketItemStatsWindow itemStatsWindow;

    private void Start()
    {
        // The item window follows the player's items from the start and stays hidden until an item
        // is selected.
        itemStatsWindow.RegisterDataCallbacks();
        itemStatsWindow.Show(false);
    }

    /// <summary>
    /// The player's items as the player-items tab lists them, in the order they were got: each
    /// stack with its quantity and the uid of the player's item it stands for. Equal items other
    /// than ammo share one entry with their total quantity, as selling all of them sells them all.
    /// </summary>
    public List<BlackMarketItem> GetPlayerItems()
    {
        List<BlackMarketItem> playerItems = new List<BlackMarketItem>();
        foreach (ItemData itemData in Singleton<GameDataController>.instance.gameData.playerData.items)
        {
            if (itemData.itemStats == null)
            {
                continue;
            }
            BlackMarketItem same = itemData.itemStats.IsBulletItemType() ? null : playerItems.Find(x => x.storeItemData.itemStats.IsEqualTo(itemData.itemStats));
            if (same != null)
            {
                same.storeItemData.quantity += itemData.quantity;
                continue;
            }
            StoreItemData storeItemData = new StoreItemData();
            storeItemData.itemStats = itemData.itemStats;
            storeItemData.quantity = itemData.quantity;
            storeItemData.itemDataUid = itemData.uid;
            playerItems.Add(new BlackMarketItem(storeItemData));
        }
        return playerItems;
    }

    /// <summary>
    /// Selects the last of the player's items and shows it in the item window. False, with nothing
    /// changed, when the player has no items left.
    /// </summary>
    public bool ForceSelectLastItemInPlayerItemsTab()
    {
        List<BlackMarketItem> playerItems = GetPlayerItems();
        if (playerItems.Count == 0)
        {
            return false;
        }
        itemStatsWindow.Show(true, true);
        itemStatsWindow.Populate(playerItems[playerItems.Count - 1], true);
        return true;
    }
}
