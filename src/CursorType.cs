/// <summary>
/// Mouse cursor images; each name is the prefix of its textures in Resources/Textures/MouseIcons.
/// </summary>
public enum CursorType
{
    Generic,
    Search
}
