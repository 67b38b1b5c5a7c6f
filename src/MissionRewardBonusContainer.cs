/*
 * Pairs one mission reward type with the bonus amount shown for it.
 */
using UnityEngine;

public class MissionRewardBonusContainer
{
    public MissionRewardType missionRewardType;
    public int bonus;
}
