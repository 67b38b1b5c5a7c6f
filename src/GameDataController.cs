using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Owns the game data and every change the screens make to it; SaveGame writes it as JSON to
/// Application.persistentDataPath/gameData.json, which Awake reads back.
/// </summary>
public class GameDataController : Singleton<GameDataController>
{
    public const string GameDataFileName = "gameData.json";

    public GameData gameData = new GameData();

    public static string GameDataFilePath
    {
        get { return Path.Combine(Application.persistentDataPath, GameDataFileName); }
    }

    protected override void Awake()
    {
        base.Awake();

        gameData = LocalSettings.ReadFile(GameDataFilePath, JsonUtility.FromJson<GameData>, gameData);
    }

    public void SaveGame()
    {
        LocalSettings.WriteFile(GameDataFilePath, JsonUtility.ToJson(gameData, true));
    }

    /// <summary>
    /// Pays the cost and puts the bought quantity in the player's storage.
    /// </summary>
    public void BoughtItem(StoreItemData storeItemData)
    {
        gameData.playerData.gold -= storeItemData.cost;
        gameData.playerData.AddItem(storeItemData.itemStats, storeItemData.quantity, true);
    }

    /// <summary>
    /// Sells the player's item the entry stands for: ammo as a whole stack, else one of it, or
    /// every one of it with sellAll. The floored sell price goes to the gold. Returns whether the
    /// player still has any of the item.
    /// </summary>
    public bool SoldItem(StoreItemData storeItemData, bool sellAll)
    {
        PlayerData playerData = gameData.playerData;
        ItemStats itemStats = storeItemData.itemStats;
        ItemData itemData = playerData.items.Find(x => x.uid == storeItemData.itemDataUid);
        if (itemData == null)
        {
            itemData = playerData.items.Find(x => x.itemStats != null && x.itemStats.IsEqualTo(itemStats));
        }

        if (itemData == null)
        {
            return false;
        }

        float sellPrice = BlackMarketStoreItemConfigs.so.GetSellPriceOfItem(itemStats);

        if (itemStats.IsBulletItemType())
        {
            playerData.gold += Mathf.FloorToInt(sellPrice * itemData.quantity);
            playerData.RemoveItem(itemData, itemData.quantity, true);
        }
        else if (sellAll)
        {
            int quantity = 0;
            playerData.items.ForEach(x =>
            {
                if (x.itemStats != null && x.itemStats.IsEqualTo(itemStats))
                {
                    quantity += x.quantity;
                }
            });
            playerData.gold += Mathf.FloorToInt(sellPrice * quantity);
            playerData.RemoveAllItems(itemStats, true);
        }
        else
        {
            playerData.gold += Mathf.FloorToInt(sellPrice);
            playerData.RemoveItem(itemData, 1, true);
        }

        return HasItem(itemStats);
    }

    /// <summary>
    /// Pays the price and records the blueprint as owned.
    /// </summary>
    public void BoughtCraftingRecipe(CraftingRecipeStats craftingRecipeStats)
    {
        gameData.playerData.gold -= craftingRecipeStats.price;
        gameData.craftingData.AddCraftingRecipe(craftingRecipeStats);
    }

    public bool HasItem(ItemStats itemStats)
    {
        return gameData.playerData.items.Exists(x => x.itemStats != null && x.itemStats.IsEqualTo(itemStats));
    }

    public bool HasFakeItem(FakeItemType fakeItemType)
    {
        return gameData.playerData.items.Exists(x => x.itemStats is FakeItemStats && ((FakeItemStats)x.itemStats).fakeItemType == fakeItemType);
    }

    public bool HasCompletedTutorials()
    {
        return gameData.playerData.hasCompletedTutorials;
    }

    public bool HasCompletedQuest(QuestStats questStats)
    {
        return gameData.playerData.completedQuests.Exists(x => IsSameQuest(x, questStats));
    }

    public bool IsSkillUnlocked(SkillUpgradeStats skillUpgradeStats)
    {
        return gameData.playerData.IsSkillUnlocked(skillUpgradeStats);
    }

    /// <summary>
    /// Spends the skill's points and records it as learnt.
    /// </summary>
    public void UnlockSkill(SkillUpgradeStats skillUpgradeStats)
    {
        gameData.playerData.skillPoints -= skillUpgradeStats.pointsRequired;
        gameData.playerData.UnlockSkill(skillUpgradeStats);
    }

    /// <summary>
    /// Takes the cost, gives the skill's points back, counts the unlearn and forgets the skill.
    /// </summary>
    public void UnlearnSkill(SkillUpgradeStats skillUpgradeStats, int cost)
    {
        gameData.playerData.gold -= cost;
        gameData.playerData.skillPoints += skillUpgradeStats.pointsRequired;
        gameData.playerData.numSkillPointsRedistributed++;
        gameData.playerData.UnlearnSkill(skillUpgradeStats);
    }

    /// <summary>
    /// Moves every quest in progress whose goals are met (see QuestStats) to the completed quests,
    /// in order.
    /// </summary>
    public void CheckQuestStatus()
    {
        PlayerData playerData = gameData.playerData;
        List<QuestItemData> metQuests = playerData.questsInProgress.FindAll(x => x.questStats != null && IsQuestGoalMet(x.questStats));

        foreach (QuestItemData questItemData in metQuests)
        {
            playerData.questsInProgress.Remove(questItemData);
            playerData.completedQuests.Add(questItemData);
        }
    }

    /// <summary>
    /// A quest's goals: the player's level reaches requiredLevel and the player owns each of
    /// requiredItems.
    /// </summary>
    private bool IsQuestGoalMet(QuestStats questStats)
    {
        if (gameData.playerData.level < questStats.requiredLevel)
        {
            return false;
        }

        return questStats.requiredItems.TrueForAll(x => x == null || HasItem(x));
    }

    public List<QuestItemData> GetQuestsInProgress()
    {
        return gameData.playerData.questsInProgress;
    }

    public List<QuestItemData> GetCompletedQuests()
    {
        return gameData.playerData.completedQuests;
    }

    private static bool IsSameQuest(QuestItemData questItemData, QuestStats questStats)
    {
        if (questStats == null || questItemData.questStats == null)
        {
            return false;
        }

        return questItemData.questStats == questStats || (!string.IsNullOrEmpty(questStats.id) && questItemData.questStatsId == questStats.id);
    }
}
