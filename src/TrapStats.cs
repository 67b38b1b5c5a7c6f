using UnityEngine;

/// <summary>
/// A trap (boss trap, countermeasure, or extra gear of type Trap).
/// </summary>
public class TrapStats : ExtraGearStats
{
    public TrapType trapType;

    public float damage;

    /// <summary>
    /// Seconds the trap works once triggered.
    /// </summary>
    public float duration;

    public TrapTriggerType trapTriggerType;
}
