using System;
using UnityEngine;

/// <summary>
/// The sound and effect of one event on a surface; looked up with FindSurfaceInfoEventData.
/// </summary>
[Serializable]
public class SurfaceInfoEventData
{
    public SurfaceInfoEvents surfaceInfoEvent;
    public MyAudioEventData audioEvent;
    public GameObject effectPrefab;
}
