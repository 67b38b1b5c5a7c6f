/*
 * Post-mission results read by the summary screen; wasKilled selects the death layout and adds the
 * lost-amount rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PostGameStatsContainer
{
    public List<MissionRewardBonusContainer> missionRewardBonusContainers;
    public int retreatPenalty;
    public int totalRewards;

    public int goldLostFromDeath;
    public int cluesLostFromDeath;
    public int xpLostFromDeath;
    public bool wasKilled;
}
