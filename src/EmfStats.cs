using UnityEngine;

public class EmfStats : ItemStats
{
    public float range;

    /// <summary>
    /// In percent.
    /// </summary>
    public float reliability;
}
