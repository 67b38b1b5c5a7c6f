/// <summary>
/// Furniture theme of couch pieces, read by the furniture theme pass.
/// </summary>
public enum ProceduralCouchThemeType
{
    Modern,
    Rustic,
    Victorian,
    Industrial
}
