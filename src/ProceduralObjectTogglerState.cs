/// <summary>
/// The pair of actions ProceduralBlacklightGraphObjectToggler applies to a target: the part before
/// the underscore for the first state, the part after it for the last. Scale multiplies by the
/// target's scaleMulti, then divides by it.
/// </summary>
public enum ProceduralObjectTogglerState
{
    Enable_Disable,
    Enable_Disable_Colliders,
    Disable_Enable,
    Disable_Enable_Colliders,
    Enable_Destroy,
    Scale
}
