using UnityEngine;

/// <summary>
/// A storage box in the level; it counts as a utility box, like electrical and gas boxes.
/// </summary>
public class StorageBox : MonoBehaviour, IHighlightableObject
{
}
