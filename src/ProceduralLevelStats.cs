using System;
using UnityEngine;

/// <summary>
/// A level theme asset, chosen in the room builder test scene.
/// </summary>
[Serializable]
[CreateAssetMenu(menuName = "Procedural/Procedural Level Theme")]
public class ProceduralLevelStats : ScriptableObject
{
}
