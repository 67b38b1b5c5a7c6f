using UnityEngine;

/// <summary>
/// Thrown extra gear: a grenade or a bait. Traps are TrapStats.
/// </summary>
public class ExtraGearStats : ItemStats
{
    public ExtraGearType extraGearType;

    public float grenadeDamage;

    public float grenadeDamageRadius;

    /// <summary>
    /// Seconds from the throw to the blast.
    /// </summary>
    public float grenadeExplosionDelay;

    /// <summary>
    /// Seconds a bait keeps attracting.
    /// </summary>
    public float baitAliveDuration;

    public float baitAttractionRadius;

    /// <summary>
    /// Seconds an enemy spends eating the bait.
    /// </summary>
    public float baitDisableDuration;
}
