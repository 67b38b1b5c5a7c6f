using System;
using UnityEngine;

/// <summary>
/// One bonus or penalty an item, skill or boss weakness gives. Which fields count depends on
/// bonusStatType.
/// </summary>
[Serializable]
public class BonusStat
{
    public BonusStatType bonusStatType;

    public float value;

    /// <summary>
    /// The value is a percentage rather than an absolute amount.
    /// </summary>
    public bool isPercentageBased;

    /// <summary>
    /// The bonus applies to every gun; otherwise only to guns of gunType.
    /// </summary>
    public bool affectAllGunTypes;

    public GunType gunType;

    /// <summary>
    /// The minion a SpecificMinion bonus acts against; None means every minion.
    /// </summary>
    public EnemyMinionType minionType = EnemyMinionType.None;

    /// <summary>
    /// The bonus acts against the boss (boss weaknesses).
    /// </summary>
    public bool isAgainstBoss;

    /// <summary>
    /// The weapon a WeaponryAttachment bonus carries.
    /// </summary>
    public GunStats gunStats;

    public float damageReductionPercentage;

    public float slowReductionPercentage;

    /// <summary>
    /// How hard a FeedbackOnShot bonus shoves the player.
    /// </summary>
    public MeleeAttackPlayerFeedbackType feedbackType;
}
