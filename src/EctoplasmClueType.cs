using System;

/// <summary>
/// The kinds of Ectoplasm family clue (ClueStats.EctoplasmClueType).
/// </summary>
[Serializable]
public enum EctoplasmClueType
{
    Residue,
    Slime,
    Mist
}
