using System;

/// <summary>
/// The body slot an equipped item takes.
/// </summary>
[Serializable]
public enum TorsoPosition
{
    Head,
    Chest,
    LeftHand,
    Feet
}
