/// <summary>
/// Furniture theme of dining sitting pieces, read by the furniture theme pass.
/// </summary>
public enum ProceduralDiningSittingThemeType
{
    Modern,
    Rustic,
    Victorian,
    Industrial
}
