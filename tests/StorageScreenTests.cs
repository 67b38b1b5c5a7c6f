/*
 * Tests for the safe house storage window. Item and Clue add entries to the shared player lists,
 * marked as stored with a saved slot position. Screen builds the window with 6 weaponry, 8 misc
 * and 4 clue slots. Slot finders look slots up by position, and the tests check which item lands
 * where, when an item's slotPosition is rewritten, and how dropdown filters, tabs, drop targets,
 * scroll state and a storage skill unlock change the view.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StorageScreenTests
{
    static PlayerData Player => Singleton<GameDataController>.instance.gameData.playerData;

    static ItemData Item(ItemType type, int slot)
    {
        var stats = ScriptableObject.CreateInstance<ItemStats>();
        stats.itemType = type;
        // A fresh GUID keeps every item's id unique across tests that share the player data.
        stats.id = "storage-" + System.Guid.NewGuid();
        var item = new ItemData { itemStats = stats, slotPosition = slot, itemLocation = PlayerInventoryItemLocation.Storage };
        Player.items.Add(item);
        return item;
    }

    static JournalItemData Clue(int slot)
    {
        var clue = new JournalItemData { clueStats = ScriptableObject.CreateInstance<ClueStats>(), slotPosition = slot, itemLocation = PlayerInventoryItemLocation.Storage };
        Player.journalItems.Add(clue);
        return clue;
    }

    static ItemDataUiSlot Prefab(GameObject scrollview)
    {
        // The slot prefab sits inside a "Content" child of its scrollview and starts inactive.
        var prefab = Kit.Add<ItemDataUiSlot>("Slot", Kit.Go("Content", scrollview.transform).transform);
        prefab.gameObject.SetActive(false);
        return prefab;
    }

    // The scene's storage window with 6/8/4 slots, awake; shown as the safe house shows it.
    static SafeHouseStorageItems Screen(bool show = true)
    {
        var gs = Singleton<GameSettings>.instance;
        gs.storageWeaponItemsMaxSlots = 6;
        gs.storageMiscItemsMaxSlots = 8;
        gs.storageClueItemsMaxSlots = 4;
        var go = Kit.Go("Storage");
        go.SetActive(false);
        var screen = Kit.Wire(go.AddComponent<SafeHouseStorageItems>());
        Kit.Go("WithTabs", go.transform);
        Kit.Go("WithoutTabs", go.transform);
        foreach (var sv in new[] { screen.weaponryScrollviewGo, screen.miscScrollviewGo, screen.cluesScrollviewGo })
        {
            sv.AddComponent<ScrollRect>();
        }
        foreach (var tab in new[] { screen.weaponryTabButton, screen.miscTabButton, screen.clueTabButton })
        {
            Kit.Go("Selected", tab.transform);
        }
        screen.weaponryItemSlotPrefab = Prefab(screen.weaponryScrollviewGo);
        screen.miscItemSlotPrefab = Prefab(screen.miscScrollviewGo);
        screen.clueSlotPrefab = Prefab(screen.cluesScrollviewGo);
        go.SetActive(true);
        if (show)
        {
            screen.Show(true);
        }
        return screen;
    }

    /// <summary>
    /// Weaponry slots report slotItemType Gun even when they hold a sidearm or trap, so this finder
    /// filters on Gun alone.
    /// </summary>
    static ItemDataUiSlot Weaponry(SafeHouseStorageItems s, int pos) => s.GetAllItemDataSlots().First(x => x.slotItemType == ItemType.Gun && x.slotPosition == pos);
    static ItemDataUiSlot Misc(SafeHouseStorageItems s, int pos) => s.GetMiscItemDataSlots().First(x => x.slotPosition == pos);
    static ItemDataUiSlot ClueSlot(SafeHouseStorageItems s, int pos) => s.cluesScrollviewGo.GetComponentsInChildren<ItemDataUiSlot>(true).First(x => x.isClue && x.slotPosition == pos);

    [Fact]
    public void StoredItemsLandInSlotsFilterPacksTabsAndExit()
    {
        Kit.Reset();
        var gun = Item(ItemType.Gun, 3);
        var sidearm = Item(ItemType.Sidearm, 0);
        var ammo = Item(ItemType.PistolAmmo, 0);
        var medkit = Item(ItemType.Medkit, 0);
        var twin = Item(ItemType.Sidearm, 3);
        var far = Item(ItemType.Sidearm, 5);
        var savedClue = Clue(2);
        var newClue = Clue(0);
        var screen = Screen(false);
        screen.RegisterDataCallbacks();
        screen.Show(true);

        Assert.Same(gun, Weaponry(screen, 3).itemData);
        Assert.Same(sidearm, Weaponry(screen, 1).itemData);
        // A saved position of 0 counts as unplaced: the sidearm takes the first free slot, 1, and
        // its slotPosition is rewritten to 1.
        Assert.Equal(1, sidearm.slotPosition);
        // The twin's saved 3 is already taken by the gun, so it goes to the next free slot, 2.
        Assert.Same(twin, Weaponry(screen, 2).itemData);
        Assert.Same(far, Weaponry(screen, 5).itemData);
        Assert.Same(ammo, Misc(screen, 1).itemData);
        Assert.Same(medkit, Misc(screen, 2).itemData);
        Assert.Same(savedClue, ClueSlot(screen, 2).journalItemData);
        // The clue saved at 2 keeps it, and the unplaced clue takes slot 1.
        Assert.Same(newClue, ClueSlot(screen, 1).journalItemData);
        Assert.True(screen.weaponryScrollviewGo.activeSelf);
        Assert.True(screen.transform.FindChild("WithoutTabs").gameObject.activeSelf);

        // With the sidearm filter, matches are packed from slot 1 (sidearm 1, twin 2, far 3).
        // Saved positions are untouched: far keeps 5 and the gun keeps 3.
        screen.weaponryItemDropdown.value = 2; // 副武器
        Assert.Same(sidearm, Weaponry(screen, 1).itemData);
        Assert.Same(far, Weaponry(screen, 3).itemData);
        Assert.Equal(5, far.slotPosition);
        Assert.True(screen.transform.FindChild("WithTabs").gameObject.activeSelf);
        Assert.Equal(3, gun.slotPosition);
        // With the filter on, a slot offers only one drop target.
        Assert.Single(screen.GetDroppableItemDataSlots(Weaponry(screen, 1)));

        screen.miscScrollviewGo.GetComponent<ScrollRect>().verticalNormalizedPosition = 0;
        Kit.Click(screen.miscTabButton);
        // Switching to the misc tab resets its scroll to the top (1).
        Assert.Equal(1, screen.miscScrollviewGo.GetComponent<ScrollRect>().verticalNormalizedPosition);
        Assert.True(screen.miscScrollviewGo.activeSelf);
        Assert.False(screen.weaponryScrollviewGo.activeSelf);
        Kit.Click(screen.clueTabButton);
        Assert.True(screen.cluesScrollviewGo.activeSelf);

        // The exit button hides the window once it is listed in the safe house windows.
        Singleton<SafeHouseController>.instance.windows.Add(screen.gameObject);
        Kit.Click(screen.exitButton);
        Assert.False(screen.gameObject.activeSelf);
        screen.Show(false);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void PlacementRulesForSavedFullAndFilteredSlots()
    {
        Kit.Reset();
        var beyond = Item(ItemType.Medkit, 9);
        var misc4 = Item(ItemType.Armour, 4);
        var guns = Enumerable.Range(0, 7).Select(i => Item(ItemType.Gun, 0)).ToList();
        var clueA = Clue(2);
        var clueB = Clue(2);
        var screen = Screen();

        // A saved 9 is beyond the 8 misc slots, so the medkit is placed at 1 and its position
        // rewritten.
        Assert.Same(beyond, Misc(screen, 1).itemData);
        Assert.Equal(1, beyond.slotPosition);
        Assert.Same(misc4, Misc(screen, 4).itemData);
        Assert.Equal(6, screen.GetAllItemDataSlots().Count(x => x.slotItemType == ItemType.Gun && x.hasItem));
        // Only 6 of the 7 guns fit, and the seventh keeps its unplaced position 0.
        Assert.Equal(0, guns[6].slotPosition);
        Assert.Same(clueA, ClueSlot(screen, 2).journalItemData);
        // Both clues were saved at 2: the first keeps it and the second moves to 1.
        Assert.Same(clueB, ClueSlot(screen, 1).journalItemData);

        Player.items.RemoveAll(x => x.itemStats.itemType == ItemType.Gun);
        screen.Show(true);
        var saved5 = Item(ItemType.Sidearm, 5);
        // With true as the second argument, the item takes the first free slot while its
        // slotPosition stays 5.
        screen.AddItemToNextAvailableSlot(saved5, true);
        Assert.Same(saved5, Weaponry(screen, 1).itemData);
        Assert.Equal(5, saved5.slotPosition);
        var other5 = Item(ItemType.BossTrap, 5);
        screen.AddItemToNextAvailableSlot(other5);
        // Without the flag, a free saved position is honoured.
        Assert.Same(other5, Weaponry(screen, 5).itemData);
        var third5 = Item(ItemType.Gun, 5);
        screen.AddItemToNextAvailableSlot(third5);
        // Slot 5 is taken, so the gun moves to 2 and its position is rewritten.
        Assert.Same(third5, Weaponry(screen, 2).itemData);
        Assert.Equal(2, third5.slotPosition);
        screen.Show(false);
    }

    [Fact]
    public void SkillChangeRebuildsAndDropTargetsFollowTabAndFilter()
    {
        Kit.Reset();
        var gun = Item(ItemType.Gun, 2);
        var ammo = Item(ItemType.ShotgunAmmo, 0);
        Clue(0);
        var screen = Screen(false);
        // Rather than calling RegisterDataCallbacks directly, the window is handed to the safe
        // house and a frame runs; the rebuild after the skill unlock below relies on this.
        Singleton<SafeHouseController>.instance.storageWindow = screen;
        Engine.Step();
        screen.Show(true);

        // Weaponry is the starting tab, so its slot offers all 6 targets while a misc slot offers
        // one. Switching to clues gives 4.
        Assert.Equal(6, screen.GetDroppableItemDataSlots(Weaponry(screen, 2)).Count);
        Assert.Single(screen.GetDroppableItemDataSlots(Misc(screen, 1)));
        Kit.Click(screen.clueTabButton);
        Assert.Equal(4, screen.GetDroppableItemDataSlots(ClueSlot(screen, 1)).Count);
        Kit.Click(screen.miscTabButton);
        screen.miscItemDropdown.value = 1; // 弹药
        Assert.Single(screen.GetDroppableItemDataSlots(Misc(screen, 1)));
        screen.RefreshItems();
        // RefreshItems keeps the ammo filter, so only the ammo shows.
        Assert.Equal(new[] { ammo }, screen.GetMiscItemDataSlots().Where(x => x.hasItem).Select(x => x.itemData));

        Player.skillPoints = 10;
        Singleton<GameDataController>.instance.UnlockSkill(SkillUpgradeConfigs.so.storageUpgradeSkill);
        // Unlocking the storage skill rebuilds the weaponry slots from 6 to 12, and the gun keeps
        // slot 2.
        Assert.Equal(12, screen.GetAllItemDataSlots().Count(x => x.slotItemType == ItemType.Gun));
        Assert.Same(gun, Weaponry(screen, 2).itemData);

        screen.CanMoveScrollviews(false);
        Assert.False(screen.cluesScrollviewGo.GetComponent<ScrollRect>().enabled);
        screen.Show(false);
        // Hiding the window resets the misc filter to 0.
        Assert.Equal(0, screen.miscItemDropdown.value);
        Assert.Empty(Engine.exceptions);
    }
}
