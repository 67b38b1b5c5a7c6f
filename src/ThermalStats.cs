using UnityEngine;

public class ThermalStats : ItemStats
{
    public float range;

    /// <summary>
    /// In percent.
    /// </summary>
    public float reliability;
}
