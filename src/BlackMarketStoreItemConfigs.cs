using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The black market's stock and prices. Made once on first use. Costs are per purchase; a
/// purchase of ammo brings quantity bullets, so one bullet costs cost / quantity.
/// </summary>
[CreateAssetMenu(fileName = "BlackMarketStoreItemConfigs", menuName = "Configs/Black Market Store Item Configs")]
public class BlackMarketStoreItemConfigs : ScriptableObject
{
    private static BlackMarketStoreItemConfigs _so;

    public static BlackMarketStoreItemConfigs so
    {
        get
        {
            if (_so == null)
            {
                _so = ScriptableObject.CreateInstance<BlackMarketStoreItemConfigs>();
                _so.name = "BlackMarketStoreItemConfigs";
                _so.CreateStoreItems();
            }

            return _so;
        }
    }

    /// <summary>
    /// The share of an item's store price the black market pays for it.
    /// </summary>
    public float sellPriceMultiplier = 0.5f;

    public List<StoreItemData> storeItems = new List<StoreItemData>();

    private void CreateStoreItems()
    {
        StoreItemData talisman = new StoreItemData();
        talisman.itemStats = ItemConfigs.so.magicalTalismanItem;
        talisman.cost = 2000;
        talisman.requiredLevel = 5;
        talisman.quantity = 1;
        storeItems.Add(talisman);
    }

    /// <summary>
    /// The price of one unit of the item with this id (ItemStats.id); 0 when the store does not
    /// sell it.
    /// </summary>
    public float GetCostOfItemFromId(string itemId)
    {
        StoreItemData storeItemData = storeItems.Find(x => x.itemStats != null && !string.IsNullOrEmpty(itemId) && x.itemStats.id == itemId);
        return GetUnitCost(storeItemData);
    }

    /// <summary>
    /// What the black market pays for one unit of the item (one bullet for ammo); 0 when the store
    /// does not deal in it.
    /// </summary>
    public float GetSellPriceOfItem(ItemStats itemStats)
    {
        return GetUnitCost(GetStoreItemData(itemStats)) * sellPriceMultiplier;
    }

    /// <summary>
    /// How many bullets one purchase of this ammo brings; 1 when the store does not sell it.
    /// </summary>
    public int GetBulletsStoreQuantity(BulletStats bulletStats)
    {
        StoreItemData storeItemData = GetStoreItemData(bulletStats);
        return storeItemData != null ? storeItemData.quantity : 1;
    }

    private StoreItemData GetStoreItemData(ItemStats itemStats)
    {
        return storeItems.Find(x => x.itemStats != null && x.itemStats.IsEqualTo(itemStats));
    }

    private static float GetUnitCost(StoreItemData storeItemData)
    {
        if (storeItemData == null)
        {
            return 0f;
        }

        return (float)storeItemData.cost / Mathf.Max(1, storeItemData.quantity);
    }
}
