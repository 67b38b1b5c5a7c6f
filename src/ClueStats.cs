using UnityEngine;

/// <summary>
/// The designer data of one sign (clue, evidence or item) found on jobs. Which sub-type field
/// tells it apart depends on ClueType and, for a Clue, on FamilyType (GameExtensions.IsEqual).
/// </summary>
public class ClueStats : ScriptableObject
{
    [SerializeField]
    private string clueId;

    public string Name;

    public string Description;

    /// <summary>
    /// The word the sign's name is built around; MatchesNameType compares it.
    /// </summary>
    public string Keyword;

    public Sprite IconSprite;

    public Sprite PickupSprite;

    /// <summary>
    /// Base sell price, before the rarity and mission multipliers.
    /// </summary>
    public float SellValue;

    public ClueType ClueType;

    public ClueFamilyType FamilyType;

    public BloodClueType BloodClueType;

    public EctoplasmClueType EctoplasmClueType;

    public EvpClueType EvpClueType;

    public PathologyClueType PathologyClueType;

    public StructuralClueType StructuralClueType;

    public SymbolClueType SymbolClueType;

    public ClueEvidenceType ClueEvidenceType;

    public ClueItemType ClueItemType;

    /// <summary>
    /// Unique id of the sign; saved journal items refer to it by this id.
    /// </summary>
    public string id
    {
        get { return clueId; }
        set
        {
            clueId = value;
            AssetRegistry<ClueStats>.Register(value, this);
        }
    }

    public static ClueStats FindById(string id)
    {
        return AssetRegistry<ClueStats>.Find(id);
    }
}
