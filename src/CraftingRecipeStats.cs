using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A blueprint sold in the blueprint shop: what it produces, from which ingredients, and what it
/// takes to buy. Its display name is the asset's name.
/// </summary>
public class CraftingRecipeStats : ScriptableObject
{
    [SerializeField]
    private string recipeId;

    public string description;

    public Sprite icon;

    public ItemStats itemProduced;

    public List<CraftingRecipeItemSlot> requiredItems = new List<CraftingRecipeItemSlot>();

    public int price;

    public int requiredLevel;

    /// <summary>
    /// Null when no skill is needed.
    /// </summary>
    public SkillUpgradeStats requiredSkill;

    /// <summary>
    /// The recipe is sold out until the player owns this fake item; null when not locked.
    /// </summary>
    public FakeItemStats lockedByFakeItem;

    /// <summary>
    /// Unique id of the recipe; saved crafting data refers to it by this id.
    /// </summary>
    public string id
    {
        get { return recipeId; }
        set
        {
            recipeId = value;
            AssetRegistry<CraftingRecipeStats>.Register(value, this);
        }
    }

    public static CraftingRecipeStats FindById(string id)
    {
        return AssetRegistry<CraftingRecipeStats>.Find(id);
    }
}
