using UnityEngine;

/// <summary>
/// A gun or sidearm.
/// </summary>
public class GunStats : ItemStats
{
    public GunType gunType;

    public GunRangeType gunRange;

    /// <summary>
    /// Damage per shot, per pellet for guns that fire several.
    /// </summary>
    public float damage;

    public int pelletsPerShot = 1;

    /// <summary>
    /// Seconds between two shots.
    /// </summary>
    public float fireRate;

    /// <summary>
    /// Seconds a reload takes.
    /// </summary>
    public float reloadRate;

    /// <summary>
    /// The ammo item type the gun fires.
    /// </summary>
    public ItemType gunAmmoItemType;

    public int clipSize;

    public int maxAmmo;
}
