using UnityEngine;

public class ParabolicStats : ItemStats
{
    public float range;

    /// <summary>
    /// In percent.
    /// </summary>
    public float reliability;
}
