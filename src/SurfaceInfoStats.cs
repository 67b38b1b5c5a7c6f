using System;
using UnityEngine;

/// <summary>
/// Asset describing a surface (a floor, a wall); procedural floor panels hand theirs out.
/// </summary>
[Serializable]
[CreateAssetMenu(menuName = "Surface Info")]
public class SurfaceInfoStats : ScriptableObject
{
}
