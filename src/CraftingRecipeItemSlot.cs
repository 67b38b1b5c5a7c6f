using System;
using UnityEngine;

/// <summary>
/// One ingredient of a crafting recipe: the item and how many of it are needed.
/// </summary>
[Serializable]
public class CraftingRecipeItemSlot
{
    public ItemStats itemStats;

    public int quantity = 1;
}
