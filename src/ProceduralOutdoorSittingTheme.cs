using UnityEngine;

/// <summary>
/// Marker read by the furniture theme pass; isBroken flags a broken variant.
/// </summary>
public class ProceduralOutdoorSittingTheme : MonoBehaviour
{
    public ProceduralOutdoorSittingThemeType outdoorSittingTheme;
    public bool isBroken;

}
