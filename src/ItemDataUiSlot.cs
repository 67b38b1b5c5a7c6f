using UnityEngine;

/// <summary>
/// One slot of an item or sign list (storage, inventory): its 1-based position, the kind of item it
/// takes and where it keeps items, and the item or sign it holds.
/// </summary>
public class ItemDataUiSlot : MonoBehaviour
{
    /// <summary>The kind of item the slot takes (Gun for weaponry slots, Misc for the others).</summary>
    public ItemType slotItemType;
    public PlayerInventoryItemLocation itemLocation;

    public int slotPosition { get; private set; }
    public bool isClue { get; private set; }
    public ItemData itemData { get; private set; }
    public JournalItemData journalItemData { get; private set; }

    public bool hasItem
    {
        get { return itemData != null || journalItemData != null; }
    }

    /// <summary>
    /// Makes this a slot for signs (journal items) rather than items.
    /// </summary>
    public void SetIsClueSlot()
    {
        isClue = true;
    }

    /// <summary>
    /// Empties the slot: no item, no sign.
    /// </summary>
    public void Init()
    {
        itemData = null;
        journalItemData = null;
    }

    public void Setup(int position)
    {
        slotPosition = position;
        gameObject.name = (isClue ? "ClueSlot" : "ItemSlot") + position;
    }

    /// <summary>
    /// Puts the item in the slot. With savePosition the slot's position becomes the item's saved
    /// slot and the slot's location its location; without it the item keeps its saved slot (a
    /// filtered view). With playDropSound the item's inventory drop sound plays.
    /// </summary>
    public void AddItemData(ItemData itemData, bool savePosition, bool playDropSound)
    {
        this.itemData = itemData;
        journalItemData = null;
        if (savePosition)
        {
            itemData.slotPosition = slotPosition;
            itemData.itemLocation = itemLocation;
        }
        if (playDropSound)
        {
            MyEventController.PlayAudioEvent(itemData.itemStats.GetInventoryDropSound(), Vector3.zero);
        }
    }

    /// <summary>
    /// Puts the sign in the slot; with savePosition the slot's position and location are written
    /// back to it.
    /// </summary>
    public void AddJournalItemData(JournalItemData journalItemData, bool savePosition)
    {
        this.journalItemData = journalItemData;
        itemData = null;
        if (savePosition)
        {
            journalItemData.slotPosition = slotPosition;
            journalItemData.itemLocation = itemLocation;
        }
    }
}
