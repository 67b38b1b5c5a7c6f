/*
 * Plain record of one mission's results: public fields with no logic or checks.
 */
using UnityEngine;

public class MissionSummaryStats
{
    /// <summary>
    /// Seconds the job took.
    /// </summary>
    public float timeTaken;

    public int experienceGained;

    public int signsCollected;

    public int numTotalSignsInMission;

    public int enemiesKilled;

    public float damageTaken;

    public int stimsUsed;
}
