using System;

/// <summary>
/// Rarities rise in value from Useless to Rare.
/// </summary>
[Serializable]
public enum ClueRarity
{
    Useless,
    Common,
    Valuable,
    Rare
}
