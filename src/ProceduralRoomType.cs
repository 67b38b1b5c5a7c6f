/// <summary>
/// Kind of a procedural room. None marks rooms without a kind, such as outdoor areas, and as
/// MustConnectTo it means the room has no connection requirement.
/// </summary>
public enum ProceduralRoomType
{
    None,
    Hallway,
    LivingRoom,
    Kitchen,
    DiningRoom,
    Bedroom,
    Bathroom,
    Study,
    Storage,
    Basement
}
