using UnityEngine;

/// <summary>
/// Placed on a parent of tree generator areas; every area under it applies these to the trees it
/// spawns and to its editor preview.
/// </summary>
public class TreeGeneratorSettings : MonoBehaviour
{
    public bool removeColliders;
    public bool dontSpawnBirds;
    public bool visualiseSubtraction;
}
