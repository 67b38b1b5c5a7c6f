using System;

/// <summary>
/// In clockwise order from North.
/// </summary>
[Serializable]
public enum CardinalDirection
{
    North,
    East,
    South,
    West
}
