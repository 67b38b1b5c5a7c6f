using UnityEngine;

/// <summary>
/// A torch with a blacklight: range and reliability are the blacklight's.
/// </summary>
public class TorchStats : ItemStats
{
    public float flashlightRange;

    public float range;

    /// <summary>
    /// In percent.
    /// </summary>
    public float reliability;
}
