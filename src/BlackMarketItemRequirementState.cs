using System;

/// <summary>
/// Whether the player can use a store item given the skills they have: freely, with the
/// item's penalties, or not at all.
/// </summary>
[Serializable]
public enum BlackMarketItemRequirementState
{
    CanUse,
    HasPenalties,
    CantUse
}
