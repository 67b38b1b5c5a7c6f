using UnityEngine;

/// <summary>
/// The state of a carried gun during a job: its ammo and the bullet items feeding it.
/// </summary>
public class GunItemRuntimeStats
{
    public GunStats gunStats;

    /// <summary>
    /// Rounds in the clip.
    /// </summary>
    public int clipAmmo;

    /// <summary>
    /// Rounds left outside the clip.
    /// </summary>
    public int ammo;

    /// <summary>
    /// The bullet item the gun reloads from; null when none is loaded.
    /// </summary>
    public ItemData bulletInventoryItem;

    /// <summary>
    /// The bullet item whose rounds are still in the clip after its stack ran out or was swapped.
    /// </summary>
    public ItemData bulletInventoryItemClipLeftover;

    public bool HasBulletsLoaded()
    {
        return bulletInventoryItem != null || bulletInventoryItemClipLeftover != null;
    }
}
