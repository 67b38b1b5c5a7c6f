using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's progress: level, gold, skill points, owned items and signs, learnt skills, quests.
/// Skills are kept by id (SkillUpgradeStats.id) so the save file can name them.
/// </summary>
[Serializable]
public class PlayerData
{
    /// <summary>
    /// Raised on every change of the player's items: (all items, from buying, from selling).
    /// </summary>
    public static event Action<List<ItemData>, bool, bool> onPlayerItemsChanged;

    public static event Action onPlayerSkillUnlocked;

    public static event Action onPlayerUnlearntSkill;

    public int level = 1;

    public int gold;

    public int skillPoints;

    /// <summary>
    /// How many skills the player has unlearnt (limited by RpgDataConfigs.unlearnSkillMaxAllowed).
    /// </summary>
    public int numSkillPointsRedistributed;

    public List<ItemData> items = new List<ItemData>();

    public List<JournalItemData> journalItems = new List<JournalItemData>();

    public List<string> skills = new List<string>();

    public List<QuestItemData> questsInProgress = new List<QuestItemData>();

    public List<QuestItemData> completedQuests = new List<QuestItemData>();

    public bool hasCompletedTutorials;

    /// <summary>
    /// Ids of the tutorial prompts already shown (see TutorialPromptController).
    /// </summary>
    public List<string> shownTutorialPrompts = new List<string>();

    public List<ItemData> GetItems(PlayerInventoryItemLocation location)
    {
        return items.Where(x => x.itemLocation == location).ToList();
    }

    /// <summary>
    /// Adds bought or found items to the storage. Ammo joins a stored stack of the same bullets;
    /// anything else becomes an item of its own with the given quantity.
    /// </summary>
    public ItemData AddItem(ItemStats itemStats, int quantity, bool fromBuyingItem = false)
    {
        ItemData itemData = null;

        if (itemStats.IsBulletItemType())
        {
            itemData = items.Find(x => x.itemLocation == PlayerInventoryItemLocation.Storage && x.itemStats != null && x.itemStats.IsEqualTo(itemStats));
        }

        if (itemData != null)
        {
            itemData.quantity += quantity;
        }
        else
        {
            itemData = new ItemData();
            itemData.itemStats = itemStats;
            itemData.quantity = quantity;
            itemData.itemLocation = PlayerInventoryItemLocation.Storage;
            items.Add(itemData);
        }

        RaiseItemsChanged(fromBuyingItem, false);
        return itemData;
    }

    /// <summary>
    /// Takes the given quantity off an item, removing it when none is left.
    /// </summary>
    public void RemoveItem(ItemData itemData, int quantity, bool fromSellingItem = false)
    {
        itemData.quantity -= quantity;
        if (itemData.quantity <= 0)
        {
            items.Remove(itemData);
        }

        RaiseItemsChanged(false, fromSellingItem);
    }

    /// <summary>
    /// Removes every item equal to the given one.
    /// </summary>
    public void RemoveAllItems(ItemStats itemStats, bool fromSellingItem = false)
    {
        items.RemoveAll(x => x.itemStats != null && x.itemStats.IsEqualTo(itemStats));
        RaiseItemsChanged(false, fromSellingItem);
    }

    private void RaiseItemsChanged(bool fromBuyingItem, bool fromSellingItem)
    {
        if (onPlayerItemsChanged != null)
        {
            onPlayerItemsChanged(items, fromBuyingItem, fromSellingItem);
        }
    }

    /// <summary>
    /// A stored item or sign whose saved slot lies beyond the storage's slots (or below 1) loses
    /// it (0), so the storage screen puts it in the first free slot.
    /// </summary>
    public void CleanStorageItemSlotPositionsThatDontExist()
    {
        int weaponrySlots = Singleton<GameSettings>.instance.GetStorageWeaponItemsMaxSlots();
        int miscSlots = Singleton<GameSettings>.instance.GetStorageMiscItemsMaxSlots();
        int clueSlots = Singleton<GameSettings>.instance.GetStorageClueItemsMaxSlots();

        foreach (ItemData itemData in GetItems(PlayerInventoryItemLocation.Storage))
        {
            ItemType itemType = itemData.itemStats != null ? itemData.itemStats.itemType : ItemType.Misc;
            bool isWeaponry = itemType == ItemType.Gun || itemType == ItemType.Sidearm || itemType == ItemType.BossTrap;
            int maxSlots = isWeaponry ? weaponrySlots : miscSlots;

            if (itemData.slotPosition != 0 && (itemData.slotPosition < 1 || itemData.slotPosition > maxSlots))
            {
                itemData.slotPosition = 0;
            }
        }

        foreach (JournalItemData journalItemData in journalItems)
        {
            if (journalItemData.itemLocation == PlayerInventoryItemLocation.Storage && journalItemData.slotPosition != 0 &&
                (journalItemData.slotPosition < 1 || journalItemData.slotPosition > clueSlots))
            {
                journalItemData.slotPosition = 0;
            }
        }
    }

    public bool IsSkillUnlocked(SkillUpgradeStats skillUpgradeStats)
    {
        return skillUpgradeStats != null && !string.IsNullOrEmpty(skillUpgradeStats.id) && skills.Contains(skillUpgradeStats.id);
    }

    public void UnlockSkill(SkillUpgradeStats skillUpgradeStats)
    {
        if (!skills.Contains(skillUpgradeStats.id))
        {
            skills.Add(skillUpgradeStats.id);
        }

        if (onPlayerSkillUnlocked != null)
        {
            onPlayerSkillUnlocked();
        }
    }

    public void UnlearnSkill(SkillUpgradeStats skillUpgradeStats)
    {
        skills.Remove(skillUpgradeStats.id);

        if (onPlayerUnlearntSkill != null)
        {
            onPlayerUnlearntSkill();
        }
    }
}
