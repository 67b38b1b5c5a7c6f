using System;
using UnityEngine;

/// <summary>
/// Base of the structure theme assets (a kitchen theme, for one), which add their own settings.
/// </summary>
[Serializable]
public class ProceduralStructureStats : ScriptableObject
{
}
