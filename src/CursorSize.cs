/// <summary>
/// Cursor sizes in dropdown order. Each value is the stored size (1 to 6, Medium is 3), which is
/// also the texture number CursorTypeTexture loads.
/// </summary>
public enum CursorSize
{
    Tiny = 1,
    Small = 2,
    Medium = 3,
    Large = 4,
    ExtraLarge = 5,
    Gigantic = 6
}
