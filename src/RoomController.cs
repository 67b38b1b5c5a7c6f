using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the level's rooms in the order they were registered; a room's number is its index.
/// Raises OnRoomsSetup once level generation has registered them all.
/// </summary>
public class RoomController : Singleton<RoomController>
{
    /// <summary>
    /// Raised by SetupRooms, after every room is registered.
    /// </summary>
    public event Action OnRoomsSetup;

    private List<RoomInfo> rooms = new List<RoomInfo>();

    public List<RoomInfo> GetRooms()
    {
        return rooms;
    }

    /// <summary>
    /// Adds the room and numbers it by its place in the list; a room already registered keeps
    /// its number.
    /// </summary>
    public void RegisterRoom(RoomInfo roomInfo)
    {
        if (rooms.Contains(roomInfo))
        {
            return;
        }
        roomInfo.SetRoomNumber(rooms.Count);
        rooms.Add(roomInfo);
    }

    /// <summary>
    /// Called once every room is registered; tells everything waiting on the rooms.
    /// </summary>
    public void SetupRooms()
    {
        if (OnRoomsSetup != null)
        {
            OnRoomsSetup();
        }
    }

    /// <summary>
    /// True when the point lies within a room that is not outdoors.
    /// </summary>
    public bool IsPointInsideHouse(Vector3 point)
    {
        foreach (RoomInfo room in rooms)
        {
            if (room != null && !room.IsOutside() && room.IsPointInside(point))
            {
                return true;
            }
        }
        return false;
    }
}
