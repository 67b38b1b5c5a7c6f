using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One ingredient row of a crafting recipe: the item's icon and name, and "owned/needed", coloured
/// by whether the player owns enough.
/// </summary>
public class CraftingTableIngredientUiSlot : MonoBehaviour
{
    public Image iconImage;
    public Text nameText;
    public Text quantityText;
    public Color enoughColor = Color.white;
    public Color notEnoughColor = Color.red;

    public CraftingRecipeStats craftingRecipeStats { get; private set; }
    public CraftingRecipeItemSlot craftingRecipeItemSlot { get; private set; }
    public int countNeeded { get; private set; }
    public int countOwned { get; private set; }

    public void Setup(CraftingRecipeStats craftingRecipeStats, CraftingRecipeItemSlot craftingRecipeItemSlot)
    {
        this.craftingRecipeStats = craftingRecipeStats;
        this.craftingRecipeItemSlot = craftingRecipeItemSlot;
        countNeeded = craftingRecipeItemSlot.quantity;
        countOwned = GetCountOwned(craftingRecipeItemSlot.itemStats);

        iconImage.sprite = craftingRecipeItemSlot.itemStats.icon;
        iconImage.preserveAspect = true;
        nameText.text = craftingRecipeItemSlot.itemStats.myName;
        // Owned first, as "2/3": two owned of the three needed.
        quantityText.text = string.Format("{0}/{1}", countOwned, countNeeded);
        quantityText.color = countOwned >= countNeeded ? enoughColor : notEnoughColor;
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
