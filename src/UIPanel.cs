using UnityEngine;

/// <summary>
/// Base of the in-game HUD panels (radar, journal, game panel). They live under the UIController,
/// which finds them by type with GetPanel&lt;T&gt;().
/// </summary>
public class UIPanel : MonoBehaviour
{
}
