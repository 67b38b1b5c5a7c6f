/// <summary>
/// Furniture theme of outdoor sitting pieces, read by the furniture theme pass.
/// </summary>
public enum ProceduralOutdoorSittingThemeType
{
    Modern,
    Rustic,
    Victorian,
    Industrial
}
