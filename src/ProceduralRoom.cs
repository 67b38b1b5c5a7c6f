using UnityEngine;

/// <summary>
/// A room of a procedural house (or an outdoor area made into one): its kind, the kind it must
/// connect to, and what may spawn in it.
/// </summary>
public class ProceduralRoom : MonoBehaviour
{
    public ProceduralRoomType roomType;
    public ProceduralRoomType MustConnectTo;
    public bool IsOutside;
    public bool CantSpawnEnemies;
    public bool CantSpawnKeys;

    /// <summary>
    /// The room's RoomInfo; outdoor rooms are given theirs, indoor rooms use the one on or under
    /// this object.
    /// </summary>
    [SerializeField]
    private RoomInfo roomInfo;

    public void SetRoomInfoForOutsideRooms(RoomInfo roomInfo)
    {
        this.roomInfo = roomInfo;
    }

    /// <summary>
    /// Adds the room to RoomController's rooms, linking the RoomInfo back to this room.
    /// </summary>
    public void RegisterRoomInfo()
    {
        if (roomInfo == null)
        {
            roomInfo = GetComponentInChildren<RoomInfo>();
        }
        roomInfo.SetProceduralRoom(this);
        Singleton<RoomController>.instance.RegisterRoom(roomInfo);
    }
}
