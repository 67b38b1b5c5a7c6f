/*
 * Shows one crafting recipe in a shop panel and lets the player buy it. Show activates the window
 * and calls Populate, which stores the recipe, rebuilds the ingredient slots from a prefab, fills
 * the texts and icon, and sets the buy button's state. The button's listeners are cleared on every
 * populate, and the click handler is attached only when every purchase check passes. A click
 * records the purchase through GameDataController, runs Show again so the panel reflects the new
 * game data, then raises OnBoughtRecipe.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BlueprintShopBlueprintStatsWindow : MonoBehaviour {
    public Button buySchematicButton;
    
    public Text skillRequirementText;
    
    public Text blueprintNameText;
    
    public Text blueprintDescriptionText;
    
    public Image blueprintIconImage;
    
    public Text blueprintPriceText;
    
    public Text craftingMaterialsTitle;
    
    public GameObject requiredItemsContainerGo;
    
    public CraftingTableIngredientUiSlot ingredientSlotPrefab;
    
    public MyAudioEventData boughtSchematicAudio;
    
    public BlackMarketItemStatsWindow blackMarketItemStatsWindow;

    public delegate void OnBoughtRecipeEvent();
    
    /// <summary>
    /// Starts as an empty lambda, so the click handler can invoke it with no subscribers attached.
    /// </summary>
    public OnBoughtRecipeEvent OnBoughtRecipe = () => {};

    /// <summary>
    /// Holds the slot clones this window created, so the next Populate can destroy them.
    /// </summary>
    private List<CraftingTableIngredientUiSlot> recipeIngredientSlots = new List<CraftingTableIngredientUiSlot>();
    
    /// <summary>
    /// Kept so the click handler knows which recipe to buy, since the listener takes no arguments.
    /// </summary>
    private CraftingRecipeStats currentRecipeStats;

    public void Show(CraftingRecipeStats craftingRecipeStats)
    {
        this.gameObject.SetActive(true);
        Populate(craftingRecipeStats);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    private void Populate(CraftingRecipeStats craftingRecipeStats)
    {
        this.currentRecipeStats = craftingRecipeStats;
        
        // Clears the previous recipe's clones first; without this, slots would pile up on every
        // Show.
        recipeIngredientSlots.ForEach(x => Destroy(x.gameObject));
        recipeIngredientSlots.Clear();

        // The requirement line appears only when the recipe names a skill that is still locked. A
        // null skill or an unlocked skill hides it.
        bool hasSkillRequirement = craftingRecipeStats.requiredSkill != null && !Singleton<GameDataController>.instance.IsSkillUnlocked(craftingRecipeStats.requiredSkill);
        skillRequirementText.gameObject.SetActive(hasSkillRequirement);
        if (hasSkillRequirement)
        {
            skillRequirementText.text = $"Skill Requirement: {craftingRecipeStats.requiredSkill.name}";
        }
        
        blueprintNameText.text = craftingRecipeStats.name;
        blueprintDescriptionText.text = craftingRecipeStats.description;
        blueprintIconImage.sprite = craftingRecipeStats.itemProduced.icon;
        // Resizes the image to the new sprite's pixel size, since icons may differ in size.
        blueprintIconImage.SetNativeSize();
        blueprintPriceText.text = $"花费：${craftingRecipeStats.price}";
        blackMarketItemStatsWindow.PopulateForArtifactShop(craftingRecipeStats.itemProduced);
        
        // Moves the ingredient container to the end of its parent's child order, so it is laid out
        // after its siblings.
        requiredItemsContainerGo.transform.SetAsLastSibling();
        
        // The materials title is hidden when the recipe needs no items.
        craftingMaterialsTitle.gameObject.SetActive(craftingRecipeStats.requiredItems.Count > 0);
        foreach (CraftingRecipeItemSlot requiredItem in craftingRecipeStats.requiredItems)
        {
            // Each clone is placed under the template's own parent, and the next step activates
            // it, so the template itself can stay inactive.
            CraftingTableIngredientUiSlot recipeIngredientSlot = Instantiate(ingredientSlotPrefab, ingredientSlotPrefab.transform.parent);
            recipeIngredientSlot.gameObject.SetActive(true);
            recipeIngredientSlot.Setup(craftingRecipeStats, requiredItem);
            this.recipeIngredientSlots.Add(recipeIngredientSlot);
        }
        
        // Ensures the disabled branches leave no handler and that repeated populates never stack
        // handlers.
        buySchematicButton.onClick.RemoveAllListeners();

        // The first matching check wins. For example, an owned recipe the player also can't afford
        // shows the owned label, not the funds label.
        if (craftingRecipeStats.lockedByFakeItem != null && !Singleton<GameDataController>.instance.HasFakeItem(craftingRecipeStats.lockedByFakeItem.fakeItemType))
        {
            buySchematicButton.interactable = false;
            buySchematicButton.GetComponent<Text>().text = $"售空";
        }
        else if (Singleton<GameDataController>.instance.gameData.craftingData.PlayerOwnsCraftingRecipe(craftingRecipeStats))
        {
            buySchematicButton.interactable = false;
            buySchematicButton.GetComponent<Text>().text = $"已购买";
        }
        else if (Singleton<GameDataController>.instance.gameData.playerData.level < craftingRecipeStats.requiredLevel)
        {
            buySchematicButton.interactable = false;
            buySchematicButton.GetComponent<Text>().text = $"需要等级{craftingRecipeStats.requiredLevel}";
        }
        else if (Singleton<GameDataController>.instance.gameData.playerData.gold < craftingRecipeStats.price)
        {
            buySchematicButton.interactable = false;
            buySchematicButton.GetComponent<Text>().text = $"现金不足";
        }
        else
        {
            buySchematicButton.interactable = true;
            // The cast is reached only after the item type check passes, because && stops at the
            // first false operand.
            if (craftingRecipeStats.itemProduced.itemType == ItemType.FakeItem && ((FakeItemStats) craftingRecipeStats.itemProduced).IsJournalPage())
            {
                buySchematicButton.GetComponent<Text>().text = $"购买日志残页";
            }
            else
            {
                buySchematicButton.GetComponent<Text>().text = $"购买蓝图";
            }

            buySchematicButton.onClick.AddListener(OnBuySchematicClicked);
        }
        
    }
    
    /// <summary>
    /// Runs no checks of its own. It relies on the listener being added only after every check in
    /// Populate passed.
    /// </summary>
    private void OnBuySchematicClicked()
    {
        if (boughtSchematicAudio)
        {
            MyEventController.PlayAudioEvent(boughtSchematicAudio);
        }
        Singleton<GameDataController>.instance.BoughtCraftingRecipe(currentRecipeStats);
        // Repopulates from the updated game data, so the button leaves the buyable state when the
        // purchase is recorded.
        Show(currentRecipeStats);
        
        this.OnBoughtRecipe();
    }
}
