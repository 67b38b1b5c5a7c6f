using System;
using System.Collections.Generic;

/// <summary>
/// The blueprints the player owns, kept by id (CraftingRecipeStats.id) so the save file can name
/// them.
/// </summary>
[Serializable]
public class CraftingData
{
    public List<string> ownedCraftingRecipes = new List<string>();

    public bool PlayerOwnsCraftingRecipe(CraftingRecipeStats craftingRecipeStats)
    {
        return craftingRecipeStats != null && !string.IsNullOrEmpty(craftingRecipeStats.id) && ownedCraftingRecipes.Contains(craftingRecipeStats.id);
    }

    /// <summary>
    /// A recipe asset without an id is given one, so it can be saved.
    /// </summary>
    public void AddCraftingRecipe(CraftingRecipeStats craftingRecipeStats)
    {
        if (string.IsNullOrEmpty(craftingRecipeStats.id))
        {
            craftingRecipeStats.id = Guid.NewGuid().ToString();
        }

        if (!ownedCraftingRecipes.Contains(craftingRecipeStats.id))
        {
            ownedCraftingRecipes.Add(craftingRecipeStats.id);
        }
    }
}
