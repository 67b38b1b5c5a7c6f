using UnityEngine;

/// <summary>
/// A storage box in the level, a utility box the player can search.
/// </summary>
public class StorageBox : MonoBehaviour, IHighlightableObject
{
}
