using System;

/// <summary>
/// The kinds of Blood family clue (ClueStats.BloodClueType).
/// </summary>
[Serializable]
public enum BloodClueType
{
    Splatter,
    Handprint,
    Trail,
    Pool
}
