/*
 * Serializable record of one procedural object's saved state. It holds the key doors, the wall or
 * pillar with its section type, and the transform with its visibility and local pose. It also
 * keeps hiding and clue flags, a flip flag and a shared-state id.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ProceduralObjectSaveState
{
    public List<ProceduralWall> keyDoors;

    public ProceduralWall wall;
    public WallSectionType wallType;

    public ProceduralPillar pillar;
    public PillarSectionType pillarType;

    public Transform trans;
    public bool isVisible;
    public Vector3 localPosition;
    public Vector3 localEulerAngles;

    public bool isHidingWithWalls;
    public bool isHidingWithWallsPerState;
    public bool isHidingSubObjects;
    public bool disablePotentialClue;

    public bool shouldFlipOverXAxis;

    public bool isUsingSharedState;
    public int sharedStateId;
}
