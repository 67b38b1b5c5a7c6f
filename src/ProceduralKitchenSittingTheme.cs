/*
 * Tags a kitchen seating prefab with its theme and whether it is broken.
 */
using UnityEngine;

public class ProceduralKitchenSittingTheme : MonoBehaviour
{
    public ProceduralKitchenSittingThemeType kitchenSittingTheme;
    public bool isBroken;
}
