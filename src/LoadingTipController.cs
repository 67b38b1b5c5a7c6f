/*
 * Shows loading-screen tips in an endless loop, taken from quests in progress or, if none of those
 * have tips, from the last completed quest. ShowTips resets the text, stops any earlier loop and
 * starts a new one on the LoadingScreenController singleton. Each round gathers important and misc
 * tips and drops tip types already shown for a current quest. It then picks a pool by chance and
 * fades the chosen tip in, holds it and fades it out. Shown tips go into a static list that all
 * instances share, so repeats are avoided across loading screens until the tips run out.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LoadingTipController : MonoBehaviour
{                                               
	public void ShowTips()
	{
		// The fade-in loop runs only while alpha is below 1, so each start must begin from fully
		// transparent.
		this.tipText.SetAlpha(0);

		this.gameObject.SetActive(true);
		// Stops a loop still running from an earlier call, so two loops never write to the same
		// text.
		this.StopTips();
		// The coroutine is hosted by the loading screen singleton, so it must also be stopped
		// through that instance, as StopTips does.
		this.showTipsCoroutine = Singleton<LoadingScreenController>.instance.StartCoroutine(this.ShowTipsCo());
	}

    public void StopTips()
    {
        if (this.showTipsCoroutine != null)
        {
            Singleton<LoadingScreenController>.instance.StopCoroutine(this.showTipsCoroutine);
        }
        // Clearing the handle lets StopTips be called again without stopping a coroutine that has
        // already been stopped.
        this.showTipsCoroutine = null;
    }

    /// <summary>
    /// Keeps only in-progress quests whose tips container is set. The last completed quest is used
    /// only when no in-progress quest qualifies, so the result is empty, that single fallback, or
    /// every qualifying in-progress quest.
    /// </summary>
    private List<QuestStats> GetCurrentQuestStats()
    {
        List<QuestStats> list = new List<QuestStats>();
        List<QuestItemData> questsInProgress = Singleton<GameDataController>.instance.GetQuestsInProgress();
        foreach (QuestItemData questItemData in questsInProgress)
        {
            if (questItemData != null && questItemData.questStats != null && questItemData.questStats.loadingTips != null)
            {
                list.Add(questItemData.questStats);
            }
        }
        if (list.Count == 0)
        {
            List<QuestItemData> completedQuests = Singleton<GameDataController>.instance.GetCompletedQuests();
            if (completedQuests.Count > 0)
            {
                // Takes the final entry of the completed list; it is used only if it also has a
                // tips container.
                QuestItemData lastCompletedQuest = completedQuests.Last();
                if (lastCompletedQuest != null && lastCompletedQuest.questStats != null && lastCompletedQuest.questStats.loadingTips != null)
                {
                    list.Add(lastCompletedQuest.questStats);
                }
            }
        }
        return list;
    }

	/// <summary>
	/// Gathers important tips across current quests. It writes each quest's id into its shared tips
	/// container and into each tip, so the tip objects stored on the quests themselves are changed
	/// and can later be matched to quests.
	/// </summary>
	private List<LoadingTipsLogicContainer> GetImportantTipsFromCurrentQuest()
	{
		List<LoadingTipsContainer> list = new List<LoadingTipsContainer>();
		foreach (QuestStats questStats in this.GetCurrentQuestStats())
		{
			questStats.loadingTips.questId = questStats.id;
			list.Add(questStats.loadingTips);
		}
		List<LoadingTipsLogicContainer> tips = new List<LoadingTipsLogicContainer>();
		foreach (LoadingTipsContainer loadingTipsContainer in list)
		{
			if (loadingTipsContainer.important != null && loadingTipsContainer.important.Count > 0)
			{
				foreach (LoadingTipsLogicContainer loadingTipsLogicContainer in loadingTipsContainer.important)
				{
					loadingTipsLogicContainer.questId = loadingTipsContainer.questId;
				}
				tips.AddRange(loadingTipsContainer.important);
			}
		}
		return tips;
    }

    /// <summary>
    /// Same gathering as the important list, but it reads each container's misc list instead.
    /// </summary>
    private List<LoadingTipsLogicContainer> GetMiscTipsFromCurrentQuest()
    {
        List<LoadingTipsContainer> list = new List<LoadingTipsContainer>();
        foreach (QuestStats questStats in this.GetCurrentQuestStats())
        {
            questStats.loadingTips.questId = questStats.id;
            list.Add(questStats.loadingTips);
        }
        List<LoadingTipsLogicContainer> tips = new List<LoadingTipsLogicContainer>();
        foreach (LoadingTipsContainer loadingTipsContainer in list)
        {
            if (loadingTipsContainer.misc != null && loadingTipsContainer.misc.Count > 0)
            {
                foreach (LoadingTipsLogicContainer loadingTipsLogicContainer in loadingTipsContainer.misc)
                {
                    loadingTipsLogicContainer.questId = loadingTipsContainer.questId;
                }
                tips.AddRange(loadingTipsContainer.misc);
            }
        }
        return tips;
    }

    private IEnumerator ShowTipsCo()
	{
        while (true)
        {
            int attempts = 0;

            List<LoadingTipsLogicContainer> availableImportantTips;
            List<LoadingTipsLogicContainer> availableMiscTips;

            bool showImportantTip;
            bool hasImportantTipToShow;
            bool hasMiscTipToShow;

            // Retries once per frame until some tip is available, for at most 100 attempts.
            do
            {
                availableImportantTips = this.GetImportantTipsFromCurrentQuest();
                availableMiscTips = this.GetMiscTipsFromCurrentQuest();
                List<QuestStats> currentQuests = this.GetCurrentQuestStats();
                // A used entry counts only while its quest is still current. It then removes every
                // available tip of the same type, whichever current quest that tip came from.
                foreach (LoadingTipsLogicContainer usedContainer in usedTipsLogicContainers)
                {
                    foreach (QuestStats questStats in currentQuests)
                    {
                        availableImportantTips.RemoveAll((LoadingTipsLogicContainer x) => { return usedContainer.questId == questStats.id && x.loadingTipType == usedContainer.loadingTipType; });
                        availableMiscTips.RemoveAll((LoadingTipsLogicContainer x) => { return usedContainer.questId == questStats.id && x.loadingTipType == usedContainer.loadingTipType; });
                    }
                }

                // Rerolled on each attempt; only the roll from the last attempt decides the pool.
                showImportantTip = Random.value < chanceToShowImportantTip;
                hasImportantTipToShow = availableImportantTips.Count > 0;
                hasMiscTipToShow = availableMiscTips.Count > 0;

                // When both pools are empty, one used entry that belongs to a current quest is
                // forgotten per attempt. For example, with three such entries, the next attempt
                // can already offer one type again.
                if (!hasImportantTipToShow && !hasMiscTipToShow)
                {
                    for (int i = 0; i < usedTipsLogicContainers.Count; i++)
                    {
                        if (currentQuests.Exists(x => { return x.id == usedTipsLogicContainers[i].questId; }))
                        {
                            usedTipsLogicContainers.RemoveAt(i);
                            break;
                        }
                    }
                }

                attempts++;
                yield return null;
            } while (!hasImportantTipToShow && !hasMiscTipToShow && attempts < 100);

            LoadingTipsLogicContainer tipToShowContainer = null;
            // The rolled pool is preferred, and the other pool is used when the preferred one is
            // empty.
            if (showImportantTip)
            {
                if (hasImportantTipToShow)
                {
                    tipToShowContainer = availableImportantTips.RandomElement();
                }
                else if (hasMiscTipToShow)
                {
                    tipToShowContainer = availableMiscTips.RandomElement();
                }
            }
            else
            {
                if (hasMiscTipToShow)
                {
                    tipToShowContainer = availableMiscTips.RandomElement();
                }
                else if (hasImportantTipToShow)
                {
                    tipToShowContainer = availableImportantTips.RandomElement();
                }
            }

            if (tipToShowContainer != null)
            {
                // The text comes from the tip's type alone, which is why used tips are filtered by
                // type.
                this.tipText.text = tipToShowContainer.loadingTipType.ToDescription();

                // Alpha step per fixed update, so the text goes from 0 to 1 over
                // tipFadeInDuration.
                float speedIn = MyExtensions.GetSpeedBasedOnFixedUpdate(1f, this.tipFadeInDuration);
                while (this.tipText.color.a < 1f)
                {
                    this.tipText.color += new Color(0f, 0f, 0f, speedIn);
                    yield return new WaitForFixedUpdate();
                }

                // Realtime wait, so the hold time does not depend on Time.timeScale.
                yield return new WaitForSecondsRealtime(this.tipRemainDuration);

                // Marked as used before fading out, so later rounds exclude it even if the loop is
                // stopped mid-fade.
                usedTipsLogicContainers.Add(tipToShowContainer);

                float speedOut = MyExtensions.GetSpeedBasedOnFixedUpdate(1f, this.tipFadeOutDuration);
                while (this.tipText.color.a > 0f)
                {
                    this.tipText.color -= new Color(0f, 0f, 0f, speedOut);
                    yield return new WaitForFixedUpdate();
                }

                yield return new WaitForSecondsRealtime(this.delayBeforeNextTip);
            }

            yield return null;
        }
    }

    /// <summary>
    /// Compared with Random.value. For example, 0.7 prefers important tips in about 70% of rounds.
    /// </summary>
    public float chanceToShowImportantTip;

    public Text tipText;

	public float tipFadeInDuration;

	public float tipRemainDuration;

	public float tipFadeOutDuration;

	public float delayBeforeNextTip;

	private Coroutine showTipsCoroutine;

    /// <summary>
    /// Static, so it is shared by every instance and kept between loading screens for as long as
    /// the game runs.
    /// </summary>
    private static List<LoadingTipsLogicContainer> usedTipsLogicContainers = new List<LoadingTipsLogicContainer>();
}
