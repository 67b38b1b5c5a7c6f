using System;

/// <summary>
/// Items the player owns without carrying them. Every Journal member is a journal page or entry
/// (FakeItemStats.IsJournalPage).
/// </summary>
[Serializable]
public enum FakeItemType
{
    None,
    JournalBansheePage,
    JournalKelpiePage,
    JournalShadowPage,
    JournalNightmarePage,
    JournalWerewolfPage,
    JournalSpiderlingEntry,
    JournalCrawlerEntry,
    JournalGhoulEntry,
    JournalSpiderEntry,
    JournalTentacleEntry,
    JournalShadowBeastEntry
}
