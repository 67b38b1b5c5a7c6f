using System;

/// <summary>
/// Where an owned item or clue is kept: carried by the player or in the safe-house storage.
/// </summary>
[Serializable]
public enum PlayerInventoryItemLocation
{
    Inventory,
    Storage
}
