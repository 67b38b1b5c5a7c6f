/*
 * Runs the safe-house storage window. It has three tabbed scroll views (weaponry, misc, clues),
 * and their slot widgets are rebuilt from GameSettings slot counts each time Show(true, …) runs,
 * then refilled from the player's storage items and journal items. Filling goes PopulateSlots,
 * then PopulateItems, then PopulateClues, because items and clues are placed by searching the
 * freshly built slot lists for empty slots. Items of type Gun, Sidearm or BossTrap go to weaponry
 * slots and every other item type goes to misc slots. Two dropdowns narrow the weaponry and misc
 * views through index-to-type-list maps built in Awake, where index 0 means no filter.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SafeHouseStorageItems : MonoBehaviour {
	#region Inspector variables
	public Button exitButton;
	public GameObject weaponryScrollviewGo;
	public GameObject miscScrollviewGo;
	public GameObject cluesScrollviewGo;
	public ItemDataUiSlot weaponryItemSlotPrefab;
	public ItemDataUiSlot miscItemSlotPrefab;
	public ItemDataUiSlot clueSlotPrefab;
	public Button weaponryTabButton;
	public Button miscTabButton;
	public Button clueTabButton;
	public Dropdown weaponryItemDropdown;
	public Dropdown miscItemDropdown;
	#endregion
	#region Private variables
	private ScrollRect weaponryScrollRect;
	private ScrollRect miscScrollRect;
	private ScrollRect cluesScrollRect;
	/// <summary>
	/// Live slot instances for each section; PopulateSlots destroys and replaces their contents on
	/// every rebuild.
	/// </summary>
	private List<ItemDataUiSlot> weaponryItemDataSlots = new List<ItemDataUiSlot>();
	private List<ItemDataUiSlot> miscItemDataSlots = new List<ItemDataUiSlot>();
	private List<ItemDataUiSlot> clueItemDataSlots = new List<ItemDataUiSlot>();
	/// <summary>
	/// Running 1-based position counter, reset to 1 before each section is built.
	/// </summary>
	private int slotPosition;
	/// <summary>
	/// Set by Show; skill-change events repopulate only while this is true.
	/// </summary>
	private bool isShowing;
	/// <summary>
	/// Maps a dropdown option index to the item types that option keeps; filled once in Awake and
	/// read with the dropdown's current value.
	/// </summary>
	private Dictionary<int, List<ItemType>> weaponryDropdownItemTypes = new Dictionary<int, List<ItemType>>();
	private Dictionary<int, List<ItemType>> miscDropdownItemTypes = new Dictionary<int, List<ItemType>>();
	#endregion
	#region Public functions
	/// <summary>
	/// Not called from Awake, so the owner must call this to get skill-change refreshes; each call
	/// adds another subscription, and the handler then runs once per subscription.
	/// </summary>
	public void RegisterDataCallbacks() {
		PlayerData.onPlayerSkillUnlocked += RefreshItemsFromSkillChanges;
		PlayerData.onPlayerUnlearntSkill += RefreshItemsFromSkillChanges;
	}
	#endregion
	#region Private functions
	private void RefreshItemsFromSkillChanges() {
		if (isShowing) {
			PopulateSlots();
			// Passes no filter, so this repopulation lays items out at their saved positions
			// whatever the dropdowns show.
			PopulateItems(null);
			PopulateClues();
		}
	}

	/// <summary>
	/// Builds a new list each call with weaponry slots first, then misc; clue slots are not
	/// included.
	/// </summary>
	public List<ItemDataUiSlot> GetAllItemDataSlots() {
		var allSlots = new List<ItemDataUiSlot>();
		allSlots.AddRange(weaponryItemDataSlots);
		allSlots.AddRange(miscItemDataSlots);
		return allSlots;
	}

	/// <summary>
	/// Returns the field itself, so callers see and can change the live list.
	/// </summary>
	public List<ItemDataUiSlot> GetMiscItemDataSlots() {
        return miscItemDataSlots;
    }

	public void CanMoveScrollviews(bool state) {
		weaponryScrollviewGo.GetComponent<ScrollRect>().enabled = state;
		miscScrollviewGo.GetComponent<ScrollRect>().enabled = state;
		cluesScrollviewGo.GetComponent<ScrollRect>().enabled = state;
	}

	/// <summary>
	/// Re-shows the window using whichever scroll view is active, keeping that tab's filter.
	/// selectWeaponryTab is false so the current tab stays selected. If no scroll view is active,
	/// nothing happens.
	/// </summary>
	public void RefreshItems() {
		if (weaponryScrollviewGo.gameObject.activeSelf) {
			if (IsUsingWeaponryItemFilter()) {
				Show(true, false, weaponryDropdownItemTypes[weaponryItemDropdown.value]);
			} else {
				Show(true, false, null);
			}
		} else if (miscScrollviewGo.gameObject.activeSelf) {
			if (IsUsingMiscItemFilter()) {
				Show(true, false, miscDropdownItemTypes[miscItemDropdown.value]);
			} else {
				Show(true, false, null);
			}
		} else if (cluesScrollviewGo.gameObject.activeSelf) {
			Show(true, false, null);
		}
	}

	/// <summary>
	/// state true rebuilds every slot and refills items and clues; false hides the window.
	/// itemTypes filters only weaponry and misc items, not clues. withTabOptions switches between
	/// the WithTabs and WithoutTabs children.
	/// </summary>
	public void Show(bool state, bool selectWeaponryTab = true, List<ItemType> itemTypes = null, bool withTabOptions = false) {
		if (state) {
			// Runs on the player data before slots are rebuilt, so placement below reads the
			// result.
			CheckAnyStorageItemsWhereSlotPositionsDontExist();
			PopulateSlots();
			PopulateItems(itemTypes);
			PopulateClues();
		} else {
			// Changing a Dropdown value fires onValueChanged, so resetting a nonzero dropdown
			// re-enters Show(true, …) through the change handler before this call continues.
			weaponryItemDropdown.value = 0;
			miscItemDropdown.value = 0;
		}
		transform.FindChild("WithTabs").gameObject.SetActive(withTabOptions);
		transform.FindChild("WithoutTabs").gameObject.SetActive(!withTabOptions);
		// isShowing and the active state are set after the dropdown reset, so a hide still ends
		// hidden even after that re-entry.
		isShowing = state;

		gameObject.SetActive(state);
		// Selecting the tab also plays the click sound and scrolls weaponry to the top; refresh
		// paths pass false to keep the current tab.
		if (selectWeaponryTab) {
			OnWeaponryTabClicked();
		}
	}

	private void CheckAnyStorageItemsWhereSlotPositionsDontExist() {
		Singleton<GameDataController>.instance.gameData.playerData.CleanStorageItemSlotPositionsThatDontExist();
	}

	/// <summary>
	/// Returns the slots that a dragged slot can drop onto. A clue can drop onto any clue slot only
	/// while the clues tab is open. A weaponry or misc item gets its whole section only when that
	/// tab is open and unfiltered. Every other case returns a one-element list holding the dragged
	/// slot itself.
	/// </summary>
	public List<ItemDataUiSlot> GetDroppableItemDataSlots(ItemDataUiSlot itemDataUiSlot) {
		if (itemDataUiSlot.isClue) {
			return cluesScrollviewGo.activeSelf ? clueItemDataSlots : new List<ItemDataUiSlot>{itemDataUiSlot};
		}
		if (itemDataUiSlot.itemData.itemStats.itemType == ItemType.Gun || itemDataUiSlot.itemData.itemStats.itemType == ItemType.Sidearm || itemDataUiSlot.itemData.itemStats.itemType == ItemType.BossTrap) {
			return weaponryScrollviewGo.activeSelf == false || IsUsingWeaponryItemFilter() ? new List<ItemDataUiSlot>{itemDataUiSlot} : weaponryItemDataSlots;
		} else {
			return miscScrollviewGo.activeSelf == false || IsUsingMiscItemFilter() ? new List<ItemDataUiSlot>{itemDataUiSlot} : miscItemDataSlots;
		}
	}
	#endregion
	#region Slots and items
	/// <summary>
	/// Slots are recreated rather than reused. With a weaponry max of 3, the clones get positions
	/// 1, 2 and 3 in list order, so "first free slot" always means the lowest free position.
	/// </summary>
	private void PopulateSlots() {
		weaponryItemDataSlots.ForEach(x => {
			Destroy(x.gameObject);
		});
		weaponryItemDataSlots.Clear();
		miscItemDataSlots.ForEach(x => {
			Destroy(x.gameObject);
		});
		miscItemDataSlots.Clear();
		clueItemDataSlots.ForEach(x => {
			Destroy(x.gameObject);
		});
		clueItemDataSlots.Clear();
		slotPosition = 1;
		for (int i = 0; i < Singleton<GameSettings>.instance.GetStorageWeaponItemsMaxSlots(); i++) {
			// Clones are parented next to the prefab and activated explicitly.
			var newSlot = Instantiate(weaponryItemSlotPrefab, weaponryItemSlotPrefab.transform.parent);
			newSlot.gameObject.SetActive(true);
			// Weaponry slots are all tagged Gun, even though they also hold Sidearm and BossTrap
			// items.
			newSlot.slotItemType = ItemType.Gun;
			newSlot.itemLocation = PlayerInventoryItemLocation.Storage;
			newSlot.Init();
			newSlot.Setup(slotPosition++);
			weaponryItemDataSlots.Add(newSlot);
		}
		slotPosition = 1;
		for (int i = 0; i < Singleton<GameSettings>.instance.GetStorageMiscItemsMaxSlots(); i++) {
			var newSlot = Instantiate(miscItemSlotPrefab, miscItemSlotPrefab.transform.parent);
			newSlot.gameObject.SetActive(true);
			newSlot.slotItemType = ItemType.Misc;
			newSlot.itemLocation = PlayerInventoryItemLocation.Storage;
			newSlot.Init();
			newSlot.Setup(slotPosition++);
			miscItemDataSlots.Add(newSlot);
		}
		slotPosition = 1;
		for (int i = 0; i < Singleton<GameSettings>.instance.GetStorageClueItemsMaxSlots(); i++) {
			var newSlot = Instantiate(clueSlotPrefab, clueSlotPrefab.transform.parent);
			newSlot.gameObject.SetActive(true);
			// Clue slots are marked with SetIsClueSlot instead of an item type.
			newSlot.SetIsClueSlot();
			newSlot.itemLocation = PlayerInventoryItemLocation.Storage;
			newSlot.Init();
			newSlot.Setup(slotPosition++);
			clueItemDataSlots.Add(newSlot);
		}
	}
	
	/// <summary>
	/// A non-null itemTypes keeps only items whose type is in the list. With {Gun}, a stored
	/// Sidearm is left out of the view entirely.
	/// </summary>
	private void PopulateItems(List<ItemType> itemTypes) {
		var items = Singleton<GameDataController>.instance.gameData.playerData.GetItems(PlayerInventoryItemLocation.Storage);
		if (itemTypes != null) {
			items = items.Where(x => itemTypes .Exists(i => i == x.itemStats.itemType)).ToList();
		}
		foreach (var itemData in items) {
			if (itemData.itemStats.itemType == ItemType.Gun || itemData.itemStats.itemType == ItemType.Sidearm || itemData.itemStats.itemType == ItemType.BossTrap) {
				// Without a filter, an item whose saved position matches an empty slot goes there
				// directly. Otherwise it falls back to AddItemToNextAvailableSlot (filtered items
				// pack into the first free slots), and it is dropped silently if the section is full.
				if (itemTypes == null && weaponryItemDataSlots.Exists(x => !x.hasItem && x.slotPosition == itemData.slotPosition)) {
					weaponryItemDataSlots.First(x => !x.hasItem && x.slotPosition == itemData.slotPosition).AddItemData(itemData, true, false);
				} else {
					// With a filter, this call skips saved positions and packs the item into the
					// first free slot of its section.
					AddItemToNextAvailableSlot(itemData, itemTypes != null);
				}
			} else {
				if (itemTypes == null && miscItemDataSlots.Exists(x => !x.hasItem && x.slotPosition == itemData.slotPosition)) {
					miscItemDataSlots.First(x => !x.hasItem && x.slotPosition == itemData.slotPosition).AddItemData(itemData, true, false);
				} else {
					AddItemToNextAvailableSlot(itemData, itemTypes != null);
				}
			}
		}
	}

	/// <summary>
	/// Clues come from journal items whose location is Storage and are placed one by one in list
	/// order.
	/// </summary>
	private void PopulateClues() {
		var clues = Singleton<GameDataController>.instance.gameData.playerData.journalItems.Where(x => x.itemLocation == PlayerInventoryItemLocation.Storage).ToList();
		foreach (var clue in clues) {
			AddJournalItemToNextAvailableSlot(clue);
		}
	}

	/// <summary>
	/// Tries the clue's saved slot position first, then the first free clue slot. If every clue
	/// slot is taken, the clue is not shown.
	/// </summary>
	public void AddJournalItemToNextAvailableSlot(JournalItemData journalItemData) {
		if (clueItemDataSlots.Exists(x => !x.hasItem && x.slotPosition == journalItemData.slotPosition)) {
			clueItemDataSlots.First(x => !x.hasItem && x.slotPosition == journalItemData.slotPosition).AddJournalItemData(journalItemData, true);
		} else if (clueItemDataSlots.Exists(x => !x.hasItem)) {
			clueItemDataSlots.First(x => !x.hasItem).AddJournalItemData(journalItemData, true);
		}
	}

	/// <summary>
	/// Without a filter, the item goes to the empty slot matching its saved position if there is
	/// one. Otherwise, or when filtering, it goes to the first free slot of its section.
	/// </summary>
	public void AddItemToNextAvailableSlot(ItemData itemData, bool isUsingFilter = false) {
		if (itemData.itemStats.itemType == ItemType.Gun || itemData.itemStats.itemType == ItemType.Sidearm || itemData.itemStats.itemType == ItemType.BossTrap ) {
			if (isUsingFilter == false && weaponryItemDataSlots.Exists(x => x.hasItem == false && x.slotPosition == itemData.slotPosition)) {
				weaponryItemDataSlots.First(x => x.hasItem == false && x.slotPosition == itemData.slotPosition).AddItemData(itemData, true, false);
			} else {
				AddItemToNextAvailableWeaponrySlot(itemData, isUsingFilter);
			}
		} else {
			if (isUsingFilter == false && miscItemDataSlots.Exists(x => x.hasItem == false && x.slotPosition == itemData.slotPosition)) {
				miscItemDataSlots.First(x => x.hasItem == false && x.slotPosition == itemData.slotPosition).AddItemData(itemData, true, false);
			} else {
				AddItemToNextAvailableMiscSlot(itemData, isUsingFilter);
			}
		}
	}

	/// <summary>
	/// Passes !isUsingFilter to AddItemData, so filtered placements differ from unfiltered ones in
	/// that argument; does nothing when the section is full.
	/// </summary>
	private void AddItemToNextAvailableWeaponrySlot(ItemData itemData, bool isUsingFilter) {
		if (weaponryItemDataSlots.Exists(x => x.hasItem == false)) {
			weaponryItemDataSlots.First(x => x.hasItem == false).AddItemData(itemData, !isUsingFilter, false);
		}
	}

	private void AddItemToNextAvailableMiscSlot(ItemData itemData, bool isUsingFilter) {
		if (miscItemDataSlots.Exists(x => x.hasItem == false)) {
			miscItemDataSlots.First(x => x.hasItem == false).AddItemData(itemData, !isUsingFilter, false);
		}
	}
	#endregion
	#region Button functions
	private void OnExitButtonClicked() {
		Singleton<SafeHouseController>.instance.HideAllWindows();
	}
	
	/// <summary>
	/// Marks only the weaponry tab as selected and shows only its scroll view and dropdown. The
	/// ScrollRect is looked up once and cached. A normalized vertical position of 1 scrolls the
	/// list to the top.
	/// </summary>
	private void OnWeaponryTabClicked() {
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked, Vector3.zero);
		weaponryTabButton.transform.FindChild("Selected").gameObject.SetActive(true);
		miscTabButton.transform.FindChild("Selected").gameObject.SetActive(false);
		clueTabButton.transform.FindChild("Selected").gameObject.SetActive(false);
		if (weaponryScrollRect == null) {
			weaponryScrollRect = weaponryScrollviewGo.GetComponentInChildren<ScrollRect>();
		}
		weaponryScrollRect.verticalNormalizedPosition = 1;
		weaponryScrollviewGo.SetActive(true);
		miscScrollviewGo.SetActive(false);
		cluesScrollviewGo.SetActive(false);
		weaponryItemDropdown.gameObject.SetActive(true);
		miscItemDropdown.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Same pattern as the weaponry tab, for the misc scroll view and dropdown; the lookup also
	/// finds an inactive ScrollRect.
	/// </summary>
	private void OnMiscTabClicked() {
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked, Vector3.zero);
		miscTabButton.transform.FindChild("Selected").gameObject.SetActive(true);
		weaponryTabButton.transform.FindChild("Selected").gameObject.SetActive(false);
		clueTabButton.transform.FindChild("Selected").gameObject.SetActive(false);
		if (miscScrollRect == null) {
			miscScrollRect = miscScrollviewGo.GetComponentInChildren<ScrollRect>(true);
		}
		miscScrollRect.verticalNormalizedPosition = 1;
		miscScrollviewGo.SetActive(true);
		weaponryScrollviewGo.SetActive(false);
		cluesScrollviewGo.SetActive(false);
		miscItemDropdown.gameObject.SetActive(true);
		weaponryItemDropdown.gameObject.SetActive(false);
	}

	/// <summary>
	/// Same pattern for clues; both dropdowns are hidden because clues have no filter.
	/// </summary>
	private void OnCluesTabClicked() {
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked, Vector3.zero);
		clueTabButton.transform.FindChild("Selected").gameObject.SetActive(true);
		miscTabButton.transform.FindChild("Selected").gameObject.SetActive(false);
		weaponryTabButton.transform.FindChild("Selected").gameObject.SetActive(false);
		if (cluesScrollRect == null) {
			cluesScrollRect = cluesScrollviewGo.GetComponentInChildren<ScrollRect>(true);
		}
		cluesScrollRect.verticalNormalizedPosition = 1;
		cluesScrollviewGo.SetActive(true);
		miscScrollviewGo.SetActive(false);
		weaponryScrollviewGo.SetActive(false);
		miscItemDropdown.gameObject.SetActive(false);
		weaponryItemDropdown.gameObject.SetActive(false);
	}

	/// <summary>
	/// Index 0 is the first option added in Awake and means no filter, so its empty type list is
	/// never used as one.
	/// </summary>
	public bool IsUsingWeaponryItemFilter() {
		return weaponryItemDropdown.value != 0;
	}

	public bool IsUsingMiscItemFilter() {
		return miscItemDropdown.value != 0;
	}
	#endregion
	
	#region Filters
	/// <summary>
	/// Adds the option labels to the dropdown, then records each option index's type list.
	/// </summary>
	private void PopulateWeaponryItemDropdown() {
		var filterTypes = new Dictionary<string, List<ItemType>>{
			{"任何", new List<ItemType>()},
			{"主武器", new List<ItemType>{ItemType.Gun}},
			{"副武器", new List<ItemType>{ItemType.Sidearm}},
			{"陷阱", new List<ItemType>{ItemType.BossTrap}}
		};
		weaponryItemDropdown.AddOptions(filterTypes.Keys.ToList());
		for (int i = 0; i < weaponryItemDropdown.options.Count; i++) {
			// Looks up by each option's text, so every index gets the list stored under its label.
			weaponryDropdownItemTypes.Add(i, filterTypes[weaponryItemDropdown.options[i].text]);
		}
	}

	private void PopulateMiscItemDropdown() {
		var filterTypes = new Dictionary<string, List<ItemType>>{
			{"任何", new List<ItemType>()},
			{"弹药", new List<ItemType>{ItemType.CarbineAmmo, ItemType.FlameThrowerAmmo, ItemType.GrenadeLauncherAmmo, ItemType.NailGunAmmo, ItemType.PocketHandgunAmmo, ItemType.PistolAmmo, ItemType.RevolverAmmo, ItemType.RocketLauncherAmmo, ItemType.ShotgunAmmo, ItemType.SmgAmmo, ItemType.HighCaliberRifleAmmo, ItemType.MinigunAmmo}},
			{"枪械配件", new List<ItemType>{ItemType.GunAttachment, ItemType.GunSight}},
			{"头盔", new List<ItemType>{ItemType.Headgear}},
			{"头盔配件", new List<ItemType>{ItemType.Lense}},
			{"护甲", new List<ItemType>{ItemType.Armour}},
			{"护甲配件", new List<ItemType>{ItemType.ArmourAttachment}},
			{"靴子", new List<ItemType>{ItemType.Boots}},
			{"靴子配件", new List<ItemType>{ItemType.BootsAttachment}},
			{"医疗包", new List<ItemType>{ItemType.Medkit}},
			{"兴奋剂", new List<ItemType>{ItemType.Stimpack}},
			{"装置", new List<ItemType>{ItemType.Torch, ItemType.Emf, ItemType.Parabolic, ItemType.Thermal}},
			{"反制手段", new List<ItemType>{ItemType.Countermeasure}},
			{"额外装备", new List<ItemType>{ItemType.ExtraGear}}
		};
		miscItemDropdown.AddOptions(filterTypes.Keys.ToList());
		for (int i = 0; i < miscItemDropdown.options.Count; i++) {
			miscDropdownItemTypes.Add(i, filterTypes[miscItemDropdown.options[i].text]);
		}
	}

	/// <summary>
	/// A chosen filter re-shows the window with that type list and withTabOptions true. Index 0
	/// re-shows unfiltered with withTabOptions false.
	/// </summary>
	private void OnChangedWeaponryItemDropdown(int value) {
		if (IsUsingWeaponryItemFilter()) {
			Show(true, false, weaponryDropdownItemTypes[value], true);	
		} else {
			Show(true, false, null);
		}
	}
	
	private void OnChangedMiscItemDropdown(int value) {
		if (IsUsingMiscItemFilter()) {
			Show(true, false, miscDropdownItemTypes[value], true);
		} else {
			Show(true, false, null);
		}
	}
	#endregion

	#region Overrides
	/// <summary>
	/// Wires the buttons and fills both dropdowns before their change listeners are attached, so
	/// adding the options does not run the change handlers.
	/// </summary>
	private void Awake() {
		exitButton.onClick.AddListener(OnExitButtonClicked);
		weaponryTabButton.onClick.AddListener(OnWeaponryTabClicked);
		miscTabButton.onClick.AddListener(OnMiscTabClicked);
		clueTabButton.onClick.AddListener(OnCluesTabClicked);
		PopulateWeaponryItemDropdown();
		PopulateMiscItemDropdown();
		weaponryItemDropdown.onValueChanged.AddListener(OnChangedWeaponryItemDropdown);
		miscItemDropdown.onValueChanged.AddListener(OnChangedMiscItemDropdown);
	}
	#endregion
}
