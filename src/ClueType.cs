using System;

/// <summary>
/// The kind of sign. A Clue is further told apart by its family, Evidence by ClueEvidenceType and
/// an Item by ClueItemType.
/// </summary>
[Serializable]
public enum ClueType
{
    Clue,
    Evidence,
    Item
}
