using UnityEngine;

/// <summary>
/// A clue placed in the level; GameExtensions.GetClueMono finds it anywhere in a hierarchy.
/// </summary>
public class ClueMono : MonoBehaviour, IHighlightableObject
{
    public ClueStats clueStats;
}
