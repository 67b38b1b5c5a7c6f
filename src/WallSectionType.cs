/// <summary>
/// Which variant of a procedural wall section is shown.
/// </summary>
public enum WallSectionType
{
    Wall,
    Door,
    KeyDoor,
    Window,
    Opening
}
