/// <summary>
/// How a house layout is turned on the lot; each grid graph placement belongs to one orientation.
/// </summary>
public enum ProceduralHouseLayoutOrientations
{
    Default,
    Rotated90,
    Rotated180,
    Rotated270
}
