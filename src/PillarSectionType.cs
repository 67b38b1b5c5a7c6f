/// <summary>
/// Which variant of a procedural pillar is shown where walls meet.
/// </summary>
public enum PillarSectionType
{
    None,
    Full,
    Corner,
    End
}
