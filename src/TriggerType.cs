/// <summary>
/// What a TriggerMono marks; only blacklight clue hints count as interactable objects.
/// </summary>
public enum TriggerType
{
    None,
    BlacklightClueHint
}
