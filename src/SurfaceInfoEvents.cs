/// <summary>
/// Things that happen on a surface; SurfaceInfoEventData entries are looked up by them.
/// </summary>
public enum SurfaceInfoEvents
{
    Footstep,
    Land,
    BulletImpact,
    MeleeImpact,
    Drag
}
