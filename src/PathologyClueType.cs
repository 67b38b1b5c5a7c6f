using System;

/// <summary>
/// The kinds of Pathology family clue (ClueStats.PathologyClueType).
/// </summary>
[Serializable]
public enum PathologyClueType
{
    Bones,
    Tissue,
    Hair
}
