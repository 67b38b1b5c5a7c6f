using UnityEngine;

/// <summary>
/// An electrical box in the level, a utility box the player can work on.
/// </summary>
public class ElectricalBox : MonoBehaviour, IHighlightableObject
{
}
