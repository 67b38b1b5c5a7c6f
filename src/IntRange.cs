using System;
using UnityEngine;

/// <summary>
/// A whole-number range set in the inspector; both ends can be drawn.
/// </summary>
[Serializable]
public struct IntRange
{
    public int min;
    public int max;

    public IntRange(int min, int max)
    {
        this.min = min;
        this.max = max;
    }

    /// <summary>
    /// A random value from min to max, both included (min 2, max 4 gives 2, 3 or 4).
    /// </summary>
    public int GetRandom()
    {
        return UnityEngine.Random.Range(min, max + 1);
    }
}
