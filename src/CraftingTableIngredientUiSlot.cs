using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One ingredient row of a crafting recipe: the item's icon and name, and "owned/needed".
/// </summary>
public class CraftingTableIngredientUiSlot : MonoBehaviour
{
    public Image iconImage;
    public Text nameText;
    public Text quantityText;

    public void Setup(CraftingRecipeStats craftingRecipeStats, CraftingRecipeItemSlot craftingRecipeItemSlot)
    {
        iconImage.sprite = craftingRecipeItemSlot.itemStats.icon;
        nameText.text = craftingRecipeItemSlot.itemStats.myName;
        // Owned first, as "2/3": two owned of the three needed.
        quantityText.text = string.Format("{0}/{1}", GetCountOwned(craftingRecipeItemSlot.itemStats), craftingRecipeItemSlot.quantity);
    }

    /// <summary>
    /// How many of the item the player owns, all stacks and places together.
    /// </summary>
    private static int GetCountOwned(ItemStats itemStats)
    {
        int count = 0;
        foreach (ItemData itemData in Singleton<GameDataController>.instance.gameData.playerData.items)
        {
            if (itemData.itemStats != null && itemData.itemStats.IsEqualTo(itemStats))
            {
                count += itemData.quantity;
            }
        }
        return count;
    }
}
