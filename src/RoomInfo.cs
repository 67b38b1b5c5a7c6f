using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One room of the level: the trigger colliders that make up its volume, its number among the
/// registered rooms, and the procedural room it was built from.
/// </summary>
public class RoomInfo : MonoBehaviour
{
    /// <summary>
    /// The room's volumes; placed in the scene or added while the level is generated.
    /// </summary>
    [SerializeField]
    private List<Collider> colliders = new List<Collider>();
    /// <summary>
    /// The room's index in RoomController.GetRooms, given when the room is registered; -1 before.
    /// </summary>
    [SerializeField]
    private int roomNumber = -1;
    [SerializeField]
    private ProceduralRoom proceduralRoom;

    /// <summary>
    /// The room's colliders, destroyed ones left out; a room given none is the colliders on its own
    /// object.
    /// </summary>
    public List<Collider> GetColliders()
    {
        colliders.RemoveAll(x => x == null);
        if (colliders.Count == 0)
        {
            return new List<Collider>(GetComponents<Collider>());
        }
        return colliders;
    }

    /// <summary>
    /// Adds a collider to the room's volume; a collider already in it is not added twice.
    /// </summary>
    public void AddProcedurallyGeneratedCollider(Collider collider)
    {
        if (collider != null && !colliders.Contains(collider))
        {
            colliders.Add(collider);
        }
    }

    public int GetRoomNumber()
    {
        return roomNumber;
    }

    public void SetRoomNumber(int roomNumber)
    {
        this.roomNumber = roomNumber;
    }

    public void SetProceduralRoom(ProceduralRoom proceduralRoom)
    {
        this.proceduralRoom = proceduralRoom;
    }

    /// <summary>
    /// Outdoor rooms are rooms of the level but not of the house.
    /// </summary>
    public bool IsOutside()
    {
        return proceduralRoom != null && proceduralRoom.IsOutside;
    }

    /// <summary>
    /// True when the point lies within the bounds of one of the room's colliders.
    /// </summary>
    public bool IsPointInside(Vector3 point)
    {
        foreach (Collider collider in GetColliders())
        {
            if (collider.bounds.Contains(point))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A random point on the floor of the room: a collider is picked with a chance in proportion
    /// to its floor area, then a point within its bounds at the bottom of them. A room without
    /// colliders gives its own position.
    /// </summary>
    public Vector3 GetRandomPosition()
    {
        List<Collider> roomColliders = GetColliders();
        if (roomColliders.Count == 0)
        {
            return transform.position;
        }

        float totalArea = 0f;
        foreach (Collider collider in roomColliders)
        {
            totalArea += collider.bounds.size.x * collider.bounds.size.z;
        }

        Collider chosen = roomColliders[roomColliders.Count - 1];
        float pick = Random.Range(0f, totalArea);
        foreach (Collider collider in roomColliders)
        {
            pick -= collider.bounds.size.x * collider.bounds.size.z;
            if (pick <= 0f)
            {
                chosen = collider;
                break;
            }
        }

        Bounds bounds = chosen.bounds;
        return new Vector3(
            Random.Range(bounds.min.x, bounds.max.x),
            bounds.min.y,
            Random.Range(bounds.min.z, bounds.max.z));
    }
}
