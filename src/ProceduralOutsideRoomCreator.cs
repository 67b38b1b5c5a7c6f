/*
 * Turns the assigned roomInfo into an outdoor procedural room. SetupRoomInfo gets or adds a
 * ProceduralRoom on this object and marks it as outside, with no room type and no required
 * connection. It copies the spawn flags across, makes roomInfo's own collider and every child
 * collider a registered trigger, and links each child back to roomInfo. RegisterRoomInfo uses the
 * ProceduralRoom that SetupRoomInfo stores, so it must be called after it.
 */
using UnityEngine;

public class ProceduralOutsideRoomCreator : MonoBehaviour
{
    public RoomInfo roomInfo;
    public bool CantSpawnEnemies;
    public bool CantSpawnKeys;
    ProceduralRoom proceduralRoom;

    public void SetupRoomInfo()
    {
        proceduralRoom = gameObject.GetOrAddComponent<ProceduralRoom>();
        proceduralRoom.roomType = ProceduralRoomType.None;
        proceduralRoom.MustConnectTo = ProceduralRoomType.None;
        proceduralRoom.IsOutside = true;
        proceduralRoom.CantSpawnEnemies = CantSpawnEnemies;
        proceduralRoom.CantSpawnKeys = CantSpawnKeys;
        proceduralRoom.SetRoomInfoForOutsideRooms(roomInfo);

        // Only roomInfo's own object moves to the room-collider layer. Child colliders keep their
        // layers.
        roomInfo.gameObject.layer = LayerMask.NameToLayer(Layers.RoomColliders);
        roomInfo.GetComponent<Collider>().isTrigger = true;

        // Each child collider is registered with roomInfo, and each child's RoomInfoChild points
        // back to it.
        roomInfo.gameObject.GetComponentsInChildrenWithoutSelf<Collider>().ForEach(x =>
        {
            x.isTrigger = true;
            roomInfo.AddProcedurallyGeneratedCollider(x);
            var roomInfoChild = x.gameObject.GetOrAddComponent<RoomInfoChild>();
            roomInfoChild.Setup(roomInfo);
        });
        roomInfo.SetProceduralRoom(proceduralRoom);
        roomInfo.AddProcedurallyGeneratedCollider(roomInfo.GetComponent<Collider>());

        // In Unity a trigger only raises events when a Rigidbody is involved. Making it kinematic
        // keeps physics from moving the room.
        var rb = roomInfo.gameObject.AddComponent<Rigidbody>();
        rb.isKinematic = true;
    }

    public void RegisterRoomInfo()
    {
        proceduralRoom.RegisterRoomInfo();
    }
}
