using System;

/// <summary>
/// A Medkit heals over time while held; a Stimpack is injected (see StimpackType).
/// </summary>
[Serializable]
public enum MedkitType
{
    Medkit,
    Stimpack
}
