/*
 * For one key wall, the furniture objects to hide while that wall is the key door.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ProceduralRoomSingleDoorData
{
    public ProceduralWall keyWall;
    public List<GameObject> objectsToHide;

}
