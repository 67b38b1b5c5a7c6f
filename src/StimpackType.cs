using System;

/// <summary>
/// Stimpack and WakeMeUp are two names of the same healing stim, so they share one value.
/// </summary>
[Serializable]
public enum StimpackType
{
    Stimpack = 0,
    WakeMeUp = 0,
    VampiricSyringe = 1
}
