/*
 * Tags a dining seating prefab with its theme and whether it is broken.
 */
using UnityEngine;

public class ProceduralDiningSittingTheme : MonoBehaviour
{
    public ProceduralDiningSittingThemeType diningSittingTheme;
    public bool isBroken;
}
