using System;

/// <summary>
/// The kinds of Evidence sign (ClueStats.ClueEvidenceType).
/// </summary>
[Serializable]
public enum ClueEvidenceType
{
    Photograph,
    Recording,
    Footprint
}
