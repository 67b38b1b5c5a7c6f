using System;

/// <summary>
/// How a trap goes off: when an enemy comes near, or by the remote detonator.
/// </summary>
[Serializable]
public enum TrapTriggerType
{
    Proximity,
    Remote
}
