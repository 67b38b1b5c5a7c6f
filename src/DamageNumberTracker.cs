using UnityEngine;

/// <summary>
/// Keeps track of the damage that was dealt to a ghost or ghoul over the course
/// of a few seconds. This is used to keep track of the damage number tracker
/// so only one is shown at a time in the world-space.
/// </summary>
public class DamageNumberTracker
{
    /// <summary>
    /// Damage is summed over the window timed by timer, so one number object, lastDamageNumberGo,
    /// can stand for several hits.
    /// </summary>
    public float cummulativeDamage;
    public float timer;
    public GameObject lastDamageNumberGo;
}
