using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset describing a surface (a floor, a wall): what each surface event sounds and looks like.
/// </summary>
[Serializable]
[CreateAssetMenu(menuName = "Surface Info")]
public class SurfaceInfoStats : ScriptableObject
{
    public List<SurfaceInfoEventData> surfaceInfoEventDatas = new List<SurfaceInfoEventData>();
}
