using UnityEngine;

/// <summary>
/// One procedural wall section; key doors and furniture save states refer to it.
/// </summary>
public class ProceduralWall : MonoBehaviour
{
}
