/// <summary>
/// The kinds of radar the HUD can show; each has its own house drawing and player icon.
/// </summary>
public enum RadarType
{
    GhostRadar
}
