using System;

/// <summary>
/// The family a boss belongs to (GameExtensions.GetFamilyType). An enum despite its name.
/// </summary>
[Serializable]
public enum FamilyTraitAttribute
{
    Poltergeists,
    Shapeshifters,
    Demons
}
