/*
 * Floor asset that pairs the material for floor renderers with the surface info for that floor.
 */
using System;
using UnityEngine;

[Serializable]
[CreateAssetMenu(menuName = "Procedural/Procedural Floor")]
public class ProceduralFloorStats : ScriptableObject
{
    public Material material;
    public SurfaceInfoStats surfaceInfo;
}
