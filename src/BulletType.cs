using System;

/// <summary>
/// Normal is plain ammunition; the others are special rounds that some bosses are weak to.
/// </summary>
[Serializable]
public enum BulletType
{
    Normal,
    AntiNightmare,
    UltraViolet
}
