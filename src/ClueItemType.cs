using System;

/// <summary>
/// The kinds of Item sign (ClueStats.ClueItemType).
/// </summary>
[Serializable]
public enum ClueItemType
{
    Doll,
    Locket,
    Diary
}
