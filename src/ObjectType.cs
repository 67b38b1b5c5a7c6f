/// <summary>
/// What an object is to the player's interaction, as GameExtensions.GetObjectType classifies it;
/// Unknown (0) when nothing matches.
/// </summary>
public enum ObjectType
{
    Unknown,
    Clue,
    CarInventory,
    TrapItem,
    BlacklightClueHint,
    Door,
    NPC,
    UtilityBox
}
