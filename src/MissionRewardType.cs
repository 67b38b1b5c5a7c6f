using System;

/// <summary>
/// The kinds of job earnings. GameSettings.JobTypeInfos gives each its display name.
/// </summary>
[Serializable]
public enum MissionRewardType
{
    JobCompleted,
    SignsCollected,
    EnemiesKilled,
    BossKilled
}
