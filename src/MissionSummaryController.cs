/*
 * Fills the end-of-mission summary screen from a mission summary and post-game stats. Show is the
 * entry point: it plays a page-flip sound, activates the screen, and moves section objects to the
 * layout for death or survival. It then rebuilds the job header and the stats, expenses, signs and
 * earnings sections in turn, and each section clears its old rows before adding new ones. The
 * wasKilled flag picks the layout and switches several rows between loss wording and retained
 * wording. The continue button, wired in Awake, runs the quest check and hides the screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Serializable so lists of these can be filled in the inspector; each pairs a scene object with
/// the local XY position it should take.
/// </summary>
[Serializable]
public class MissionSummaryObjectPositions
{
    public GameObject go;
    public Vector2 position;

    /// <summary>
    /// Update the go's local position with the container values
    /// </summary>
    public void UpdatePosition()
    {
        // Only x and y are replaced; the object's current local z is kept.
        go.transform.localPosition = new Vector3(position.x, position.y, go.transform.localPosition.z);
    }
}

public class MissionSummaryController : MonoBehaviour
{
    public GameObject screenGo;

    public Text jobNameText;
    public Text jobLocationText;
    public Text jobStatusText;

    public List<GameObject> killedObjectToActivate;
    public MissionSummarySectionController statsSection;
    public MissionSummarySectionController expensesSection;
    public MissionSummarySectionController signsSection;
    public MissionSummarySectionController jobEarningsSection;

    public Button continueButton;

    /// <summary>
    /// Passed to rows that report losses, which then draw title and value in this colour with a
    /// bold value.
    /// </summary>
    public Color negativeColor;

    /// <summary>
    /// Only one of these two lists is applied per Show, chosen by wasKilled.
    /// </summary>
    public List<MissionSummaryObjectPositions> aliveObjectPositons;
    public List<MissionSummaryObjectPositions> killedObjectPositons;

    /// <summary>
    /// Street names are drawn from these lists when a mission has no fixed street; corner addresses
    /// take one name from each list.
    /// </summary>
    private readonly List<string> addressStreetNames1 = new List<string>() {
        "亚瑟街",
        "法内尔街",
        "波特曼路",
        "阿瓦戴尔街",
        "桑瑞西亚街",
        "希利路",
        "巴顿广场",
        "罗斯街",
        "魏玛拉道",
        "克里根路",
        "洛克汉普顿街",
        "凯斯勒路"
    };

    private readonly List<string> addressStreetNames2 = new List<string>() {
        "柏特尔街",
        "波利路",
        "鹈鹕街",
        "溪湾街",
        "昆丁广场",
        "德比内特街",
        "怀特道",
        "福莱克斯中心",
        "格林帕克路",
        "辛克莱街",
        "山岭街",
        "Round Dr"
    };

    public void Show(MissionSummaryContainer missionSummary, PostGameStatsContainer postGameStatsContainer)
    {
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.JournalPageFlip, Vector3.zero);

        screenGo.SetActive(true);

        // These objects are shown only when the player was killed and are hidden again when the
        // player survived.
        killedObjectToActivate.ForEach(x =>
        {
            x.SetActive(postGameStatsContainer.wasKilled);
        });

        HandleSectionPositions(postGameStatsContainer);
        HandleJobDetails(missionSummary, postGameStatsContainer.wasKilled);
        HandleStats(missionSummary.stats, postGameStatsContainer);
        HandleExpenses(missionSummary.expenses);
        HandleSigns(missionSummary.signs, postGameStatsContainer);
        HandleJobEarnings(postGameStatsContainer);
    }

    private void HandleSectionPositions(PostGameStatsContainer postGameStatsContainer)
    {
        if (postGameStatsContainer.wasKilled)
        {
            killedObjectPositons.ForEach(x => { x.UpdatePosition(); });
        }
        else
        {
            aliveObjectPositons.ForEach(x => { x.UpdatePosition(); });
        }
    }

    private void HandleJobDetails(MissionSummaryContainer missionSummary, bool wasKilled)
    {
        // The mission type's enum name is upper-cased and put in front of the contract label.
        jobNameText.text = string.Format("{0}合约", missionSummary.missionType.ToString().ToUpper());
        jobLocationText.text = string.Format("{0}, {1}", missionSummary.jobLocation, GetRandomAddressLine(missionSummary.addressLineStreet));
        // A killed player gets N/A in place of the survived label.
        jobStatusText.text = string.Format("{0}", wasKilled ? "N/A" : "幸存");
    }

    /// <summary>
    /// Returns a two-line address ending in a random postcode from 4010 to 4599, because
    /// Random.Range with ints excludes its maximum.
    /// </summary>
    private string GetRandomAddressLine(string addressLineStreet)
    {
        string addressLine = string.Empty;

        bool streetName1 = (UnityEngine.Random.value < 0.5f);
        bool cornerAddress = (UnityEngine.Random.value < 0.33f);
        // The street number runs from 2 to 311; streetName1 decides which list supplies the first
        // name.
        int addressLineNum = UnityEngine.Random.Range(2, 312);
        int postCode = UnityEngine.Random.Range(4010, 4600);

        if (addressLineStreet == null)
        {
            // About a third of calls give a corner address: a number plus one street from each
            // list, e.g. with streetName1 true the first name comes from list one and the second
            // from list two.
            if (cornerAddress)
            {
                addressLine = string.Format("{0} Cnr {1} & {2},\nSA, AUSTRALIA, {3}", addressLineNum, streetName1 ? addressStreetNames1.RandomElement() : addressStreetNames2.RandomElement(), streetName1 ? addressStreetNames2.RandomElement() : addressStreetNames1.RandomElement(), postCode);

            }
            else
            {
                addressLine = string.Format("{0} {1},\nSA, AUSTRALIA, {2}", addressLineNum, streetName1 ? addressStreetNames1.RandomElement() : addressStreetNames2.RandomElement(), postCode);
            }
        }
        else
        {
            // A given street replaces the random number and names; only the postcode is still
            // random.
            addressLine = string.Format("{0},\nSA, AUSTRALIA, {1}", addressLineStreet, postCode);
        }

        return addressLine;
    }

    private void HandleStats(MissionSummaryStats stats, PostGameStatsContainer postGameStatsContainer)
    {
        statsSection.ClearItems();

        // Only the minutes and seconds parts are formatted, so 125 seconds shows as 02:05 and
        // whole hours are not part of the text.
        TimeSpan t = TimeSpan.FromSeconds(stats.timeTaken);

        statsSection.AddItem("时间", string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds));

        // On death the lost XP row is drawn in the negative colour, and the gained figure is
        // labelled as retained.
        if (postGameStatsContainer.wasKilled)
        {
            statsSection.AddItem("XP损失", postGameStatsContainer.xpLostFromDeath.ToString(), negativeColor: negativeColor);
            statsSection.AddItem("XP留存", stats.experienceGained.ToString());
        }
        else
        {
            statsSection.AddItem("XP获取", stats.experienceGained.ToString());
        }

        statsSection.AddItem("已收集征兆", string.Format("{0}/{1}", stats.signsCollected, stats.numTotalSignsInMission));
        statsSection.AddItem("杀死敌人", stats.enemiesKilled.ToString());
        // Damage is floored, so 47.9 shows as 47.
        statsSection.AddItem("承受伤害", Mathf.FloorToInt(stats.damageTaken).ToString());
        statsSection.AddItem("使用兴奋剂", stats.stimsUsed.ToString());
    }

    private void HandleExpenses(MissionSummaryExpenses expenses)
    {
        expensesSection.ClearItems();

        // Each category sums the cost per item id times the count used; an item costing 2.5 used 3
        // times adds 7.5.
        float ammoCost = 0;
        float countermeasuresCost = 0;
        float grenadesCost = 0;
        float trapsCost = 0;
        float baitsCost = 0;

        foreach (var item in expenses.ammoUsed)
        {
            ammoCost += BlackMarketStoreItemConfigs.so.GetCostOfItemFromId(item.Key) * item.Value;
        }

        foreach (var item in expenses.countermeasuresUsed)
        {
            countermeasuresCost += BlackMarketStoreItemConfigs.so.GetCostOfItemFromId(item.Key) * item.Value;
        }

        foreach (var item in expenses.grenadesUsed)
        {
            grenadesCost += BlackMarketStoreItemConfigs.so.GetCostOfItemFromId(item.Key) * item.Value;
        }

        foreach (var item in expenses.trapsUsed)
        {
            trapsCost += BlackMarketStoreItemConfigs.so.GetCostOfItemFromId(item.Key) * item.Value;
        }

        foreach (var item in expenses.baitsUsed)
        {
            baitsCost += BlackMarketStoreItemConfigs.so.GetCostOfItemFromId(item.Key) * item.Value;
        }

        expensesSection.AddItem("弹药", "$" + Mathf.FloorToInt(ammoCost).ToString());
        expensesSection.AddItem("反制装置", "$" + Mathf.FloorToInt(countermeasuresCost).ToString());
        expensesSection.AddItem("手雷", "$" + Mathf.FloorToInt(grenadesCost).ToString());
        expensesSection.AddItem("陷阱", "$" + Mathf.FloorToInt(trapsCost).ToString());
        expensesSection.AddItem("诱饵", "$" + Mathf.FloorToInt(baitsCost).ToString());

        // The total adds the already floored category figures, so it equals the sum of the rows
        // shown: 7.5 and 3.5 give rows of 7 and 3 and a total of 10.
        int totalCost = (Mathf.FloorToInt(ammoCost) + Mathf.FloorToInt(countermeasuresCost) + Mathf.FloorToInt(grenadesCost) + Mathf.FloorToInt(trapsCost) + Mathf.FloorToInt(baitsCost));

        // A positive total gets a leading minus as a cost, e.g. -$10, while zero shows as $0; the
        // true flag sends it to the section's fixed total row.
        expensesSection.AddItem("总计", string.Format("{0}${1}", totalCost > 0 ? "-" : string.Empty, totalCost), true);
    }

    private void HandleSigns(MissionSummarySigns signs, PostGameStatsContainer postGameStatsContainer)
    {
        signsSection.ClearItems();

        // collected counts signs of every rarity in the dictionary, not only the four rarities
        // listed below.
        int collected = 0;
        foreach (var item in signs.signsCollected)
        {
            collected += item.Value;
        }

        if (postGameStatsContainer.wasKilled)
        {
            signsSection.AddItem("征兆损失", string.Format("{0}", postGameStatsContainer.cluesLostFromDeath), negativeColor: negativeColor);
            signsSection.AddItem("征兆留存", string.Format("{0}/{1}", collected, signs.numTotalSignsInMission));
        }
        else
        {
            signsSection.AddItem("征兆收集", string.Format("{0}/{1}", collected, signs.numTotalSignsInMission));
        }

        // A rarity missing from the dictionary shows 0 instead of throwing on lookup.
        signsSection.AddItem("无用", string.Format("{0}", signs.signsCollected.ContainsKey(ClueRarity.Useless) ? signs.signsCollected[ClueRarity.Useless] : 0));
        signsSection.AddItem("普通", string.Format("{0}", signs.signsCollected.ContainsKey(ClueRarity.Common) ? signs.signsCollected[ClueRarity.Common] : 0));
        signsSection.AddItem("宝贵", string.Format("{0}", signs.signsCollected.ContainsKey(ClueRarity.Valuable) ? signs.signsCollected[ClueRarity.Valuable] : 0));
        signsSection.AddItem("罕见", string.Format("{0}", signs.signsCollected.ContainsKey(ClueRarity.Rare) ? signs.signsCollected[ClueRarity.Rare] : 0));

        signsSection.AddItem("总价值", string.Format("${0}", signs.totalWorth), true);
    }

    private void HandleJobEarnings(PostGameStatsContainer postGameStatsContainer)
    {
        jobEarningsSection.ClearItems();

        // With a null container the section is still cleared but no earnings rows are added.
        if (postGameStatsContainer != null)
        {
            foreach (var missionBonusContainer in postGameStatsContainer.missionRewardBonusContainers)
            {
                // One row for each reward bonus, in list order, labelled with the reward type's
                // pretty name in capitals.
                jobEarningsSection.AddItem(missionBonusContainer.missionRewardType.ToPrettyString().ToUpper(), "$" + missionBonusContainer.bonus.ToString());
            }

            // The retreat row appears only for a positive penalty, and the death row only when the
            // player was killed.
            if (postGameStatsContainer.retreatPenalty > 0)
            {
                jobEarningsSection.AddItem("撤退惩罚", postGameStatsContainer.retreatPenalty.ToString());
            }

            if (postGameStatsContainer.wasKilled)
            {
                jobEarningsSection.AddItem("66.6%死亡惩罚", "$" + postGameStatsContainer.goldLostFromDeath.ToString(), negativeColor: negativeColor);
            }

            // totalRewards is shown as given and is not recomputed from the rows above.
            jobEarningsSection.AddItem("总收入", "$" + postGameStatsContainer.totalRewards.ToString(), true);
        }
    }

    private void Hide()
    {
        screenGo.SetActive(false);
    }

    private void OnContinueButtonClicked()
    {
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked, Vector3.zero);

        // Check for quest progress status
        Singleton<GameDataController>.instance.CheckQuestStatus();

        Hide();
    }

    private void Awake()
    {
        continueButton.onClick.AddListener(OnContinueButtonClicked);

        // The hover popup is added at runtime to the expenses section, and its offset is
        // multiplied by the resolution scale on each axis.
        GenericHoverPopup hoverPopup = expensesSection.gameObject.AddComponent<GenericHoverPopup>();
        hoverPopup.body = "任务使用装备成本";
        hoverPopup.offset = new Vector3(MyExtensions.GetResolutionScaleMulti().x * -51f, MyExtensions.GetResolutionScaleMulti().y * 107f, 0);
    }
}
