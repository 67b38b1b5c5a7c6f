/// <summary>
/// The layer names of the project, passed to LayerMask.NameToLayer and LayerMask.GetMask.
/// </summary>
public static class Layers
{
    public const string Default = "Default";
    public const string Doors = "Doors";
    public const string Furniture = "Furniture";
    public const string Player = "Player";
    public const string RoomColliders = "RoomColliders";
    public const string Walls = "Walls";
}
