/*
 * Tags a couch prefab with its couch theme and whether it is broken.
 */
using UnityEngine;

public class ProceduralCouchTheme : MonoBehaviour
{
    public ProceduralCouchThemeType couchTheme;
    public bool isBroken;
}
