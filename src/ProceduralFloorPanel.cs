/*
 * Groups the floor segments of one floor panel. Setup gathers the direct children as segments, and
 * Show turns all of them on or off together. LoadFinalFloors puts a floor asset's material on
 * every renderer under the panel and keeps the asset's surface info, which
 * GetProceduralSurfaceInfoStats then returns.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProceduralFloorPanel : MonoBehaviour
{
    public bool ignoreExternalWallCheckFloorRaycast;
    private SurfaceInfoStats proceduralSurfaceInfoStats;
    private List<Transform> floorSegments = new List<Transform>();

    public SurfaceInfoStats GetProceduralSurfaceInfoStats()
    {
        return proceduralSurfaceInfoStats;
    }

    public void LoadFinalFloors(ProceduralFloorStats floorStats)
    {
        proceduralSurfaceInfoStats = floorStats.surfaceInfo;
        foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
        {
            renderer.material = floorStats.material;
        }
    }

    public void Setup()
    {
        foreach (Transform item in transform)
        {
            // Only direct children are collected. A second call to Setup would add each of them
            // again.
            floorSegments.Add(item);
        }
    }

    public void CleanUp()
    {
        // Unity's == treats destroyed objects as null, so this removes segments destroyed after
        // Setup and keeps Show from touching them.
        floorSegments.RemoveAll(x => x == null);
    }

    public List<Transform> GetFloorSegments()
    {
        return floorSegments;
    }

    public void Show(bool state)
    {
        foreach (Transform item in floorSegments)
        {
            item.gameObject.SetActive(state);
        }
    }
}
