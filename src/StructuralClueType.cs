using System;

/// <summary>
/// The kinds of Structural family clue (ClueStats.StructuralClueType).
/// </summary>
[Serializable]
public enum StructuralClueType
{
    Scratches,
    Cracks,
    BurnMarks
}
