using UnityEngine;

/// <summary>
/// One procedural pillar where walls meet; furniture save states refer to it.
/// </summary>
public class ProceduralPillar : MonoBehaviour
{
}
