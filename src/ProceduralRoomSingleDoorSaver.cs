/*
 * Remembers which furniture is hidden for each key door and replays that state. Only transforms
 * under the first child tagged ProceduralFurnitureTransform are considered. Setup stores the
 * objects that are active at that moment as a baseline. SaveFurnitureStates records the objects
 * that are currently inactive for currentKeyDoor. Load hides the objects recorded for a door, and
 * ShowAll reactivates the baseline. Load never activates anything, so ShowAll must run before
 * switching doors, or objects hidden for the previous door stay hidden.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ProceduralRoomSingleDoorSaver : MonoBehaviour
{
    /// <summary>
    /// Public fields hidden from the Inspector are still serialized, so this data is saved with the
    /// object.
    /// </summary>
    [HideInInspector]
    public ProceduralWall currentKeyDoor;
    [HideInInspector]
    public List<ProceduralRoomSingleDoorData> doorData = new List<ProceduralRoomSingleDoorData>();
    [HideInInspector]
    public List<GameObject> initialGameObjectStates = new List<GameObject>();

    public void Setup()
    {
        initialGameObjectStates.Clear();

        Transform proceduralFurnitureTransform = null;
        // Searches depth-first from this object, inactive children included, and stops at the
        // first tagged transform.
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true))
        {
            if (child.CompareTag(Tags.ProceduralFurnitureTransform))
            {
                proceduralFurnitureTransform = child;
                break;
            }
        }
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true))
        {
            // Unity's IsChildOf is also true for the transform itself, so the furniture root is
            // included.
            if (!child.IsChildOf(proceduralFurnitureTransform))
            {
                continue;
            }

            // activeSelf reads the object's own flag. A child whose parent is hidden still counts
            // as active if its own flag is on.
            if (child.gameObject.activeSelf)
            {
                initialGameObjectStates.Add(child.gameObject);
            }
        }
    }

    public void SetCurrentKeyDoor(ProceduralWall keyDoor)
    {
        currentKeyDoor = keyDoor;
        Load(currentKeyDoor);
    }

    public void SaveFurnitureStates()
    {
        if (doorData == null)
        {
            return;
        }

        // The lookup matches on the key wall. If no key door has been set, it uses the entry keyed
        // by null.
        ProceduralRoomSingleDoorData singleDoorData = doorData.FirstOrDefault(x => x.keyWall == currentKeyDoor);
        if (singleDoorData == null)
        {
            singleDoorData = new ProceduralRoomSingleDoorData();
            singleDoorData.keyWall = currentKeyDoor;
            singleDoorData.objectsToHide = new List<GameObject>();
            doorData.Add(singleDoorData);
        }

        Transform proceduralFurnitureTransform = null;
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true))
        {
            if (child.CompareTag(Tags.ProceduralFurnitureTransform))
            {
                proceduralFurnitureTransform = child;
                break;
            }
        }
        // The list is rebuilt on every save, so the latest save for a door replaces the earlier
        // one.
        singleDoorData.objectsToHide.Clear();
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true))
        {
            if (!child.IsChildOf(proceduralFurnitureTransform))
            {
                continue;
            }

            if (!child.gameObject.activeSelf)
            {
                singleDoorData.objectsToHide.Add(child.gameObject);
            }
        }
    }

    public void ShowAll()
    {
        foreach (GameObject item in initialGameObjectStates)
        {
            // Unity's null check skips objects that have been destroyed since Setup.
            if (item != null)
            {
                item.SetActive(true);
            }
        }
    }

    public void Load(ProceduralWall keyWall)
    {
        if (doorData != null)
        {
            // A door with no saved entry, or an entry with no list, leaves every object as it is.
            ProceduralRoomSingleDoorData singleDoorData = doorData.FirstOrDefault(x => x.keyWall == keyWall);
            if (singleDoorData != null && singleDoorData.objectsToHide != null)
            {
                foreach (GameObject item in singleDoorData.objectsToHide)
                {
                    if (item != null)
                    {
                        item.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only the per-door data is dropped. The baseline from Setup is kept for ShowAll.
    /// </summary>
    public void Clear()
    {
        if (doorData != null)
        {
            doorData.Clear();
        }
    }
}
