using UnityEngine;

/// <summary>
/// A trap the player has placed in the level and can pick up again.
/// </summary>
public class TrapItemMono : MonoBehaviour, IHighlightableObject
{
    public TrapStats trapStats;
}
