/// <summary>
/// The tag names set on scene objects, for GameObject.FindGameObjectWithTag and CompareTag.
/// </summary>
public static class Tags
{
    public const string Canvas = "Canvas";
    public const string CarInventory = "CarInventory";
    public const string EventSystem = "EventSystem";
    public const string LevelBoundaryCollider = "LevelBoundaryCollider";
    public const string Player = "Player";
    public const string ProceduralFurnitureTransform = "ProceduralFurnitureTransform";
}
