/*
 * Builds a mission summary panel from plain scene objects and checks what its Show method writes
 * for a survived job and for a killed run. Panel wires four sections, each with a hidden row
 * prefab and a total row, and gives the panel an alive layout and a killed layout. Summary and
 * Results supply the mission data and the rewards. Rows and Total read the filled rows back by
 * their titles, so a second Show on the same panel also proves that the old rows were replaced.
 * The continue button is checked for moving quests in progress to completed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionSummaryTests
{
    static readonly Color Red = new Color(1f, 0f, 0f, 1f);

    static MissionSummarySectionController Section(string name, Transform parent)
    {
        var section = Kit.Add<MissionSummarySectionController>(name, parent);
        section.itemPrefab = Kit.Wire(Kit.Add<MissionSummarySectionStatController>("Row", section.transform));
        // The row prefab is made inactive so that Rows, which calls GetComponentsInChildren
        // without inactive children, only counts rows that Show has created.
        section.itemPrefab.gameObject.SetActive(false);
        section.totalItem = Kit.Wire(Kit.Add<MissionSummarySectionStatTotalController>("Total", section.transform));
        return section;
    }

    static MissionSummaryController Panel()
    {
        var go = Kit.Go("MissionSummary");
        // Fields are set while the object is inactive, so its Awake first runs at SetActive(true)
        // with every reference already in place.
        go.SetActive(false);
        var panel = Kit.Wire(go.AddComponent<MissionSummaryController>());
        panel.negativeColor = Red;
        panel.statsSection = Section("Stats", go.transform);
        panel.expensesSection = Section("Expenses", go.transform);
        panel.signsSection = Section("Signs", go.transform);
        panel.jobEarningsSection = Section("Earnings", go.transform);
        panel.killedObjectToActivate = new List<GameObject> { Kit.Go("Skull", go.transform) };
        // Both layouts move the same signs section to different spots, so the tests read its
        // localPosition (z is 0) to tell which layout Show applied.
        panel.aliveObjectPositons = new List<MissionSummaryObjectPositions> { new MissionSummaryObjectPositions { go = panel.signsSection.gameObject, position = new Vector2(10, 20) } };
        panel.killedObjectPositons = new List<MissionSummaryObjectPositions> { new MissionSummaryObjectPositions { go = panel.signsSection.gameObject, position = new Vector2(30, -40) } };
        go.SetActive(true);
        panel.screenGo.SetActive(false);
        return panel;
    }

    static string StoreItem(int cost, int quantity)
    {
        var stats = ScriptableObject.CreateInstance<ItemStats>();
        // A fresh id on each call keeps the entries distinct in the shared store list, and the
        // returned id is the key that the expense dictionaries use.
        stats.id = "summary-" + System.Guid.NewGuid();
        BlackMarketStoreItemConfigs.so.storeItems.Add(new StoreItemData { itemStats = stats, cost = cost, quantity = quantity });
        return stats.id;
    }

    /// <summary>
    /// ToDictionary throws on a repeated title, so rows left over from an earlier Show make this
    /// fail instead of passing.
    /// </summary>
    static Dictionary<string, Text> Rows(MissionSummarySectionController section) =>
        section.GetComponentsInChildren<MissionSummarySectionStatController>().ToDictionary(x => x.titleText.text, x => x.valueText);

    static string Total(MissionSummarySectionController section) => section.totalItem.titleText.text + " " + section.totalItem.valueText.text;

    static MissionSummaryContainer Summary()
    {
        var summary = new MissionSummaryContainer { missionType = MissionType.Scouting, jobLocation = "阿德莱德", addressLineStreet = "12 Main St" };
        // The damage of 37.8 is expected to show as 37, cut rather than rounded.
        summary.stats = new MissionSummaryStats { timeTaken = 3725, experienceGained = 340, signsCollected = 4, numTotalSignsInMission = 6, enemiesKilled = 5, damageTaken = 37.8f, stimsUsed = 2 };
        // The expected ammo row is cost over stack quantity times units used: 7 × 100/30 ≈ 23.3
        // plus 2 × 50/1 = 100 makes $123.
        summary.expenses.ammoUsed[StoreItem(100, 30)] = 7;
        summary.expenses.ammoUsed[StoreItem(50, 1)] = 2;
        // 3 × 75/2 = 112.5 shows as $112, and together with the ammo row it gives the expense
        // total of -$235.
        summary.expenses.countermeasuresUsed[StoreItem(75, 2)] = 3;
        summary.signs.signsCollected[ClueRarity.Common] = 2;
        summary.signs.signsCollected[ClueRarity.Valuable] = 1;
        summary.signs.signsCollected[ClueRarity.Rare] = 1;
        summary.signs.numTotalSignsInMission = 6;
        summary.signs.totalWorth = 850;
        return summary;
    }

    /// <summary>
    /// The killed total is 700 less the 467 gold lost to death, and the killed test expects that
    /// 233 as its earnings total.
    /// </summary>
    static PostGameStatsContainer Results(bool killed) => new PostGameStatsContainer
    {
        missionRewardBonusContainers = new List<MissionRewardBonusContainer>
        {
            new MissionRewardBonusContainer { missionRewardType = MissionRewardType.JobCompleted, bonus = 500 },
            new MissionRewardBonusContainer { missionRewardType = MissionRewardType.SignsCollected, bonus = 200 }
        },
        totalRewards = killed ? 233 : 700,
        wasKilled = killed, goldLostFromDeath = 467, cluesLostFromDeath = 3, xpLostFromDeath = 120
    };

    [Fact]
    public void SurvivedJobShowsItsSummaryAndContinueChecksQuests()
    {
        Kit.Reset();
        var quest = ScriptableObject.CreateInstance<QuestStats>();
        quest.id = "sq-" + System.Guid.NewGuid();
        var player = Singleton<GameDataController>.instance.gameData.playerData;
        player.questsInProgress.Add(new QuestItemData { questStats = quest });
        var panel = Panel();

        panel.Show(Summary(), Results(false));

        Assert.Contains(AudioSource.played, c => c.name == "JournalPageFlip");
        // In a survived run the killed-only object stays off and the signs section sits at the
        // alive position.
        Assert.False(panel.killedObjectToActivate[0].activeSelf);
        Assert.Equal(new Vector3(10, 20, 0), panel.signsSection.transform.localPosition);
        Assert.Equal("SCOUTING合约", panel.jobNameText.text);
        Assert.Matches(@"^阿德莱德, 12 Main St,\nSA, AUSTRALIA, 4[0-5]\d\d$", panel.jobLocationText.text);
        Assert.Equal("幸存", panel.jobStatusText.text);
        var stats = Rows(panel.statsSection);
        Assert.Equal(new[] { "时间", "XP获取", "已收集征兆", "杀死敌人", "承受伤害", "使用兴奋剂" }, stats.Keys);
        Assert.Equal(new[] { "02:05", "340", "4/6", "5", "37", "2" }, stats.Values.Select(x => x.text));
        Assert.Equal(new[] { "$123", "$112", "$0", "$0", "$0" }, Rows(panel.expensesSection).Values.Select(x => x.text));
        Assert.Equal("总计 -$235", Total(panel.expensesSection));
        var signs = Rows(panel.signsSection);
        // A rarity with no entry in the dictionary still gets a row, showing 0.
        Assert.Equal(new[] { "4/6", "0", "2", "1", "1" }, new[] { "征兆收集", "无用", "普通", "宝贵", "罕见" }.Select(k => signs[k].text));
        Assert.Equal("总价值 $850", Total(panel.signsSection));
        Assert.Equal("总收入 $700", Total(panel.jobEarningsSection));
        Assert.Equal(new Vector3(-51f, 107f, 0), panel.expensesSection.GetComponent<GenericHoverPopup>().offset);

        // The clips are cleared here so that only the sound from the continue click is looked for.
        AudioSource.played.Clear();
        Kit.Click(panel.continueButton);
        Assert.Contains(AudioSource.played, c => c.name == "MenuUIItemClicked");
        // Continue moves the in-progress quest into the completed list.
        Assert.Empty(player.questsInProgress);
        Assert.Equal(quest, player.completedQuests.Single().questStats);
        Assert.False(panel.screenGo.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void KilledRunShowsLossesInNegativeColourAndClearsOldRows()
    {
        Kit.Reset();
        var panel = Panel();
        // The first Show fills every section, so the second one must replace those rows or the
        // title lookups in Rows would throw.
        panel.Show(Summary(), Results(false));
        var summary = Summary();
        // Even without a street, the location text is expected to hold a number and a street name,
        // as the looser pattern below allows.
        summary.addressLineStreet = null;
        // Empty expenses give a total of $0 with no minus sign.
        summary.expenses = new MissionSummaryExpenses();
        var results = Results(true);
        results.retreatPenalty = 50;

        panel.Show(summary, results);
        Engine.Step();

        Assert.True(panel.killedObjectToActivate[0].activeSelf);
        Assert.Equal(new Vector3(30, -40, 0), panel.signsSection.transform.localPosition);
        Assert.Equal("N/A", panel.jobStatusText.text);
        Assert.Matches(@"^阿德莱德, \d+ .+,\nSA, AUSTRALIA, 4[0-5]\d\d$", panel.jobLocationText.text);
        var stats = Rows(panel.statsSection);
        // A killed run adds rows for XP lost and XP kept after the time row, and the lost value is
        // drawn in the negative colour.
        Assert.Equal(new[] { "时间", "XP损失", "XP留存", "已收集征兆", "杀死敌人", "承受伤害", "使用兴奋剂" }, stats.Keys);
        Assert.Equal("120", stats["XP损失"].text);
        Assert.Equal(Red, stats["XP损失"].color);
        Assert.Equal("总计 $0", Total(panel.expensesSection));
        var signs = Rows(panel.signsSection);
        Assert.Equal(new[] { "3", "4/6" }, new[] { "征兆损失", "征兆留存" }.Select(k => signs[k].text));
        Assert.Equal(Red, signs["征兆损失"].color);
        var earnings = Rows(panel.jobEarningsSection);
        Assert.Equal(new[] { "任务完成", "迹象收集", "撤退惩罚", "66.6%死亡惩罚" }, earnings.Keys);
        // The rows run job bonus, signs bonus, retreat penalty, then the death penalty in red, and
        // the total is the killed 233.
        Assert.Equal(new[] { "$500", "$200", "50", "$467" }, earnings.Values.Select(x => x.text));
        Assert.Equal(Red, earnings["66.6%死亡惩罚"].color);
        Assert.Equal("总收入 $233", Total(panel.jobEarningsSection));
        Assert.Empty(Engine.exceptions);
    }
}
