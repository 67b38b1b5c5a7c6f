/*
 * Marker component whose only data is a reverse flag.
 */
using UnityEngine;

public class ProceduralHideRendererOnWallToggled : MonoBehaviour
{
    public bool reverse;
}
