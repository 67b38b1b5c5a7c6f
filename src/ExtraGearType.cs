using System;

/// <summary>
/// Trap is extra gear made as TrapStats, shown with the trap rows.
/// </summary>
[Serializable]
public enum ExtraGearType
{
    Grenade,
    Bait,
    Trap
}
