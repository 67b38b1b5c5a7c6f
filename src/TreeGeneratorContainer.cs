using System;
using UnityEngine;

/// <summary>
/// One kind of tree a TreeGeneratorArea scatters: how many, and how far from earlier trees
/// (radius) and from scene colliders (minDistanceFromOtherTree) each must stand.
/// </summary>
[Serializable]
public class TreeGeneratorContainer
{
    public GameObject prefab;
    public IntRange count;
    public float radius = 2f;
    public float minDistanceFromOtherTree = 1f;
}
