/*
 * Drives the blueprint shop windows through a test harness. Each test calls Kit.Reset, builds
 * ScriptableObject assets and a blueprint window, then calls Show and checks texts, button state
 * and the player and crafting data held by the GameDataController singleton. The static helpers
 * give every asset and recipe a distinct id. They also add the Text components and inactive
 * prefabs that the window and the assertions read. Kit.Reset must run first because gold, level
 * and owned recipes live in singletons that outlast a single test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BlueprintShopTests
{
    /// <summary>
    /// Shared counter appended to every asset and recipe id so ids stay distinct across tests. It
    /// is never reset, so with ids at 0 a call to Asset("Emf") yields "bp-test-Emf-0" and leaves
    /// ids at 1.
    /// </summary>
    static int ids;

    static T Asset<T>(string name, ItemType type = ItemType.UtilityItem) where T : ItemStats
    {
        var item = ScriptableObject.CreateInstance<T>();
        // myName is set as well as the Unity name because Recipe builds the recipe name from
        // myName, which the window test expects as "Recipe Emf".
        item.name = item.myName = name;
        item.itemType = type;
        item.id = "bp-test-" + name + "-" + ids++;
        return item;
    }

    static BlueprintShopBlueprintStatsWindow Window()
    {
        var window = Kit.Wire(Kit.Add<BlueprintShopBlueprintStatsWindow>("Window"));
        // The buy button gets a Text so Label can read the caption that Show writes.
        window.buySchematicButton.gameObject.AddComponent<Text>();
        window.ingredientSlotPrefab = Kit.Wire(Kit.Add<CraftingTableIngredientUiSlot>("Slot", window.requiredItemsContainerGo.transform));
        // Deactivated so that GetComponentsInChildren, which skips inactive objects by default,
        // counts only the slots Show creates.
        window.ingredientSlotPrefab.gameObject.SetActive(false);
        var stats = window.blackMarketItemStatsWindow = Kit.Wire(Kit.Add<BlackMarketItemStatsWindow>("Stats", window.transform));
        foreach (string child in new[] { "Bg", "Name", "Value" })
        {
            // Each stat row prefab needs Bg, Name and Value texts, and the first test reads Value
            // from every active row.
            Kit.Go(child, stats.statsPrefab.transform).AddComponent<Text>();
        }
        // Kept inactive so the row filter in the test, which also checks activeSelf, matches only
        // rows Show creates.
        stats.statsPrefab.SetActive(false);
        return window;
    }

    static CraftingRecipeStats Recipe(ItemStats produced, int price, int level)
    {
        var recipe = ScriptableObject.CreateInstance<CraftingRecipeStats>();
        recipe.name = "Recipe " + produced.myName;
        recipe.itemProduced = produced;
        recipe.price = price;
        recipe.requiredLevel = level;
        recipe.id = "bp-recipe-" + ids++;
        return recipe;
    }

    /// <summary>
    /// Returns the buy button caption, which the tests use to see which purchase state Show chose.
    /// </summary>
    static string Label(BlueprintShopBlueprintStatsWindow window) => window.buySchematicButton.GetComponent<Text>().text;

    [Fact]
    public void BuyingAnAffordableRecipeWithTwoIngredients()
    {
        Kit.Reset();
        var player = Singleton<GameDataController>.instance.gameData.playerData;
        // Gold 500 and level 3 clear the recipe's price of 200 and required level of 2, so a
        // purchase should go through and leave 500 - 200 = 300 gold.
        player.gold = 500;
        player.level = 3;
        var emf = Asset<EmfStats>("Emf", ItemType.Emf);
        emf.range = 5;
        emf.reliability = 80;
        emf.icon = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
        var wire = Asset<ItemStats>("Wire");
        var lens = Asset<ItemStats>("Lens");
        // Two of the three required wires are owned and no lens is owned, which gives the expected
        // slot texts "Wire 2/3" and "Lens 0/1".
        player.AddItem(wire, 2);
        var recipe = Recipe(emf, 200, 2);
        recipe.description = "Detects spirits";
        recipe.requiredItems.Add(new CraftingRecipeItemSlot { itemStats = wire, quantity = 3 });
        recipe.requiredItems.Add(new CraftingRecipeItemSlot { itemStats = lens, quantity = 1 });
        var window = Window();
        int bought = 0;
        window.OnBoughtRecipe += () => bought++;

        // Show is called twice so that the row and slot counts below also prove a repeat Show
        // leaves no duplicates behind.
        window.Show(recipe);
        window.Show(recipe);
        Engine.Step();

        Assert.Equal("Recipe Emf", window.blueprintNameText.text);
        Assert.Equal("Detects spirits", window.blueprintDescriptionText.text);
        Assert.Same(emf.icon, window.blueprintIconImage.sprite);
        Assert.Equal("花费：$200", window.blueprintPriceText.text);
        // This recipe has no required skill, so the skill requirement line must stay hidden.
        Assert.False(window.skillRequirementText.gameObject.activeSelf);
        // Stat rows are the active clones of statsPrefab under its parent. Range 5 and reliability
        // 80 must appear in order as "5" and "80%".
        var rows = window.blackMarketItemStatsWindow.statsPrefab.transform.parent.GetComponentsInChildren<Transform>()
            .Where(t => t.name.StartsWith("statsPrefab") && t.gameObject.activeSelf).ToList();
        Assert.Equal(new[] { "5", "80%" }, rows.Select(r => r.FindChild("Value").GetComponent<Text>().text));
        var slots = window.requiredItemsContainerGo.GetComponentsInChildren<CraftingTableIngredientUiSlot>().ToList();
        Assert.Equal(new[] { "Wire 2/3", "Lens 0/1" }, slots.Select(s => s.nameText.text + " " + s.quantityText.text));
        Assert.Equal("购买蓝图", Label(window));

        // One click must charge the price, record ownership, switch to the owned caption, disable
        // the button and fire OnBoughtRecipe exactly once.
        Kit.Click(window.buySchematicButton);

        Assert.Equal(300, player.gold);
        Assert.True(Singleton<GameDataController>.instance.gameData.craftingData.PlayerOwnsCraftingRecipe(recipe));
        Assert.Equal("已购买", Label(window));
        Assert.False(window.buySchematicButton.interactable);
        Assert.Equal(1, bought);
        // One frame after the purchase, the ingredient list must still hold exactly the two slots.
        Engine.Step();
        Assert.Equal(2, window.requiredItemsContainerGo.GetComponentsInChildren<CraftingTableIngredientUiSlot>().Length);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ShowingARareClueAndSellingIt()
    {
        Kit.Reset();
        var clue = ScriptableObject.CreateInstance<ClueStats>();
        clue.Name = "Claw marks";
        clue.Description = "Deep scratches";
        clue.SellValue = 100;
        clue.id = "bp-clue-" + ids++;
        var rare = new JournalItemData { clueStats = clue, clueRarity = ClueRarity.Rare, missionTypeClueIsFrom = MissionType.Exorcism };
        var common = new JournalItemData { clueStats = clue, clueRarity = ClueRarity.Common, missionTypeClueIsFrom = MissionType.Scouting };
        var window = Kit.Wire(Kit.Add<BlueprintShopClueStatsWindow>("Clue"));
        var sold = new System.Collections.Generic.List<JournalItemData>();
        // The list's Add method serves as the callback, so every entry passed on sell is recorded.
        window.OnSellButtonClicked = sold.Add;

        // The common clue is shown first, so every check below proves that the later rare Show
        // replaced all fields.
        window.Show(common);
        window.Show(rare);

        Assert.Equal("Claw marks", window.nameText.text);
        Assert.Equal("RARE", window.rarityText.text);
        Assert.Equal(Singleton<GameSettings>.instance.clueRarityRareColor, window.rarityText.color);
        Assert.Equal("Level 5", window.levelText.text);
        // The price shown is $1200 although SellValue is 100, so the window does not print
        // SellValue unchanged for this rare exorcism entry.
        Assert.Equal("$1200", window.sellPriceText.text);
        Assert.Equal("Deep scratches", window.descriptionText.text);
        Kit.Click(window.sellButton);
        // Only the rare entry, the last one shown, reaches the sell callback.
        Assert.Equal(new[] { rare }, sold);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void BuyLabelFollowsTheFirstMatchingCheck()
    {
        Kit.Reset();
        var data = Singleton<GameDataController>.instance.gameData;
        data.playerData.level = 1;
        data.playerData.gold = 0;
        var page = Asset<FakeItemStats>("Page", ItemType.FakeItem);
        page.fakeItemType = FakeItemType.JournalBansheePage;
        var key = Asset<FakeItemStats>("Key", ItemType.FakeItem);
        key.fakeItemType = FakeItemType.None;
        var recipe = Recipe(page, 100, 5);
        recipe.lockedByFakeItem = key;
        recipe.requiredSkill = ScriptableObject.CreateInstance<SkillUpgradeStats>();
        recipe.requiredSkill.name = "Scribe";
        // The recipe starts as owned, while the player lacks the lock key, is level 1 against 5
        // and has 0 gold against 100, so every check would fail at once.
        data.craftingData.AddCraftingRecipe(recipe);
        var window = Window();
        int bought = 0;
        window.OnBoughtRecipe += () => bought++;

        window.Show(recipe);
        // With every condition failing, the locked-by-key caption wins, so the lock check comes
        // before ownership.
        Assert.Equal("售空", Label(window));
        // The required skill's Unity name is shown and the line is made visible whenever
        // requiredSkill is set.
        Assert.Equal("Skill Requirement: Scribe", window.skillRequirementText.text);
        Assert.True(window.skillRequirementText.gameObject.activeSelf);
        data.playerData.AddItem(key, 1);
        window.Show(recipe);
        // Once the key is held, ownership is the first failing check.
        Assert.Equal("已购买", Label(window));
        data.craftingData.ownedCraftingRecipes.Clear();
        window.Show(recipe);
        Assert.Equal("需要等级5", Label(window));
        data.playerData.level = 5;
        window.Show(recipe);
        Assert.Equal("现金不足", Label(window));
        // Clicking while short of gold must not fire OnBoughtRecipe.
        Kit.Click(window.buySchematicButton);
        Assert.Equal(0, bought);
        data.playerData.gold = 100;
        window.Show(recipe);
        Assert.Equal("购买日志残页", Label(window));
        Assert.True(window.buySchematicButton.interactable);
        // A produced fake item whose type is None falls back to the plain blueprint caption, so
        // only the journal page type picks the page caption.
        recipe.itemProduced = key;
        window.Show(recipe);
        Assert.Equal("购买蓝图", Label(window));
        Assert.Empty(Engine.exceptions);
    }
}
