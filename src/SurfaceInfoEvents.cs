/// <summary>
/// Things that happen on a surface, each with its own sound and effect in SurfaceInfoStats.
/// </summary>
public enum SurfaceInfoEvents
{
    Footstep,
    Land,
    BulletImpact,
    MeleeImpact,
    Drag
}
