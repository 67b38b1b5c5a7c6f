using UnityEngine;

/// <summary>
/// A medkit (heals over time) or a stimpack (medkitType Stimpack, see stimpackType).
/// </summary>
public class MedkitStats : ItemStats
{
    public MedkitType medkitType;

    public float percentageHealPerSecond;

    /// <summary>
    /// The most of the maximum health a medkit heals.
    /// </summary>
    public float totalPercentage;

    public StimpackType stimpackType;

    public int stimpackNumberUses;

    /// <summary>
    /// Health healed by a healing stim; the health a vampiric syringe costs.
    /// </summary>
    public float stimpackHealPercentage;

    public float stimpackMaxHealthPercentageReduction;

    /// <summary>
    /// Damage bonus in percent while a vampiric syringe works.
    /// </summary>
    public float vampiricDamageBonus;

    public float vampiricDuration;
}
