using System;
using UnityEngine;

/// <summary>
/// One entry of the black market: an item for sale, or one of the player's items offered for sale.
/// </summary>
[Serializable]
public class StoreItemData
{
    public ItemStats itemStats;

    public int cost;

    public int requiredLevel;

    /// <summary>
    /// How many come with one purchase, or how many of the player's item there are.
    /// </summary>
    public int quantity = 1;

    /// <summary>
    /// The item can only be bought once the player owns this fake item; null when not locked.
    /// </summary>
    public FakeItemStats lockedByFakeItem;

    /// <summary>
    /// The uid of the player's ItemData this entry stands for; null for store stock.
    /// </summary>
    public string itemDataUid;
}
