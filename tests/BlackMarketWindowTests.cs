/*
 * Drives the black-market item stats window end to end on a shop screen built in code. Each test
 * first calls Scene, which sets win and popup for every other helper. It then makes items with
 * Item or Gun, registers them with Stock, opens them with ShowStore or ShowOwned, clicks buttons
 * and checks texts, gold and rows. Shown rows are read through Rows, which steps a frame first so
 * that rows from the previous Populate are gone. The asserted prices fit a sell value of half the
 * cost, floored once over the whole amount sold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BlackMarketWindowTests
{
    /// <summary>
    /// These fields are static, so every test shares them and each Scene call replaces them. The
    /// assembly's CollectionBehavior setting keeps tests from running in parallel over them.
    /// </summary>
    static BlackMarketItemStatsWindow win;
    static PopupController popup;

    // The shop screen as a scene holds it: the window (with its row template), the shop, the menu popup.
    static PlayerData Scene(int gold, int level = 1, bool tutorialsDone = true)
    {
        Kit.Reset();
        win = Kit.Wire(Kit.Add<BlackMarketItemStatsWindow>("ItemStatsWindow"));
        // The row template needs Bg, Name and Value children. Rows keeps only clones that have a
        // Value, Row reads Name and Value, and the stripe check reads Bg.
        Kit.Go("Bg", win.statsPrefab.transform);
        Kit.Add<Text>("Name", win.statsPrefab.transform);
        Kit.Add<Text>("Value", win.statsPrefab.transform);
        // The template stays inactive so that only its clones pass the activeSelf filter in Rows.
        win.statsPrefab.SetActive(false);
        Kit.Add<BlackMarketController>("BlackMarket").itemStatsWindow = win;
        popup = Kit.Wire(Kit.Add<PopupController>("Popup"));
        Kit.Add<Text>("Label", popup.actionButtonTemplate.transform);
        popup.actionButtonTemplate.gameObject.SetActive(false);
        Kit.Add<MainMenuController>("MainMenu").popupController = popup;
        // Sells go through without a popup unless a test turns this back on.
        Singleton<LocalSettings>.instance.localSettingsData.confirmSellOn = false;
        Engine.Step();
        PlayerData p = Singleton<GameDataController>.instance.gameData.playerData;
        p.gold = gold;
        p.level = level;
        p.hasCompletedTutorials = tutorialsDone;
        // Selling needs both the tutorials flag and the tutorial3b quest (see
        // SellingWaitsForTutorialsAndTutorial3b), so a finished player gets both.
        if (tutorialsDone)
        {
            p.completedQuests.Add(new QuestItemData { questStats = QuestConfigs.so.tutorial3bQuest });
        }
        return p;
    }

    static T Item<T>(ItemType type, string name) where T : ItemStats
    {
        T s = ScriptableObject.CreateInstance<T>();
        // The Guid suffix gives two items with the same name different ids.
        s.id = name + Guid.NewGuid();
        s.myName = name;
        s.itemType = type;
        return s;
    }

    static GunStats Gun(string name)
    {
        GunStats g = Item<GunStats>(ItemType.Gun, name);
        g.damage = 10f;
        // The expected fire-rate row of 08 equals 1 / 0.125.
        g.fireRate = 0.125f;
        g.reloadRate = 2f;
        g.gunAmmoItemType = ItemType.PistolAmmo;
        return g;
    }

    // A store entry, also put in the store's stock so the shop knows its sell price.
    static StoreItemData Stock(ItemStats s, int cost, int level = 1, int quantity = 1)
    {
        StoreItemData d = new StoreItemData { itemStats = s, cost = cost, requiredLevel = level, quantity = quantity };
        BlackMarketStoreItemConfigs.so.storeItems.Add(d);
        return d;
    }

    static void ShowStore(StoreItemData d)
    {
        // The second argument to Show is true only in ShowOwned, matching the flag passed to
        // Populate.
        win.Show(true, false);
        win.Populate(new BlackMarketItem(d), false);
    }

    static void ShowOwned(ItemStats s)
    {
        win.Show(true, true);
        // Last with a predicate throws when nothing matches, so the player must hold the item
        // first.
        win.Populate(Singleton<BlackMarketController>.instance.GetPlayerItems().Last(x => x.storeItemData.itemStats == s), true);
    }

    /// <summary>
    /// activeSelf reads the object's own flag, ignoring whether its parents are active.
    /// </summary>
    static bool On(Component c) => c.gameObject.activeSelf;

    static List<Transform> Rows()
    {
        Engine.Step(); // old rows go at the end of the frame
        // Walks the children of the template's parent, skipping the template, inactive objects and
        // children that have no Value child.
        return win.statsPrefab.transform.parent.Cast<Transform>()
            .Where(t => t.gameObject != win.statsPrefab && t.gameObject.activeSelf && t.FindChild("Value") != null).ToList();
    }

    /// <summary>
    /// A row whose Name and Value texts are both empty reads "=", as the blank spacer does in the
    /// skill test.
    /// </summary>
    static string Row(Transform t) => t.FindChild("Name").GetComponent<Text>().text + "=" + t.FindChild("Value").GetComponent<Text>().text;

    /// <summary>
    /// Popup buttons are matched by object name, which is their title; First throws if none
    /// matches.
    /// </summary>
    static void Press(string title) => Kit.Click(popup.GetActionButtons().First(b => b.gameObject.name == title));

    [Fact]
    public void NewUserBuysLooksAndSells()
    {
        PlayerData p = Scene(500, 3);
        GunStats gun = Gun("猎枪");
        ShowStore(Stock(gun, 200));
        Assert.Equal("猎枪", win.nameText.text);
        Assert.Equal("主要枪械", win.itemTypeText.text);
        Assert.Equal("$200", win.costValueText.text);
        Assert.False(On(win.cantBuyText));
        Kit.Click(win.buyButton);
        // Buying the 200 item takes gold from 500 to 300.
        Assert.Equal(300, p.gold);
        Assert.True(Singleton<GameDataController>.instance.HasItem(gun));
        Assert.Contains("伤害=15.00", Rows().Select(Row));
        Assert.Contains("射速=08/秒", Rows().Select(Row));

        // Level 5 is required and the player is level 3, so the level message shows in place of
        // the buy button.
        ShowStore(Stock(Gun("重枪"), 100, 5));
        Assert.Equal("需要5等级", win.cantBuyText.text);
        Assert.False(On(win.buyButton));

        StoreItemData locked = Stock(Gun("秘枪"), 100);
        locked.lockedByFakeItem = Item<FakeItemStats>(ItemType.FakeItem, "页");
        locked.lockedByFakeItem.fakeItemType = FakeItemType.JournalGhoulEntry;
        ShowStore(locked);
        Assert.False(On(win.buyButton) || On(win.cantBuyText) || On(win.costValueText));

        MedkitStats medkit = Item<MedkitStats>(ItemType.Medkit, "急救包");
        StoreItemData medkitEntry = Stock(medkit, 50);
        // Owning one medkit makes its store entry read as already bought.
        p.AddItem(medkit, 1);
        ShowStore(medkitEntry);
        Assert.Equal("已购买", win.cantBuyText.text);
        Assert.False(On(win.buyButton));

        BulletStats bullets = Item<BulletStats>(ItemType.PistolAmmo, "子弹");
        // A cost of 14 buys a stack of 10; the player then holds 15.
        Stock(bullets, 14, 1, 10);
        p.AddItem(bullets, 15);
        ShowOwned(bullets);
        Assert.Equal("$10", win.costValueText.text);
        Assert.Equal(new[] { "子弹类型=标准弹 x 10" }, Rows().Select(Row));
        // Ammo offers only sell-all, not a single sell.
        Assert.False(On(win.sellButton));
        // 15 rounds at half of 14 per 10 rounds is 15 × 7 / 10 = 10.5, floored to 10, so gold goes
        // from 300 to 310.
        Kit.Click(win.sellAllButton);
        Assert.Equal(310, p.gold);
        Assert.False(Singleton<GameDataController>.instance.HasItem(bullets));
        Assert.Equal("急救包", win.nameText.text); // the shop selected the last item left
        Assert.True(On(win.sellButton));

        // With the tutorials flag cleared, the sell is refused even though the tutorial3b quest is
        // still completed, and gold stays at 310.
        p.hasCompletedTutorials = false;
        Kit.Click(win.sellButton);
        Assert.Equal("无法出售", popup.titleText.text);
        Assert.Equal(310, p.gold);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void MessagesComeInTheirOrder()
    {
        PlayerData p = Scene(50, 1);
        // Both level (1 of 4) and gold (50 of 100) fall short, and the level message is the one
        // shown.
        ShowStore(Stock(Gun("A"), 100, 4));
        Assert.Equal("需要4等级", win.cantBuyText.text);
        p.level = 4;
        ShowStore(Stock(Gun("B"), 100, 4));
        Assert.Equal("现金不足", win.cantBuyText.text);
        Assert.True(On(win.cantBuyText) && !On(win.buyButton));

        // With confirm-sell on the popup asks first: price, then name; cancel keeps the item.
        Singleton<LocalSettings>.instance.localSettingsData.confirmSellOn = true;
        GunStats gun = Gun("手枪");
        Stock(gun, 45);
        p.AddItem(gun, 1);
        ShowOwned(gun);
        Kit.Click(win.sellButton);
        // Half of 45 is 22.5, shown as $22.
        Assert.Equal("确定以$22价格出售手枪？", popup.bodyText.text);
        Press("取消");
        Assert.Equal(50, p.gold);
        Kit.Click(win.sellButton);
        Press("出售");
        // 50 + 22 = 72.
        Assert.Equal(72, p.gold);
        Assert.False(win.gameObject.activeSelf); // nothing left to select: the window closes
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SellPricesAreFlooredOnceOverTheStack()
    {
        PlayerData p = Scene(0);
        ItemStats scope = Item<ItemStats>(ItemType.GunSight, "瞄准镜");
        Stock(scope, 5);
        p.AddItem(scope, 2);
        ShowOwned(scope);
        // Half of 5 is 2.5, shown as $2 for one scope; selling one adds 2.
        Assert.Equal("$2", win.costValueText.text);
        Kit.Click(win.sellButton);
        Assert.Equal(2, p.gold);
        Assert.Equal("瞄准镜", win.nameText.text); // one left: the window stays on it
        p.AddItem(scope, 2);
        ShowOwned(scope);
        Singleton<LocalSettings>.instance.localSettingsData.confirmSellOn = true;
        Kit.Click(win.sellAllButton);
        // Three scopes are held (one left plus two added), so the prompt prices the whole stack.
        Assert.Equal("确定想要以$7的价格出售所有瞄准镜？", popup.bodyText.text);
        Press("出售所有");
        Assert.Equal(9, p.gold); // floor(2.5 × 3), not 3 × 2
        Assert.False(Singleton<GameDataController>.instance.HasItem(scope));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SellingWaitsForTutorialsAndTutorial3b()
    {
        // The tutorials are not done, so Scene adds no quest and the test adds it next.
        PlayerData p = Scene(0, 1, false);
        GunStats gun = Gun("枪");
        Stock(gun, 40);
        p.AddItem(gun, 1);
        ShowOwned(gun);
        p.completedQuests.Add(new QuestItemData { questStats = QuestConfigs.so.tutorial3bQuest });
        Kit.Click(win.sellButton);
        // The tutorial3b quest is done but the flag is off: this body text shows with a single
        // button.
        Assert.Equal("在你完成教程前无法出售道具", popup.bodyText.text);
        Assert.Equal(new[] { "好" }, popup.GetActionButtons().Select(b => b.gameObject.name));
        p.hasCompletedTutorials = true;
        p.completedQuests.Clear();
        // The flag is on but the quest list is cleared, so the sell is still refused and gold
        // stays at 0.
        Kit.Click(win.sellAllButton);
        Assert.Equal("无法出售", popup.titleText.text);
        Assert.Equal(0, p.gold);
        p.completedQuests.Add(new QuestItemData { questStats = QuestConfigs.so.tutorial3bQuest });
        Kit.Click(win.sellButton);
        // With both in place, the sell goes through at half of 40.
        Assert.Equal(20, p.gold);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SkillRowsStripesAndTheSkillPopup()
    {
        PlayerData p = Scene(500);
        GunStats gun = Gun("机枪");
        // machineGunAttachment2Skill is not unlocked, so the skill rows and the buy prompt appear.
        gun.requiredSkill = SkillUpgradeConfigs.so.machineGunAttachment2Skill;
        gun.buffs.Add(new BonusStat { bonusStatType = BonusStatType.CriticalHit, value = 5f });
        ShowStore(Stock(gun, 100));
        List<Transform> rows = Rows();
        // The first eight rows are skipped; the rest are the buff, the blank spacer, the
        // requirement and the red warning.
        Assert.Equal(new[] { "暴击率=+5%", "=", "技能需求：步枪配件专家或机枪配件专家=", "↳ unable to use without skill=" }, rows.Skip(8).Select(Row));
        Assert.Equal(Color.red, rows.Last().FindChild("Name").GetComponent<Text>().color);
        // Rows alternate grey and plain from grey; the blank spacer has none and starts grey again.
        Assert.Equal("101010101010", string.Concat(rows.Select(r => r.FindChild("Bg").gameObject.activeSelf ? "1" : "0")));

        Kit.Click(win.buyButton);
        // When the skill is missing, buy asks first and takes no gold until the popup's buy button
        // is pressed.
        Assert.Equal("你缺少所需的技能，确定想要购买？", popup.bodyText.text);
        Assert.Equal(500, p.gold);
        Press("购买");
        Assert.Equal(400, p.gold);

        // rifleAttachment2Skill is the other skill named in the requirement row.
        p.UnlockSkill(SkillUpgradeConfigs.so.rifleAttachment2Skill);
        ShowStore(Stock(gun, 100));
        Assert.Equal(10, Rows().Count); // either level-2 attachment skill lifts the requirement (a spacer stays)
        Kit.Click(win.buyButton);
        // No prompt this time: 400 − 100 = 300.
        Assert.Equal(300, p.gold);
        Assert.Empty(Engine.exceptions);
    }
}
