/*
 * Drives the item details panel of the black-market screen. It shows one store or inventory item's
 * name, icon, price, buy or sell buttons and a generated list of stat rows. Awake maps each item
 * type to a method that builds that type's rows. Populate sets up the buttons and price, destroys
 * the previous rows and calls the mapped method, which adds rows through CreateItemStat while the
 * shared isStatBgGrey flag alternates their backgrounds. RegisterDataCallbacks should run before
 * Show, since it records the position Show offsets from and subscribes a handler that repopulates
 * the open panel whenever the player's items change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class BlackMarketItemStatsWindow : MonoBehaviour
{
	public Button buyButton;

	public Button sellButton;

	public Button sellAllButton;

	public Text cantBuyText;

	public Text nameText;

	public Text itemTypeText;

	public Text costTitleText;

	public Text costValueText;

	public Image iconImage;

	public GameObject statsPrefab;

	public Text detailsText;

	public MyAudioEventData buyAudio;

	public MyAudioEventData sellAudio;

	/// <summary>
	/// Colour for skill-requirement rows and penalty rows. CreateSkillRequirementStats and
	/// CreateSkillDebuffStatLine pick between this and the penalties colour using
	/// HasSkillRequirementToUse.
	/// </summary>
	public Color skillRequirementCantUseColor = Color.red;

	/// <summary>
	/// Besides skill rows, this colour also marks the negative bonus lines for extra damage taken
	/// and recoil on shot in CreateBonusStatLine.
	/// </summary>
	public Color skillRequirementHasPenaltiesColor = new Color(1f, 0.58f, 0.4f);

	/// <summary>
	/// Last item passed to Populate. OnPlayerItemsChanged reuses it to redraw the panel after the
	/// player's items change.
	/// </summary>
	private BlackMarketItem currentSelectedBlackMarketItem;

	/// <summary>
	/// Chooses between the sell and buy layouts. It also decides whether
	/// InventoryItemLocationWasChanged hides the panel.
	/// </summary>
	private bool currentIsPlayerItem;

	/// <summary>
	/// Background alternation flag shared by all row builders. Each Show* method sets it to true
	/// before its first row, so the first row of every list gets the grey background.
	/// </summary>
	private bool isStatBgGrey;

	/// <summary>
	/// Every row instantiated by CreateItemStat, kept so that Populate and PopulateForArtifactShop
	/// can destroy the old rows before building new ones.
	/// </summary>
	private List<GameObject> statsGos = new List<GameObject>();

	/// <summary>
	/// Local position captured in RegisterDataCallbacks. Until then it is Vector3.zero, so Show
	/// would place the panel relative to the origin.
	/// </summary>
	private Vector3 startPosition;

	/// <summary>
	/// Uid of the item whose sale is in progress. SellItem sets it before calling SoldItem and
	/// resets it to null when SoldItem returns false. Other code reads and clears it through the
	/// two accessors below.
	/// </summary>
	private string lastSoldItemDataUid;

	/// <summary>
	/// Filled in Awake. Item types with no entry, such as FakeItem, get no stat rows at all.
	/// </summary>
	private Dictionary<ItemType, Action<ItemStats>> statsPerItemType = new Dictionary<ItemType, Action<ItemStats>>();

	/// <summary>
	/// Each call adds one more subscription to the static event, so the handler runs once per call
	/// made.
	/// </summary>
	public void RegisterDataCallbacks()
	{
		PlayerData.onPlayerItemsChanged += OnPlayerItemsChanged;
		startPosition = base.transform.localPosition;
	}

	public string GetLastSoldItemDataUid()
	{
		return lastSoldItemDataUid;
	}

	public void ClearLastSoldItemDataUid()
	{
		lastSoldItemDataUid = null;
	}

	/// <summary>
	/// Only a panel showing an inventory item is hidden. A store item's panel stays open.
	/// </summary>
	public void InventoryItemLocationWasChanged()
	{
		if (currentIsPlayerItem)
		{
			Show(false);
		}
	}

	/// <summary>
	/// Position is set even when hiding. Inventory items shift the panel right of the stored start,
	/// e.g. a start of (10,0,0) becomes (178.22,0,0), and store items use the start itself.
	/// </summary>
	public void Show(bool state, bool isPlayerItem = false)
	{
		base.gameObject.SetActive(state);
		if (isPlayerItem)
		{
			base.transform.localPosition = startPosition + Vector3.right * 168.22f;
		}
		else
		{
			base.transform.localPosition = startPosition;
		}
	}

	/// <summary>
	/// Rebuilds the whole panel for one item. Later steps deliberately overwrite the visibility set
	/// by earlier ones, so the final state of buyButton and cantBuyText comes from the last
	/// matching check, not the first.
	/// </summary>
	public void Populate(BlackMarketItem blackMarketItem, bool isPlayerItem)
	{
		currentSelectedBlackMarketItem = blackMarketItem;
		StoreItemData storeItemData = blackMarketItem.storeItemData;
		currentIsPlayerItem = isPlayerItem;
		// An item locked behind a fake item the player doesn't own hides the can't-buy text, the
		// price and the buy button.
		bool hasRequiredLevel = Singleton<GameDataController>.instance.gameData.playerData.level >= storeItemData.requiredLevel;
		// The comparison is >=, so gold exactly equal to the cost (e.g. 500 against 500) is
		// enough.
		bool hasEnoughGold = Singleton<GameDataController>.instance.gameData.playerData.gold >= storeItemData.cost;
		bool isLockedByFakeItem = storeItemData.lockedByFakeItem != null && !Singleton<GameDataController>.instance.HasFakeItem(storeItemData.lockedByFakeItem.fakeItemType);
		// canBuy ignores the fake-item lock. That lock is applied separately further down.
		bool canBuy = hasEnoughGold && hasRequiredLevel;
		cantBuyText.gameObject.SetActive(false);
		cantBuyText.gameObject.SetActive(!canBuy && !isLockedByFakeItem);
		// When both checks fail, the level message wins, because the gold message sits in the else
		// branch.
		if (!hasRequiredLevel)
		{
			cantBuyText.text = $"需要{storeItemData.requiredLevel}等级";
		}
		else if (!hasEnoughGold)
		{
			cantBuyText.text = "现金不足";
		}
		sellButton.gameObject.SetActive(isPlayerItem);
		// Sell-all appears only for stacks of two or more, e.g. quantity 1 shows just the sell
		// button.
		sellAllButton.gameObject.SetActive(isPlayerItem && storeItemData.quantity > 1);
		buyButton.gameObject.SetActive(!isPlayerItem);
		if (isPlayerItem)
		{
			// Bullet stacks can only be sold whole. The single-sell button is hidden and sell-all
			// is forced on even at quantity 1.
			if (blackMarketItem.storeItemData.itemStats.IsBulletItemType())
			{
				sellButton.gameObject.SetActive(false);
				sellAllButton.gameObject.SetActive(true);
			}
			// Populate runs again for every new selection and on every item change. Clearing the
			// listeners keeps only one handler, bound to the current item, on each button.
			sellButton.onClick.RemoveAllListeners();
			sellButton.onClick.AddListener(delegate
			{
				OnSellClicked(blackMarketItem);
			});
			sellAllButton.onClick.RemoveAllListeners();
			sellAllButton.onClick.AddListener(delegate
			{
				OnSellAllClicked(blackMarketItem);
			});
		}
		else
		{
			// Overrides the earlier !isPlayerItem visibility, so a store item the player can't
			// afford or lacks the level for has no buy button.
			buyButton.gameObject.SetActive(canBuy);
			buyButton.onClick.RemoveAllListeners();
			buyButton.onClick.AddListener(delegate
			{
				OnBuyClicked(blackMarketItem, storeItemData);
			});
		}
		if (!isPlayerItem)
		{
			// An owned fake item, or an owned medkit or stimpack, replaces any gold or level
			// message with the purchased text and hides the buy button.
			if (storeItemData.itemStats.itemType == ItemType.FakeItem && Singleton<GameDataController>.instance.HasFakeItem(((FakeItemStats)storeItemData.itemStats).fakeItemType))
			{
				buyButton.gameObject.SetActive(false);
				cantBuyText.gameObject.SetActive(true);
				cantBuyText.text = "已购买";
			}
			else if ((storeItemData.itemStats.itemType == ItemType.Medkit || storeItemData.itemStats.itemType == ItemType.Stimpack) && Singleton<GameDataController>.instance.HasItem(storeItemData.itemStats))
			{
				buyButton.gameObject.SetActive(false);
				cantBuyText.gameObject.SetActive(true);
				cantBuyText.text = "已购买";
			}
		}
		nameText.text = storeItemData.itemStats.myName;
		itemTypeText.text = storeItemData.itemStats.itemType.ToPrettyString();
		detailsText.text = storeItemData.itemStats.description;
		if (isPlayerItem)
		{
			if (storeItemData.itemStats.IsBulletItemType())
			{
				costTitleText.text = "出售所有价格：";
				// The whole stack is priced at once and then floored. For example, a per-unit
				// price of 2.5 times quantity 3 gives 7.5, shown as $7.
				costValueText.text = $"${Mathf.FloorToInt(BlackMarketStoreItemConfigs.so.GetSellPriceOfItem(blackMarketItem.storeItemData.itemStats) * blackMarketItem.storeItemData.quantity)}";
			}
			else
			{
				costTitleText.text = "出售价格：";
				// A single unit's sell price, floored, e.g. 12.9 shows as $12.
				costValueText.text = $"${Mathf.FloorToInt(BlackMarketStoreItemConfigs.so.GetSellPriceOfItem(storeItemData.itemStats))}";
			}
		}
		else
		{
			costTitleText.text = "成本：";
			costValueText.text = $"${storeItemData.cost}";
		}
		// Runs after the texts are filled, so a locked item still has them set but hidden.
		costTitleText.gameObject.SetActive(!isLockedByFakeItem);
		costValueText.gameObject.SetActive(!isLockedByFakeItem);
		if (isLockedByFakeItem)
		{
			buyButton.gameObject.SetActive(false);
		}
		iconImage.sprite = storeItemData.itemStats.icon;
		iconImage.preserveAspect = true;
		// Called after the sprite is assigned, so the image takes the new sprite's native size.
		iconImage.SetNativeSize();
		// Old rows are destroyed before the mapped builder adds new ones. Without this, rows from
		// the previous item would pile up under the new ones.
		statsGos.ForEach(x => Destroy(x));
		statsGos.Clear();
		if (statsPerItemType.ContainsKey(storeItemData.itemStats.itemType))
		{
			statsPerItemType[storeItemData.itemStats.itemType](storeItemData.itemStats);
		}
	}

	/// <summary>
	/// Rebuilds only the stat rows. Buttons, texts, icon and the stored selection are left as they
	/// were.
	/// </summary>
	public void PopulateForArtifactShop(ItemStats itemStats)
	{
		statsGos.ForEach(x => Destroy(x));
		statsGos.Clear();
		if (statsPerItemType.ContainsKey(itemStats.itemType))
		{
			statsPerItemType[itemStats.itemType](itemStats);
		}
	}

	/// <summary>
	/// The sound plays on click, before any confirmation. A CantUse item is bought only if the
	/// popup's action is chosen, while any other item is bought at once.
	/// </summary>
	private void OnBuyClicked(BlackMarketItem blackMarketItem, StoreItemData storeItemData)
	{
		if (buyAudio)
		{
			MyEventController.PlayAudioEvent(buyAudio);
		}
		if (blackMarketItem.itemRequirementState == BlackMarketItemRequirementState.CantUse)
		{
			List<PopupWindowAction> actionButtonTitlesAndActions = new List<PopupWindowAction>
			{
				new PopupWindowAction("购买")
				{
					action = delegate
					{
						Singleton<GameDataController>.instance.BoughtItem(storeItemData);
					}
				}
			};
			Singleton<MainMenuController>.instance.popupController.Show("Are you sure?", "你缺少所需的技能，确定想要购买？", actionButtonTitlesAndActions);
		}
		else
		{
			Singleton<GameDataController>.instance.BoughtItem(storeItemData);
		}
	}

	/// <summary>
	/// Selling is blocked until the tutorials and the listed quest are both complete. After that,
	/// the confirm-sell setting decides between a popup showing the floored single-unit price and
	/// an immediate sale.
	/// </summary>
	private void OnSellClicked(BlackMarketItem blackMarketItem)
	{
		if (sellAudio)
		{
			MyEventController.PlayAudioEvent(sellAudio);
		}
		if (Singleton<GameDataController>.instance.HasCompletedTutorials() && Singleton<GameDataController>.instance.HasCompletedQuest(QuestConfigs.so.tutorial3bQuest))
		{
			if (Singleton<LocalSettings>.instance.localSettingsData.confirmSellOn)
			{
				List<PopupWindowAction> actionButtonTitlesAndActions = new List<PopupWindowAction>
				{
					new PopupWindowAction("出售")
					{
						action = delegate
						{
							SellItem(blackMarketItem, false);
						}
					}
				};
				Singleton<MainMenuController>.instance.popupController.Show("Are you sure?", string.Format("确定以${1}价格出售{0}？", blackMarketItem.storeItemData.itemStats.myName, Mathf.FloorToInt(BlackMarketStoreItemConfigs.so.GetSellPriceOfItem(blackMarketItem.storeItemData.itemStats))), actionButtonTitlesAndActions);
			}
			else
			{
				SellItem(blackMarketItem, false);
			}
		}
		else
		{
			List<PopupWindowAction> actionButtonTitlesAndActions = new List<PopupWindowAction>
			{
				new PopupWindowAction("好")
			};
			Singleton<MainMenuController>.instance.popupController.Show("无法出售", "在你完成教程前无法出售道具", actionButtonTitlesAndActions, true);
		}
	}

	/// <summary>
	/// Shared by single and sell-all sales. The uid is set before SoldItem, so it is readable while
	/// that call runs.
	/// </summary>
	private void SellItem(BlackMarketItem blackMarketItem, bool sellAll = false)
	{
		if (sellAudio)
		{
			MyEventController.PlayAudioEvent(sellAudio);
		}
		lastSoldItemDataUid = blackMarketItem.storeItemData.itemDataUid;
		// A false result from SoldItem first tries to select the last item in the player tab. The
		// panel is hidden only if that also returns false, and the uid is cleared either way.
		if (!Singleton<GameDataController>.instance.SoldItem(blackMarketItem.storeItemData, sellAll))
		{
			if (!Singleton<BlackMarketController>.instance.ForceSelectLastItemInPlayerItemsTab())
			{
				Show(false);
			}
			lastSoldItemDataUid = null;
		}
	}

	/// <summary>
	/// Same gates as OnSellClicked, but it passes true to SellItem. Its popup shows the floored
	/// price of the whole stack, unit price times quantity.
	/// </summary>
	private void OnSellAllClicked(BlackMarketItem blackMarketItem)
	{
		if (sellAudio)
		{
			MyEventController.PlayAudioEvent(sellAudio);
		}
		if (Singleton<GameDataController>.instance.HasCompletedTutorials() && Singleton<GameDataController>.instance.HasCompletedQuest(QuestConfigs.so.tutorial3bQuest))
		{
			if (Singleton<LocalSettings>.instance.localSettingsData.confirmSellOn)
			{
				List<PopupWindowAction> actionButtonTitlesAndActions = new List<PopupWindowAction>
				{
					new PopupWindowAction("出售所有")
					{
						action = delegate
						{
							SellItem(blackMarketItem, true);
						}
					}
				};
				Singleton<MainMenuController>.instance.popupController.Show("Are you sure?", $"确定想要以${Mathf.FloorToInt(BlackMarketStoreItemConfigs.so.GetSellPriceOfItem(blackMarketItem.storeItemData.itemStats) * blackMarketItem.storeItemData.quantity)}的价格出售所有{blackMarketItem.storeItemData.itemStats.myName}？", actionButtonTitlesAndActions);
			}
			else
			{
				SellItem(blackMarketItem, true);
			}
		}
		else
		{
			List<PopupWindowAction> actionButtonTitlesAndActions = new List<PopupWindowAction>
			{
				new PopupWindowAction("好")
			};
			Singleton<MainMenuController>.instance.popupController.Show("无法出售", "在你完成教程前无法出售道具", actionButtonTitlesAndActions, true);
		}
	}

	/// <summary>
	/// Adds one row cloned from the prefab under the prefab's own parent, so the prefab acts as a
	/// template. Colour default(Color), which is transparent black, stands for white, so that
	/// colour can't be requested.
	/// </summary>
	private void CreateItemStat(string title, string value = "", Color color = default(Color))
	{
		GameObject statGo = Instantiate(statsPrefab, statsPrefab.transform.parent);
		statGo.SetActive(true);
		statsGos.Add(statGo);
		Color textColor = (!color.Equals(default(Color))) ? color : Color.white;
		// A row with both texts empty is a spacer: it has no background and restarts the
		// alternation.
		bool isSpacer = title.Length == 0 && value.Length == 0;
		statGo.transform.FindChild("Bg").gameObject.SetActive(isStatBgGrey && !isSpacer);
		Text nameLabel = statGo.transform.FindChild("Name").GetComponent<Text>();
		nameLabel.text = title;
		nameLabel.color = textColor;
		// Any row without a value, including name-only notes, widens its name field by 150 so long
		// text can run into the value column.
		if (value.Length == 0)
		{
			statGo.transform.FindChild("Name").GetComponent<RectTransform>().sizeDelta += new Vector2(150f, 0f);
		}
		Text valueLabel = statGo.transform.FindChild("Value").GetComponent<Text>();
		valueLabel.text = value;
		valueLabel.color = textColor;
		// Starting from true, rows alternate grey, plain, grey. A spacer resets the flag to true,
		// so the next row is grey again.
		if (isSpacer)
		{
			isStatBgGrey = true;
		}
		else
		{
			isStatBgGrey = !isStatBgGrey;
		}
	}

	/// <summary>
	/// Row order is gun stats, then buffs and debuffs, then skill requirements.
	/// </summary>
	private void ShowGunStats(ItemStats itemStats)
	{
		isStatBgGrey = true;
		CreateGunStats((GunStats)itemStats);
		CreateBuffItemStats(itemStats);
		CreateSkillRequirementStats(itemStats);
	}

	private void ShowGunAttachmentStats(ItemStats itemStats)
	{
		isStatBgGrey = true;
		GunAttachmentStats gunAttachmentStats = (GunAttachmentStats)itemStats;
		// Only the first WeaponryAttachment buff's gun stats are listed. That same buff later adds
		// an attachment-name row in CreateBuffItemStats.
		if (gunAttachmentStats.buffs.Exists((BonusStat buff) => buff.bonusStatType == BonusStatType.WeaponryAttachment))
		{
			BonusStat bonusStat = gunAttachmentStats.buffs.First((BonusStat buff) => buff.bonusStatType == BonusStatType.WeaponryAttachment);
			CreateGunStats(bonusStat.gunStats);
		}
		CreateBuffItemStats(itemStats);
		CreateSkillRequirementStats(itemStats);
	}

	private void ShowBulletStats(ItemStats itemStats)
	{
		isStatBgGrey = true;
		BulletStats bulletStats = (BulletStats)itemStats;
		// Shows the bullet type's full name and the quantity the store sells, e.g. "name x 30".
		CreateItemStat("子弹类型", $"{Singleton<GameSettings>.instance.GetBulletTypeFullName(bulletStats)} x {BlackMarketStoreItemConfigs.so.GetBulletsStoreQuantity(bulletStats)}");
		CreateBuffItemStats(itemStats);
		CreateSkillRequirementStats(itemStats);
	}

	private void ShowEmfStats(ItemStats itemStats)
	{
		isStatBgGrey = true;
		EmfStats emfStats = (EmfStats)itemStats;
		// Reliability is printed with a percent sign appended. Range is printed as stored.
		CreateItemStat("范围", emfStats.range.ToString());
		CreateItemStat("可靠性", emfStats.reliability.ToString() + "%");
		CreateBuffItemStats(itemStats);
		CreateSkillRequirementStats(itemStats);
	}

	private void ShowParabolicMicStats(ItemStats itemStats)
	{
		isStatBgGrey = true;
		ParabolicStats parabolicStats = (ParabolicStats)itemStats;
		CreateItemStat("范围", parabolicStats.range.ToString());
		CreateItemStat("可靠性", parabolicStats.reliability.ToString() + "%");
		CreateBuffItemStats(itemStats);
		CreateSkillRequirementStats(itemStats);
	}

	private void ShowThermalScannerStats(ItemStats itemStats)
	{
		isStatBgGrey = true;
		ThermalStats thermalStats = (ThermalStats)itemStats;
		CreateItemStat("范围", thermalStats.range.ToString());
		CreateItemStat("可靠性", thermalStats.reliability.ToString() + "%");
		CreateBuffItemStats(itemStats);
		CreateSkillRequirementStats(itemStats);
	}

	private void ShowTorchStats(ItemStats itemStats)
	{
		isStatBgGrey = true;
		TorchStats torchStats = (TorchStats)itemStats;
		CreateItemStat("手电范围", torchStats.flashlightRange.ToString());
		CreateItemStat("黑光灯范围", torchStats.range.ToString());
		CreateItemStat("黑光灯可靠性", torchStats.reliability.ToString() + "%");
		CreateBuffItemStats(itemStats);
		CreateSkillRequirementStats(itemStats);
	}

	private void ShowTrapStats(ItemStats itemStats)
	{
		isStatBgGrey = true;
		TrapStats trapStats = (TrapStats)itemStats;
		// Only these three trap types get a damage-kind note. Other traps start directly with
		// damage.
		if (trapStats.trapType == TrapType.EmpTrap)
		{
			CreateItemStat("（电磁伤害）", string.Empty);
		}
		else if (trapStats.trapType == TrapType.SpectralProjector)
		{
			CreateItemStat("（紫外线伤害）", string.Empty);
		}
		else if (trapStats.trapType == TrapType.GasCanister)
		{
			CreateItemStat("（爆炸伤害）", string.Empty);
		}
		CreateItemStat("伤害", $"{trapStats.damage}");
		CreateItemStat("持续时间", trapStats.duration.ToString());
		// Trigger type is printed with the enum's ToString, as its member name.
		CreateItemStat("触发类型", trapStats.trapTriggerType.ToString());
		CreateBuffItemStats(itemStats);
		CreateSkillRequirementStats(itemStats);
	}

	private void ShowExtraGearStats(ItemStats itemStats)
	{
		// An exact type check, so a subclass of TrapStats falls to the cast below. Extra gear that
		// is neither grenade nor bait gets no rows.
		if (itemStats.GetType() == typeof(TrapStats))
		{
			ShowTrapStats(itemStats);
		}
		else
		{
			ExtraGearStats extraGearStats = (ExtraGearStats)itemStats;
			if (extraGearStats.extraGearType == ExtraGearType.Grenade)
			{
				ShowGrenadeStats(extraGearStats);
			}
			else if (extraGearStats.extraGearType == ExtraGearType.Bait)
			{
				ShowBaitStats(extraGearStats);
			}
		}
	}

	private void ShowGrenadeStats(ExtraGearStats extraGearStats)
	{
		isStatBgGrey = true;
		CreateItemStat("伤害", $"{extraGearStats.grenadeDamage}");
		CreateItemStat("爆发威力", extraGearStats.grenadeDamageRadius.ToString());
		CreateItemStat("起爆延迟", extraGearStats.grenadeExplosionDelay.ToString());
		CreateBuffItemStats(extraGearStats);
		CreateSkillRequirementStats(extraGearStats);
	}

	private void ShowBaitStats(ExtraGearStats extraGearStats)
	{
		isStatBgGrey = true;
		CreateItemStat("（每次只对一名敌人起作用）", string.Empty);
		CreateItemStat("吸引时间", extraGearStats.baitAliveDuration.ToString());
		CreateItemStat("吸引力", extraGearStats.baitAttractionRadius.ToString());
		CreateItemStat("进食持续时间", extraGearStats.baitDisableDuration.ToString());
		CreateBuffItemStats(extraGearStats);
		CreateSkillRequirementStats(extraGearStats);
	}

	private void ShowMedkitStats(ItemStats itemStats)
	{
		isStatBgGrey = true;
		MedkitStats medkitStats = (MedkitStats)itemStats;
		CreateItemStat("（可重复使用道具）", string.Empty);
		// Stimpacks list their use count plus type-specific rows. A stimpack type other than the
		// two cases shows only the use count.
		if (medkitStats.medkitType == MedkitType.Stimpack)
		{
			CreateItemStat("使用次数", medkitStats.stimpackNumberUses.ToString());
			switch (medkitStats.stimpackType)
			{
			case StimpackType.WakeMeUp:
				CreateItemStat("治疗%", medkitStats.stimpackHealPercentage.ToString());
				CreateItemStat("最大生命值降低", medkitStats.stimpackMaxHealthPercentageReduction.ToString());
				break;
			case StimpackType.VampiricSyringe:
				CreateItemStat("持续时间", medkitStats.vampiricDuration.ToString());
				// The vampiric life cost is read from the same stimpackHealPercentage field that
				// the WakeMeUp case shows as healing.
				CreateItemStat("生命值消耗", medkitStats.stimpackHealPercentage.ToString());
				CreateItemStat("伤害加成", medkitStats.vampiricDamageBonus.ToString() + "%");
				CreateItemStat("来袭伤害减免", "100%");
				break;
			}
		}
		else
		{
			CreateItemStat("治疗速度", $"{medkitStats.percentageHealPerSecond}生命值/秒");
			CreateItemStat("已治疗最大生命值", medkitStats.totalPercentage.ToString());
		}
		CreateBuffItemStats(itemStats);
		CreateSkillRequirementStats(itemStats);
	}

	private void CreateGunStats(GunStats gunStats)
	{
		CreateItemStat("枪械类型", gunStats.gunType.ToPrettyString());
		CreateItemStat("范围", gunStats.gunRange.ToDescription());
		// Damage is scaled by the player gun multiplier. Shotgun, combat shotgun and high-caliber
		// rifle show unformatted per-pellet damage; others use two decimals, e.g. 12 × 1.5 = 18
		// shows "18.00".
		CreateItemStat("伤害", (gunStats.gunType == GunType.Shotgun || gunStats.gunType == GunType.CombatShotgun || gunStats.gunType == GunType.HighCaliberRifle) ? $"{gunStats.damage * Singleton<GameSettings>.instance.PlayerGunDamageMultiplier}每一丸" : $"{gunStats.damage * Singleton<GameSettings>.instance.PlayerGunDamageMultiplier:0.00}");
		// Shows the reciprocal of fireRate with two digits, e.g. 0.1 gives "10" and 0.25 gives
		// "04".
		CreateItemStat("射速", $"{1f / gunStats.fireRate:00}/秒");
		CreateItemStat("填装", $"{gunStats.reloadRate}秒");
		CreateItemStat("弹药类型", gunStats.gunAmmoItemType.ToPrettyBulletAmmoTypeName());
		CreateItemStat("弹夹大小", gunStats.clipSize.ToString());
		CreateItemStat("容量", gunStats.maxAmmo.ToString());
	}

	private void ShowGenericStats(ItemStats itemStats)
	{
		isStatBgGrey = true;
		// The note about wearing the talisman at maximum health appears only for the configured
		// talisman item.
		if (itemStats.IsEqualTo(ItemConfigs.so.magicalTalismanItem))
		{
			CreateItemStat("（需要处于最大生命值时才能佩戴护符）", string.Empty);
		}
		CreateBuffItemStats(itemStats);
		CreateSkillRequirementStats(itemStats);
	}

	/// <summary>
	/// Picks the row format from the bonus type. The sign pattern adds "+" only for values above
	/// zero, so 5 prints "+5%", while 0 and -5 print "0%" and "-5%". The isPenalty suffix is used
	/// only by the last two branches.
	/// </summary>
	private void CreateBonusStatLine(BonusStat bonusStat, bool isPenalty = false, ItemStats itemStats = null)
	{
		if (bonusStat.bonusStatType == BonusStatType.WeaponryAttachment)
		{
			CreateItemStat("配件：" + bonusStat.gunStats.myName, string.Empty);
		}
		else if (bonusStat.bonusStatType == BonusStatType.KelpieIceProtection)
		{
			float damageReductionPercentage = bonusStat.damageReductionPercentage;
			// Each Kelpie row appears only when its value is positive. A zero value adds no row.
			if (damageReductionPercentage > 0f)
			{
				CreateItemStat("冰冻伤害抗性", $"{((!(damageReductionPercentage > 0f)) ? string.Empty : "+")}{damageReductionPercentage}");
			}
			float slowReductionPercentage = bonusStat.slowReductionPercentage;
			if (slowReductionPercentage > 0f)
			{
				CreateItemStat("油类物质减速抗性", $"{((!(slowReductionPercentage > 0f)) ? string.Empty : "+")}{slowReductionPercentage}");
			}
		}
		else if (bonusStat.bonusStatType == BonusStatType.SonicResistance)
		{
			CreateItemStat("音波伤害抗性", $"{((!(bonusStat.damageReductionPercentage > 0f)) ? string.Empty : "+")}{bonusStat.damageReductionPercentage}");
			CreateItemStat("音波震荡抗性", $"{((!(bonusStat.slowReductionPercentage > 0f)) ? string.Empty : "+")}{bonusStat.slowReductionPercentage}");
		}
		else if (bonusStat.bonusStatType == BonusStatType.Resistance)
		{
			CreateItemStat("抗性", $"{((!(bonusStat.value > 0f)) ? string.Empty : "+")}{bonusStat.value}%");
		}
		else if (bonusStat.bonusStatType == BonusStatType.GasResistance)
		{
			CreateItemStat("毒气抗性", $"{((!(bonusStat.value > 0f)) ? string.Empty : "+")}{bonusStat.value}");
		}
		else if (bonusStat.bonusStatType == BonusStatType.NightVision)
		{
			CreateItemStat("视野增强", $"{((!(bonusStat.value > 0f)) ? string.Empty : "+")}{bonusStat.value}");
		}
		else if (bonusStat.bonusStatType == BonusStatType.CriticalHit)
		{
			CreateItemStat("暴击率", $"{((!(bonusStat.value > 0f)) ? string.Empty : "+")}{bonusStat.value}%");
		}
		else if (bonusStat.bonusStatType == BonusStatType.SuccessfulDodgeCounterAttack)
		{
			CreateItemStat($"闪躲反击造成{bonusStat.value}伤害", string.Empty);
		}
		else if (bonusStat.bonusStatType == BonusStatType.SuccessfulDodgeHeal)
		{
			CreateItemStat($"闪躲时恢复{bonusStat.value}生命值", string.Empty);
		}
		else if (bonusStat.bonusStatType == BonusStatType.RegenerateLifeOverTime)
		{
			CreateItemStat("生命值再生", $"{((!(bonusStat.value > 0f)) ? string.Empty : "+")}{bonusStat.value}/秒");
		}
		else if (bonusStat.bonusStatType == BonusStatType.Accuracy || bonusStat.bonusStatType == BonusStatType.ReloadRate || bonusStat.bonusStatType == BonusStatType.BonusDamage || bonusStat.bonusStatType == BonusStatType.SpecificMinionBonusDamage)
		{
			// These four types are always shown as percentages, whatever isPercentageBased says.
			CreateItemStat(bonusStat.bonusStatType.ToPrettyString().ToUpper(), $"{((!(bonusStat.value > 0f)) ? string.Empty : "+")}{bonusStat.value}%");
		}
		else if (bonusStat.bonusStatType == BonusStatType.TakeExtraDamage)
		{
			CreateItemStat($"承受{bonusStat.value}%额外伤害", string.Empty, skillRequirementHasPenaltiesColor);
		}
		else if (bonusStat.bonusStatType == BonusStatType.FeedbackOnShot)
		{
			if (bonusStat.feedbackType == MeleeAttackPlayerFeedbackType.Throw)
			{
				CreateItemStat("射击时造成巨大后坐力", string.Empty, skillRequirementHasPenaltiesColor);
			}
			else
			{
				CreateItemStat("射击时造成后坐力", string.Empty, skillRequirementHasPenaltiesColor);
			}
		}
		else if (bonusStat.isPercentageBased)
		{
			CreateItemStat(bonusStat.bonusStatType.ToPrettyString().ToUpper() + ((!isPenalty) ? string.Empty : "惩罚"), $"{((!(bonusStat.value > 0f)) ? string.Empty : "+")}{bonusStat.value}%");
		}
		else
		{
			CreateItemStat(bonusStat.bonusStatType.ToPrettyString().ToUpper() + ((!isPenalty) ? string.Empty : "惩罚"), $"{((!(bonusStat.value > 0f)) ? string.Empty : "+")}{bonusStat.value}");
		}
	}

	private void CreateSkillDebuffStatLine(ItemStats itemStats, BonusStat bonusStat)
	{
		// The row colour depends on HasSkillRequirementToUse.
		Color color = (!itemStats.HasSkillRequirementToUse()) ? skillRequirementHasPenaltiesColor : skillRequirementCantUseColor;
		if (bonusStat.bonusStatType == BonusStatType.ReloadRatePenalty)
		{
			// Requires itemStats to be a GunStats whenever this bonus type appears. The row shows
			// the extra time, e.g. value 3.5 with reloadRate 2 gives +1.5sec.
			float extraReloadTime = bonusStat.value - ((GunStats)itemStats).reloadRate;
			CreateItemStat($"↳ {bonusStat.bonusStatType.ToPrettyString()}: +{extraReloadTime}sec", string.Empty, color);
		}
		else if (bonusStat.bonusStatType == BonusStatType.DisableDodge)
		{
			CreateItemStat("↳ CAN'T DODGE PENALTY", string.Empty, color);
		}
		else if (bonusStat.bonusStatType == BonusStatType.DisableSprint)
		{
			CreateItemStat("↳ CAN'T SPRINT PENALTY", string.Empty, color);
		}
		else if (bonusStat.bonusStatType == BonusStatType.MedkitHealSpeed)
		{
			CreateItemStat($"↳ HEAL SPEED PENALTY: {bonusStat.value}%", string.Empty, color);
		}
		else if (bonusStat.isPercentageBased)
		{
			CreateItemStat("↳ " + bonusStat.bonusStatType.ToPrettyString().ToUpper() + "惩罚", bonusStat.value + "%", color);
		}
		else
		{
			CreateItemStat("↳ " + bonusStat.bonusStatType.ToPrettyString().ToUpper() + "惩罚", bonusStat.value.ToString(), color);
		}
	}

	/// <summary>
	/// Buffs are listed before debuffs, both without the penalty flag.
	/// </summary>
	private void CreateBuffItemStats(ItemStats itemStats)
	{
		foreach (BonusStat buff in itemStats.buffs)
		{
			CreateBonusStatLine(buff);
		}
		foreach (BonusStat debuff in itemStats.debuffs)
		{
			CreateBonusStatLine(debuff);
		}
	}

	private void CreateSkillRequirementStats(ItemStats itemStats)
	{
		// Nothing is added when there is no requirement or the skill is already unlocked.
		if (!itemStats.HasSkillRequirement() || Singleton<GameDataController>.instance.IsSkillUnlocked(itemStats.requiredSkill))
		{
			return;
		}
		// Spacer row separating the requirement block, which also restarts the background
		// alternation.
		CreateItemStat(string.Empty, string.Empty);
		// The two attachment-2 skills stand in for each other. Since the required one is locked
		// here, unlocking the other suppresses the requirement row entirely.
		if (itemStats.requiredSkill == SkillUpgradeConfigs.so.rifleAttachment2Skill || itemStats.requiredSkill == SkillUpgradeConfigs.so.machineGunAttachment2Skill)
		{
			if (!Singleton<GameDataController>.instance.IsSkillUnlocked(SkillUpgradeConfigs.so.rifleAttachment2Skill) && !Singleton<GameDataController>.instance.IsSkillUnlocked(SkillUpgradeConfigs.so.machineGunAttachment2Skill))
			{
				CreateItemStat("技能需求：" + SkillUpgradeConfigs.so.rifleAttachment2Skill.name + "或" + SkillUpgradeConfigs.so.machineGunAttachment2Skill.name, string.Empty, (!itemStats.HasSkillRequirementToUse()) ? skillRequirementHasPenaltiesColor : skillRequirementCantUseColor);
			}
		}
		else
		{
			CreateItemStat("技能需求：" + itemStats.requiredSkill.name, string.Empty, (!itemStats.HasSkillRequirementToUse()) ? skillRequirementHasPenaltiesColor : skillRequirementCantUseColor);
		}
		// Items that can still be used without the skill list their penalties. Items that can't
		// get a single "unable to use" row, suppressed by the same either-skill rule.
		if (!itemStats.HasSkillRequirementToUse())
		{
			foreach (BonusStat requiredSkillDebuff in itemStats.requiredSkillDebuffs)
			{
				CreateSkillDebuffStatLine(itemStats, requiredSkillDebuff);
			}
		}
		else if (itemStats.requiredSkill == SkillUpgradeConfigs.so.rifleAttachment2Skill || itemStats.requiredSkill == SkillUpgradeConfigs.so.machineGunAttachment2Skill)
		{
			if (!Singleton<GameDataController>.instance.IsSkillUnlocked(SkillUpgradeConfigs.so.rifleAttachment2Skill) && !Singleton<GameDataController>.instance.IsSkillUnlocked(SkillUpgradeConfigs.so.machineGunAttachment2Skill))
			{
				CreateItemStat("↳ unable to use without skill", string.Empty, (!itemStats.HasSkillRequirementToUse()) ? skillRequirementHasPenaltiesColor : skillRequirementCantUseColor);
			}
		}
		else
		{
			CreateItemStat("↳ unable to use without skill", string.Empty, (!itemStats.HasSkillRequirementToUse()) ? skillRequirementHasPenaltiesColor : skillRequirementCantUseColor);
		}
	}

	/// <summary>
	/// Dictionary.Add throws on a duplicate key, so each type may be registered only once. Awake
	/// runs when the object is first activated, and until then the map is empty and Populate adds
	/// no rows.
	/// </summary>
	private void Awake()
	{
		statsPerItemType.Add(ItemType.Gun, ShowGunStats);
		statsPerItemType.Add(ItemType.Sidearm, ShowGunStats);
		statsPerItemType.Add(ItemType.GunAttachment, ShowGunAttachmentStats);
		statsPerItemType.Add(ItemType.GunSight, ShowGenericStats);
		statsPerItemType.Add(ItemType.Headgear, ShowGenericStats);
		statsPerItemType.Add(ItemType.Armour, ShowGenericStats);
		statsPerItemType.Add(ItemType.Boots, ShowGenericStats);
		statsPerItemType.Add(ItemType.Lense, ShowGenericStats);
		statsPerItemType.Add(ItemType.ArmourAttachment, ShowGenericStats);
		statsPerItemType.Add(ItemType.BootsAttachment, ShowGenericStats);
		statsPerItemType.Add(ItemType.BossTrap, ShowTrapStats);
		statsPerItemType.Add(ItemType.Countermeasure, ShowTrapStats);
		statsPerItemType.Add(ItemType.ExtraGear, ShowExtraGearStats);
		statsPerItemType.Add(ItemType.Medkit, ShowMedkitStats);
		statsPerItemType.Add(ItemType.Stimpack, ShowMedkitStats);
		statsPerItemType.Add(ItemType.Torch, ShowTorchStats);
		statsPerItemType.Add(ItemType.Emf, ShowEmfStats);
		statsPerItemType.Add(ItemType.Parabolic, ShowParabolicMicStats);
		statsPerItemType.Add(ItemType.Thermal, ShowThermalScannerStats);
		statsPerItemType.Add(ItemType.UtilityItem, ShowGenericStats);
		statsPerItemType.Add(ItemType.NailGunAmmo, ShowBulletStats);
		statsPerItemType.Add(ItemType.PocketHandgunAmmo, ShowBulletStats);
		statsPerItemType.Add(ItemType.PistolAmmo, ShowBulletStats);
		statsPerItemType.Add(ItemType.RevolverAmmo, ShowBulletStats);
		statsPerItemType.Add(ItemType.SmgAmmo, ShowBulletStats);
		statsPerItemType.Add(ItemType.CarbineAmmo, ShowBulletStats);
		statsPerItemType.Add(ItemType.ShotgunAmmo, ShowBulletStats);
		statsPerItemType.Add(ItemType.GrenadeLauncherAmmo, ShowBulletStats);
		statsPerItemType.Add(ItemType.RocketLauncherAmmo, ShowBulletStats);
		statsPerItemType.Add(ItemType.HighCaliberRifleAmmo, ShowBulletStats);
		statsPerItemType.Add(ItemType.MinigunAmmo, ShowBulletStats);
	}

	/// <summary>
	/// Ignores the event's arguments and redraws the stored selection, but only while the panel is
	/// active.
	/// </summary>
	private void OnPlayerItemsChanged(List<ItemData> items, bool fromBuyingItem = false, bool fromSellingItem = false)
	{
		if (base.gameObject != null && base.gameObject.activeSelf)
		{
			Populate(currentSelectedBlackMarketItem, currentIsPlayerItem);
		}
	}
}
