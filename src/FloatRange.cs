using System;
using UnityEngine;

/// <summary>
/// A range of floats set in the inspector.
/// </summary>
[Serializable]
public struct FloatRange
{
    public float min;
    public float max;

    public FloatRange(float min, float max)
    {
        this.min = min;
        this.max = max;
    }

    /// <summary>
    /// A random value from min to max, both included.
    /// </summary>
    public float GetRandom()
    {
        return UnityEngine.Random.Range(min, max);
    }
}
