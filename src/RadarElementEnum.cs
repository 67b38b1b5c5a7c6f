/// <summary>
/// The keys of the radar's UI elements, one enum per element kind, for UIController.GetElement.
/// </summary>
public static class RadarElementEnum
{
    /// <summary>Plain objects (UIElement): the house drawing, the player icon, the room wall template.</summary>
    public enum GameObject
    {
        GhostHouse,
        GhostPlayerIcon,
        Room
    }

    /// <summary>Images (UIImageElement).</summary>
    public enum Image
    {
        GhastAttackIndicatorFill
    }
}
