/// <summary>
/// Furniture theme of kitchen sitting pieces, read by the furniture theme pass.
/// </summary>
public enum ProceduralKitchenSittingThemeType
{
    Modern,
    Rustic,
    Victorian,
    Industrial
}
