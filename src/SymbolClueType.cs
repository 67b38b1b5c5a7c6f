using System;

/// <summary>
/// The kinds of Symbol family clue (ClueStats.SymbolClueType).
/// </summary>
[Serializable]
public enum SymbolClueType
{
    Pentagram,
    Runes,
    Sigil
}
