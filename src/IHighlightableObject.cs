/// <summary>
/// Marks the components the player can look at and interact with (clues, doors, traps, utility
/// boxes, people); GameExtensions.GetHighlightableObject finds it in a hierarchy.
/// </summary>
public interface IHighlightableObject
{
}
