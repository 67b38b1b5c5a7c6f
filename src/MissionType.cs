using System;

/// <summary>
/// The kinds of job. Both Scouting members are scouting jobs (IsScoutingMission); the rest follow
/// in rising difficulty.
/// </summary>
[Serializable]
public enum MissionType
{
    Scouting,
    Scouting2,
    Investigation,
    Extermination,
    Exorcism
}
