using UnityEngine;

/// <summary>
/// A trigger placed in the level; its type says what it marks.
/// </summary>
public class TriggerMono : MonoBehaviour
{
    public TriggerType triggerType;
}
