using UnityEngine;

/// <summary>
/// What the end-of-job summary shows about one job.
/// </summary>
public class MissionSummaryContainer
{
    public MissionType missionType;

    public string jobLocation;

    /// <summary>
    /// The street of the job's address; null to make up a random one.
    /// </summary>
    public string addressLineStreet;

    public MissionSummaryStats stats = new MissionSummaryStats();

    public MissionSummaryExpenses expenses = new MissionSummaryExpenses();

    public MissionSummarySigns signs = new MissionSummarySigns();
}
