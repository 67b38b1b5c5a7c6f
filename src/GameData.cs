using System;

/// <summary>
/// Everything GameDataController saves: the player's progress and owned blueprints.
/// </summary>
[Serializable]
public class GameData
{
    public PlayerData playerData = new PlayerData();

    public CraftingData craftingData = new CraftingData();
}
