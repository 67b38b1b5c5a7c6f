/*
 * Tells journal items apart from other owned-but-not-carried items: IsJournalPage is true for the
 * eleven listed FakeItemType values and false for every other value.
 */
using UnityEngine;

/// <summary>
/// An item the player owns without carrying it, such as a journal page.
/// </summary>
public class FakeItemStats : ItemStats
{
    public FakeItemType fakeItemType;

    public bool IsJournalPage()
    {
        // A journal value left out of this list counts as not a page.
        switch (fakeItemType)
        {
            case FakeItemType.JournalBansheePage:
            case FakeItemType.JournalKelpiePage:
            case FakeItemType.JournalShadowPage:
            case FakeItemType.JournalNightmarePage:
            case FakeItemType.JournalWerewolfPage:
            case FakeItemType.JournalSpiderlingEntry:
            case FakeItemType.JournalCrawlerEntry:
            case FakeItemType.JournalGhoulEntry:
            case FakeItemType.JournalSpiderEntry:
            case FakeItemType.JournalTentacleEntry:
            case FakeItemType.JournalShadowBeastEntry:
                return true;

            default:
                return false;
        }
    }
}
