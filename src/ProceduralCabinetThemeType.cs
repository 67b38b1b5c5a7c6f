using System;

/// <summary>
/// One bit per theme, so a cabinet can belong to several (Modern | Rustic is 3).
/// </summary>
[Flags]
public enum ProceduralCabinetThemeType
{
    Modern = 1,
    Rustic = 2,
    Victorian = 4,
    Industrial = 8
}
