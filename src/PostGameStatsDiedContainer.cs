/*
 * Holds gold, clue and experience penalty figures plus total rewards.
 */
using UnityEngine;
using UnityEngine.UI;

internal class PostGameStatsDiedContainer
{
    public int goldPenalty;
    public int cluesLost;
    public int experienceLost;
    public int totalRewards;
}
