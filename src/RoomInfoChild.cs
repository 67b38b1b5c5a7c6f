using UnityEngine;

/// <summary>
/// Put on each child collider of a room so that a contact with any part resolves to the room.
/// </summary>
public class RoomInfoChild : MonoBehaviour
{
    public RoomInfo roomInfo;

    public void Setup(RoomInfo roomInfo)
    {
        this.roomInfo = roomInfo;
    }
}
