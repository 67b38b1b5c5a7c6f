/*
 * Marker on a window that stores whether it is an external window.
 */
using UnityEngine;

public class ProceduralWallWindow : MonoBehaviour
{
    public bool IsExternalWindow;

}
