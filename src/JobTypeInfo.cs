using System;

/// <summary>
/// The display name of one kind of job reward.
/// </summary>
[Serializable]
public class JobTypeInfo
{
    public MissionRewardType missionRewardType;
    public string rewardName;

    public JobTypeInfo(MissionRewardType missionRewardType, string rewardName)
    {
        this.missionRewardType = missionRewardType;
        this.rewardName = rewardName;
    }
}
