using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The signs collected on a job, counted by rarity, and what they are worth.
/// </summary>
public class MissionSummarySigns
{
    public Dictionary<ClueRarity, int> signsCollected = new Dictionary<ClueRarity, int>();

    public int numTotalSignsInMission;

    public int totalWorth;
}
