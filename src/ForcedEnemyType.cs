/// <summary>
/// The cursed enemy a ForceEnemy component turns its piece into once the rooms are set up.
/// </summary>
public enum ForcedEnemyType
{
    CursedPainting,
    CursedClock,
    InfestedCorpse,
    ParasiticCorpse,
    ParasiticCorpsex1
}
