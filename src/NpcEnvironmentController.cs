using UnityEngine;

/// <summary>
/// A person in the level the player can talk to.
/// </summary>
public class NpcEnvironmentController : MonoBehaviour, IHighlightableObject
{
}
