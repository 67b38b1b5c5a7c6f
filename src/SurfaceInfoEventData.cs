using System;
using UnityEngine;

/// <summary>
/// One event on a surface; looked up with FindSurfaceInfoEventData.
/// </summary>
[Serializable]
public class SurfaceInfoEventData
{
    public SurfaceInfoEvents surfaceInfoEvent;
}
