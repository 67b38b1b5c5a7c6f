using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player in a mission: which room they are in (from their trigger touching the rooms'
/// colliders) and which investigation tools they have out.
/// </summary>
public class PlayerController : Singleton<PlayerController>
{
    /// <summary>
    /// Raised each time the player's trigger enters a room they were not already in.
    /// </summary>
    public event Action<RoomInfo> OnPlayerEnteredRoom;

    private bool isUsingScanner;
    private bool isUsingBlacklight;
    // How many of each room's colliders the player is touching; a room is left when this is zero.
    private Dictionary<RoomInfo, int> roomContacts = new Dictionary<RoomInfo, int>();
    // Rooms the player is in, the latest entered last.
    private List<RoomInfo> occupiedRooms = new List<RoomInfo>();

    // Where rooms overlap (a doorway), leaving one puts the player back in the other.
    private RoomInfo currentRoom
    {
        get { return occupiedRooms.Count > 0 ? occupiedRooms[occupiedRooms.Count - 1] : null; }
    }

    /// <summary>
    /// The number of the room the player is in; -1 in the neutral zone.
    /// </summary>
    public int GetCurrentRoomNumber()
    {
        return currentRoom != null ? currentRoom.GetRoomNumber() : -1;
    }

    /// <summary>
    /// The neutral zone is anywhere outside every room.
    /// </summary>
    public bool IsPlayerInNeutralZone()
    {
        return currentRoom == null;
    }

    public bool IsUsingScanner()
    {
        return isUsingScanner;
    }

    public bool IsUsingBlacklight()
    {
        return isUsingBlacklight;
    }

    /// <summary>
    /// Called when the player takes out (true) or puts away (false) a scanner.
    /// </summary>
    public void SetUsingScanner(bool state)
    {
        isUsingScanner = state;
    }

    /// <summary>
    /// Called when the player takes out (true) or puts away (false) the blacklight.
    /// </summary>
    public void SetUsingBlacklight(bool state)
    {
        isUsingBlacklight = state;
    }

    private void OnTriggerEnter(Collider coll)
    {
        RoomInfo room = GetRoomOf(coll);
        if (room == null)
        {
            return;
        }

        int contacts;
        roomContacts.TryGetValue(room, out contacts);
        roomContacts[room] = contacts + 1;
        if (contacts > 0)
        {
            // Another collider of a room the player is already in.
            return;
        }

        occupiedRooms.Add(room);
        if (OnPlayerEnteredRoom != null)
        {
            OnPlayerEnteredRoom(room);
        }
    }

    private void OnTriggerExit(Collider coll)
    {
        RoomInfo room = GetRoomOf(coll);
        int contacts;
        if (room == null || !roomContacts.TryGetValue(room, out contacts))
        {
            return;
        }

        if (contacts > 1)
        {
            roomContacts[room] = contacts - 1;
            return;
        }

        roomContacts.Remove(room);
        occupiedRooms.Remove(room);
        occupiedRooms.RemoveAll(x => x == null);
    }

    /// <summary>
    /// The room a collider belongs to: through its RoomInfoChild, or the RoomInfo on its own
    /// object when it is one of that room's colliders. Null for anything else.
    /// </summary>
    private RoomInfo GetRoomOf(Collider coll)
    {
        RoomInfoChild roomInfoChild = coll.GetComponent<RoomInfoChild>();
        if (roomInfoChild != null && roomInfoChild.roomInfo != null)
        {
            return roomInfoChild.roomInfo;
        }

        RoomInfo roomInfo = coll.GetComponent<RoomInfo>();
        if (roomInfo != null && roomInfo.GetColliders().Contains(coll))
        {
            return roomInfo;
        }
        return null;
    }
}
