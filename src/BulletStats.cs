using UnityEngine;

/// <summary>
/// Ammunition; itemType is one of the ammo item types.
/// </summary>
public class BulletStats : ItemStats
{
    public BulletType bulletType;

    /// <summary>
    /// The gun type that fires these bullets.
    /// </summary>
    public GunType gunType;
}
