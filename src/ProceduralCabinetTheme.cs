/*
 * Tags a cabinet prefab with its theme flags, its cabinet type and whether it is broken.
 */
using UnityEngine;

public class ProceduralCabinetTheme : MonoBehaviour
{
    /// <summary>
    /// The field is a flags enum, so one cabinet can fit several themes at once.
    /// </summary>
    [EnumMultiSelectFlags]
    public ProceduralCabinetThemeType cabinetThemes;
    public FurnitureCabinetType cabinetType;
    public bool isBroken;
}
