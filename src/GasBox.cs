using UnityEngine;

/// <summary>
/// A gas box in the level, a utility box the player can work on.
/// </summary>
public class GasBox : MonoBehaviour, IHighlightableObject
{
}
