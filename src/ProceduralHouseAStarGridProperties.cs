/*
 * Serializable grid graph settings: graph type flags, a house layout orientation, and a center
 * with a width and a depth.
 */
using System;
using UnityEngine;
using Pathfinding;

[Serializable]
public class ProceduralHouseAStarGridProperties
{
    [EnumMultiSelectFlags]
    public GridGraphTypes gridGraphTypes;
    public ProceduralHouseLayoutOrientations houseLayout;

    public Vector3 center;
    public int width;
    public int depth;
}
