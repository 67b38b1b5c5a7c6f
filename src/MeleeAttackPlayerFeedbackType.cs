using System;

/// <summary>
/// How hard a hit (or a shot with FeedbackOnShot) shoves the player: Push a little, Throw a lot.
/// </summary>
[Serializable]
public enum MeleeAttackPlayerFeedbackType
{
    Push,
    Throw
}
