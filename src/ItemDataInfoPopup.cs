/*
 * Builds and positions a tooltip popup for four kinds of data: inventory items, journal clues,
 * crafting recipes and skill upgrades. Each Show overload activates the popup at a screen
 * position, hides the sibling windows it doesn't use, offsets its own window by how far across the
 * screen the position lies, and fills child text and image components found by path. For items,
 * Awake maps each ItemType to a handler that adds stat rows through CreateItemStat, which clones a
 * template row and records the clone in statsGos so the next item Show can destroy it. Optional
 * rows for buffs, skill requirements, boss weakness exploits and a key-prompt helper are added by
 * shared helper methods.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ItemDataInfoPopup : MonoBehaviour
{
    public GameObject aboveGo;

    public GameObject belowGo;

    public GameObject cluePopupGo;

    public GameObject craftingRecipeGo;

    public GameObject skillGo;

    /// <summary>
    /// Start local positions of the five windows, captured in Awake. The Show overloads restore
    /// them before adding a screen-dependent offset, so offsets from earlier calls do not pile up.
    /// </summary>
    private Vector3 aboveWindowStartLocalPosition;

    private Vector3 belowWindowStartLocalPosition;

    private Vector3 cluePopupStartLocalPosition;

    private Vector3 craftingRecipeStartLocalPosition;

    private Vector3 skillWindowStartLocalPosition;

    /// <summary>
    /// Window (above or below) picked by the item Show overload. CreateItemStat, ShowHelperKey and
    /// HideHelperKey all search inside it, so it must be set before any of them runs.
    /// </summary>
    private GameObject targetWindow;

    /// <summary>
    /// Set on each item Show; ShowHelperKey does nothing unless this is true.
    /// </summary>
    private bool isItemInPlayerInventory;

    /// <summary>
    /// Stat rows cloned by CreateItemStat for the item now shown. They are destroyed at the start
    /// of the next item Show.
    /// </summary>
    private List<GameObject> statsGos = new List<GameObject>();

    /// <summary>
    /// Filled in Awake with one handler per ItemType. An item type with no entry gets only its name
    /// and description.
    /// </summary>
    private Dictionary<ItemType, System.Action<ItemStats>> statsPerItemType = new Dictionary<ItemType, System.Action<ItemStats>>();

    /// <summary>
    /// Item tooltip: picks the above or below window, fills name and description, then runs the
    /// handler for the item type to add stat rows and maybe a key prompt.
    /// </summary>
    public void Show(Vector3 position, ItemStats itemStats, bool isItemInPlayerInventory = false)
    {
        this.isItemInPlayerInventory = isItemInPlayerInventory;
        // Rows from the previous item are destroyed before new ones are made; without this, rows
        // from every earlier call would pile up in the list.
        this.statsGos.ForEach(x => Destroy(x));
        this.statsGos.Clear();
        base.gameObject.SetActive(true);
        base.transform.position = position;
        this.aboveGo.SetActive(false);
        this.belowGo.SetActive(false);
        this.cluePopupGo.SetActive(false);
        this.craftingRecipeGo.SetActive(false);
        this.skillGo.SetActive(false);
        // Only the above and below windows are reset here, since only one of them is moved below.
        this.aboveGo.transform.localPosition = this.aboveWindowStartLocalPosition;
        this.belowGo.transform.localPosition = this.belowWindowStartLocalPosition;
        // Turns the pixel position into 0–1 fractions of the screen size. For example (480, 270)
        // on a 1920×1080 screen gives (0.25, 0.25).
        Vector3 viewportPosition = new Vector3(position.x / Screen.width, position.y / Screen.height, 0f);
        // Unity screen y grows upward, so a point in the lower half of the screen (y < 0.5) gets
        // the above window and a point in the upper half gets the below one.
        this.targetWindow = viewportPosition.y < 0.5f ? this.aboveGo : this.belowGo;
        // Horizontal shift moves linearly from +180 at the left edge to −170 at the right edge. At
        // x = 0.25 it is 180 + (−350 × 0.25) = 92.5; at x = 0.5 it is 5.
        this.targetWindow.transform.position += Vector3.right * Mathf.Lerp(180f, -170f, viewportPosition.x);
        // Hidden first so that only a handler that calls ShowHelperKey leaves the prompt visible.
        // This relies on targetWindow having just been set above.
        this.HideHelperKey();
        this.targetWindow.transform.FindChild("Background/Name").GetComponent<Text>().text = itemStats.myName;
        this.targetWindow.transform.FindChild("Background/Description").GetComponent<Text>().text = itemStats.description;
        // ContainsKey guards against item types with no handler; the dictionary indexer would
        // throw for a missing key.
        if (this.statsPerItemType.ContainsKey(itemStats.itemType))
        {
            this.statsPerItemType[itemStats.itemType](itemStats);
        }
        // Enabled last, after every stat row and the prompt have been built.
        this.targetWindow.SetActive(true);
    }

    /// <summary>
    /// Clue tooltip: shows only the clue window, which gets icon, name, rarity, level, type,
    /// description and a computed price. Stat rows from an earlier item Show are not touched here.
    /// </summary>
    public void Show(Vector3 position, JournalItemData journalItemData)
    {
        base.gameObject.SetActive(true);
        base.transform.position = position;
        this.aboveGo.SetActive(false);
        this.belowGo.SetActive(false);
        this.craftingRecipeGo.SetActive(false);
        this.skillGo.SetActive(false);
        this.cluePopupGo.transform.localPosition = this.cluePopupStartLocalPosition;
        Vector3 viewportPosition = new Vector3(position.x / Screen.width, position.y / Screen.height, 0f);
        if (viewportPosition.x > 0.5f)
        {
            this.cluePopupGo.transform.position += Vector3.left * 300f;
        }
        this.cluePopupGo.SetActive(true);
        this.cluePopupGo.transform.FindChild("Icon").GetComponent<Image>().sprite = journalItemData.clueStats.IconSprite;
        this.cluePopupGo.transform.FindChild("Name").GetComponent<Text>().text = journalItemData.clueStats.Name;
        Text rarityText = this.cluePopupGo.transform.FindChild("Rarity").GetComponent<Text>();
        // The rarity enum name is shown in upper case and coloured by GameSettings for that
        // rarity.
        rarityText.text = string.Format("{0}", journalItemData.clueRarity.ToString().ToUpper());
        rarityText.color = Singleton<GameSettings>.instance.GetClueRarityColor(journalItemData.clueRarity);
        // Level text comes from the mission type the clue came from, not from the clue itself.
        this.cluePopupGo.transform.FindChild("Rarity/Level").GetComponent<Text>().text = string.Format("Level {0}", Singleton<GameSettings>.instance.GetClueLevelFromMissionType(journalItemData.missionTypeClueIsFrom));
        // Type line is the clue-type enum name followed by a fixed suffix word.
        this.cluePopupGo.transform.FindChild("Type").GetComponent<Text>().text = string.Format("{0} {1}", journalItemData.clueStats.ClueType.ToString(), "Sign");
        this.cluePopupGo.transform.FindChild("Description").GetComponent<Text>().text = journalItemData.clueStats.Description;
        // Price is floor(SellValue × rarity multiplier × mission-type multiplier). For example 100
        // × 1.5 × 1.2 = 180 shows "$180", and 99 × 1.5 × 1 = 148.5 floors to "$148".
        this.cluePopupGo.transform.FindChild("Price").GetComponent<Text>().text = string.Format("${0}", Mathf.FloorToInt(journalItemData.clueStats.SellValue * RpgDataConfigs.so.GetClueRarityGoldMulti(journalItemData.clueRarity) * RpgDataConfigs.so.GetClueMultiFromMissionType(journalItemData.missionTypeClueIsFrom)));
    }

    /// <summary>
    /// Crafting recipe tooltip: uses the same half-screen left shift as the clue window and fills
    /// icon, name, a fixed type label and description.
    /// </summary>
    public void Show(Vector3 position, CraftingRecipeStats craftingRecipe)
    {
        base.gameObject.SetActive(true);
        base.transform.position = position;
        this.aboveGo.SetActive(false);
        this.belowGo.SetActive(false);
        this.cluePopupGo.SetActive(false);
        this.skillGo.SetActive(false);
        this.craftingRecipeGo.transform.localPosition = this.craftingRecipeStartLocalPosition;
        Vector3 viewportPosition = new Vector3(position.x / Screen.width, position.y / Screen.height, 0f);
        if (viewportPosition.x > 0.5f)
        {
            this.craftingRecipeGo.transform.position += Vector3.left * 300f;
        }
        this.craftingRecipeGo.SetActive(true);
        this.craftingRecipeGo.transform.FindChild("Icon").GetComponent<Image>().sprite = craftingRecipe.icon;
        this.craftingRecipeGo.transform.FindChild("Name").GetComponent<Text>().text = craftingRecipe.name;
        this.craftingRecipeGo.transform.FindChild("Type").GetComponent<Text>().text = "Crafting Recipe";
        this.craftingRecipeGo.transform.FindChild("Description").GetComponent<Text>().text = craftingRecipe.description;
    }

    /// <summary>
    /// Skill upgrade tooltip. Like the item window, it shifts horizontally in proportion to screen
    /// x instead of by a fixed step.
    /// </summary>
    public void Show(Vector3 position, SkillUpgradeStats skillUpgradeStats)
    {
        base.gameObject.SetActive(true);
        base.transform.position = position;
        this.aboveGo.SetActive(false);
        this.belowGo.SetActive(false);
        this.cluePopupGo.SetActive(false);
        this.craftingRecipeGo.SetActive(false);
        this.skillGo.transform.localPosition = this.skillWindowStartLocalPosition;
        Vector3 viewportPosition = new Vector3(position.x / Screen.width, position.y / Screen.height, 0f);
        // The shift runs from +200 at the left edge to −200 at the right edge. At x = 0.25 it is
        // +100, and at the centre it is 0.
        this.skillGo.transform.position += Vector3.right * Mathf.Lerp(200f, -200f, viewportPosition.x);
        this.skillGo.SetActive(true);
        this.skillGo.transform.FindChild("Icon").GetComponent<Image>().sprite = skillUpgradeStats.icon;
        this.skillGo.transform.FindChild("Name").GetComponent<Text>().text = skillUpgradeStats.name;
        this.skillGo.transform.FindChild("Description").GetComponent<Text>().text = skillUpgradeStats.GetDescription();
    }

    /// <summary>
    /// Only deactivates the root. Child windows keep whatever active state the last Show set, and
    /// every Show sets them again.
    /// </summary>
    public void Hide()
    {
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the key-prompt strip in the current target window. The message is a format string
    /// whose {0} gets the key name, wrapped in a white rich-text colour tag.
    /// </summary>
    private void ShowHelperKey(string message, string highlightedMessage)
    {
        // Prompts appear only for items the player owns; for others the strip stays hidden by
        // HideHelperKey.
        if (!this.isItemInPlayerInventory)
        {
            return;
        }
        GameObject keyHelperGo = this.targetWindow.transform.FindByName("KeyHelper").gameObject;
        keyHelperGo.SetActive(true);
        Text keyText = keyHelperGo.transform.FindChild("Name").GetComponent<Text>();
        keyText.text = string.Format(message, "<color=white>" + highlightedMessage + "</color>");
        RectTransform backgroundRectTransform = keyHelperGo.transform.FindChild("Bg").GetComponent<RectTransform>();
        // Background width follows the text: its preferred width plus 80 units of padding, while
        // the height is kept. For example a preferred width of 220 gives a width of 300.
        backgroundRectTransform.sizeDelta = new Vector2(keyText.preferredWidth + 80f, backgroundRectTransform.sizeDelta.y);
    }

    private void HideHelperKey()
    {
        GameObject keyHelperGo = this.targetWindow.transform.FindByName("KeyHelper").gameObject;
        keyHelperGo.SetActive(false);
    }

    /// <summary>
    /// Adds one stat row by cloning the inactive-looking "Stat" template under the same parent, so
    /// rows appear in the order they are created. A default(Color) argument, which is transparent
    /// black, means "keep the template colours".
    /// </summary>
    private void CreateItemStat(string title, string value = "", Color color = default(Color))
    {
        GameObject statTemplateGo = this.targetWindow.transform.FindChild("Background/StatList/Stat").gameObject;
        // The clone is tracked in statsGos so the next item Show destroys it. The template itself
        // is never added to the list and so is never destroyed.
        GameObject statGo = Instantiate(statTemplateGo, statTemplateGo.transform.parent);
        statGo.SetActive(true);
        this.statsGos.Add(statGo);
        statGo.transform.FindChild("Name").GetComponent<Text>().text = title;
        statGo.transform.FindChild("Value").GetComponent<Text>().text = value;
        // Because default(Color) is the "no colour" marker, a caller cannot tint a row transparent
        // black.
        if (color != default(Color))
        {
            statGo.transform.FindChild("Name").GetComponent<Text>().color = color;
            statGo.transform.FindChild("Value").GetComponent<Text>().color = color;
        }
    }

    /// <summary>
    /// Used for both Gun and Sidearm, so both item types must be GunStats. The prompt names the key
    /// bound to the matching slot.
    /// </summary>
    private void ShowGunStats(ItemStats itemStats)
    {
        this.CreateGunStats((GunStats)itemStats);
        this.CreateBuffItemStats(itemStats);
        this.CreatePossibleWeaknessExploits(itemStats);
        this.CreateSkillRequirementStats(itemStats);
        if (itemStats.itemType == ItemType.Gun)
        {
            this.ShowHelperKey("[按 '{0}' 装备]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.Gun).ToPrettyString());
        }
        else if (itemStats.itemType == ItemType.Sidearm)
        {
            this.ShowHelperKey("[按 '{0}' 装备]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.Sidearm).ToPrettyString());
        }
    }

    /// <summary>
    /// An attachment with a WeaponryAttachment buff shows the gun stats stored on the first such
    /// buff, followed by the usual shared rows.
    /// </summary>
    private void ShowGunAttachmentStats(ItemStats itemStats)
    {
        GunAttachmentStats attachmentStats = (GunAttachmentStats)itemStats;
        if (attachmentStats.buffs.Exists((BonusStat buff) => buff.bonusStatType == BonusStatType.WeaponryAttachment))
        {
            BonusStat bonusStat = attachmentStats.buffs.First((BonusStat buff) => buff.bonusStatType == BonusStatType.WeaponryAttachment);
            this.CreateGunStats(bonusStat.gunStats);
        }
        this.CreateBuffItemStats(itemStats);
        this.CreatePossibleWeaknessExploits(itemStats);
        this.CreateSkillRequirementStats(itemStats);
        // The fire prompt is shown only when the attachment really carries a weaponry attachment,
        // since other attachments have no firing action.
        if (itemStats.itemType == ItemType.GunAttachment && itemStats.HasWeaponryAttachment())
        {
            this.ShowHelperKey("[按 '{0}' 开火]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.ThirdFire).ToPrettyString());
        }
    }

    private void ShowBulletStats(ItemStats itemStats)
    {
        BulletStats bulletStats = (BulletStats)itemStats;
        // First row is a header with the ammo type name in upper case and no value.
        this.CreateItemStat(string.Format("{0}", bulletStats.itemType.ToPrettyBulletAmmoType()).ToUpper(), string.Empty);
        this.CreateItemStat("子弹类型", string.Format("{0}", Singleton<GameSettings>.instance.GetBulletTypeFullName(bulletStats)));
        this.CreateBuffItemStats(itemStats);
        this.CreatePossibleWeaknessExploits(itemStats);
        this.CreateSkillRequirementStats(itemStats);
    }

    /// <summary>
    /// EMF, parabolic mic and thermal scanner all show range and reliability (as a percent), the
    /// shared rows, and a toggle prompt for their own key binding.
    /// </summary>
    private void ShowEmfStats(ItemStats itemStats)
    {
        EmfStats emfStats = (EmfStats)itemStats;
        this.CreateItemStat("范围", emfStats.range.ToString());
        this.CreateItemStat("可靠性", emfStats.reliability.ToString() + "%");
        this.CreateBuffItemStats(itemStats);
        this.CreatePossibleWeaknessExploits(itemStats);
        this.CreateSkillRequirementStats(itemStats);
        this.ShowHelperKey("[按 '{0}' 切换电磁波侦测器]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.Emf).ToPrettyString());
    }

    private void ShowParabolicMicStats(ItemStats itemStats)
    {
        ParabolicStats parabolicStats = (ParabolicStats)itemStats;
        this.CreateItemStat("范围", parabolicStats.range.ToString());
        this.CreateItemStat("可靠性", parabolicStats.reliability.ToString() + "%");
        this.CreateBuffItemStats(itemStats);
        this.CreatePossibleWeaknessExploits(itemStats);
        this.CreateSkillRequirementStats(itemStats);
        this.ShowHelperKey("[按 '{0}' 切换抛物面式麦克风]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.ParabolicMic).ToPrettyString());
    }

    private void ShowThermalScannerStats(ItemStats itemStats)
    {
        ThermalStats thermalStats = (ThermalStats)itemStats;
        this.CreateItemStat("范围", thermalStats.range.ToString());
        this.CreateItemStat("可靠性", thermalStats.reliability.ToString() + "%");
        this.CreateBuffItemStats(itemStats);
        this.CreatePossibleWeaknessExploits(itemStats);
        this.CreateSkillRequirementStats(itemStats);
        this.ShowHelperKey("[按 '{0}' 切换温度扫描仪]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.ThermalScanner).ToPrettyString());
    }

    /// <summary>
    /// Shows the flashlight range separately from the range and reliability of the torch's other
    /// light mode.
    /// </summary>
    private void ShowTorchStats(ItemStats itemStats)
    {
        TorchStats torchStats = (TorchStats)itemStats;
        this.CreateItemStat("手电范围", torchStats.flashlightRange.ToString());
        this.CreateItemStat("黑光灯范围", torchStats.range.ToString());
        this.CreateItemStat("黑光灯可靠性", torchStats.reliability.ToString() + "%");
        this.CreateBuffItemStats(itemStats);
        this.CreatePossibleWeaknessExploits(itemStats);
        this.CreateSkillRequirementStats(itemStats);
        this.ShowHelperKey("[按 '{0}' 切换黑光灯]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.Torch).ToPrettyString());
    }

    /// <summary>
    /// Used for BossTrap, Countermeasure and TrapStats found under ExtraGear. Emp, spectral
    /// projector and gas canister traps get an extra damage-kind note row first; other trap types
    /// skip it.
    /// </summary>
    private void ShowTrapStats(ItemStats itemStats)
    {
        TrapStats trapStats = (TrapStats)itemStats;
        if (trapStats.trapType == TrapType.EmpTrap)
        {
            this.CreateItemStat("（电磁伤害）", string.Empty);
        }
        else if (trapStats.trapType == TrapType.SpectralProjector)
        {
            this.CreateItemStat("（紫外线伤害）", string.Empty);
        }
        else if (trapStats.trapType == TrapType.GasCanister)
        {
            this.CreateItemStat("（爆炸伤害）", string.Empty);
        }
        this.CreateItemStat("伤害", string.Format("{0}", trapStats.damage));
        this.CreateItemStat("持续时间", trapStats.duration.ToString());
        this.CreateItemStat("触发类型", trapStats.trapTriggerType.ToString());
        this.CreateBuffItemStats(itemStats);
        this.CreatePossibleWeaknessExploits(itemStats);
        this.CreateSkillRequirementStats(itemStats);
        // Every trap shows the remote detonator prompt, whatever its trigger type.
        this.ShowHelperKey("[按 '{0}' 触发遥控陷阱]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.RemoteTrapDetonator).ToPrettyString());
    }

    /// <summary>
    /// ExtraGear items are routed by runtime type, then by gear type. Types other than grenade and
    /// bait get no stat rows at all.
    /// </summary>
    private void ShowExtraGearStats(ItemStats itemStats)
    {
        // Exact type check: a TrapStats subclass would fail it and be cast to ExtraGearStats
        // below.
        if (itemStats.GetType() == typeof(TrapStats))
        {
            this.ShowTrapStats(itemStats);
            return;
        }
        ExtraGearStats extraGearStats = (ExtraGearStats)itemStats;
        if (extraGearStats.extraGearType == ExtraGearType.Grenade)
        {
            this.ShowGrenadeStats(extraGearStats);
        }
        else if (extraGearStats.extraGearType == ExtraGearType.Bait)
        {
            this.ShowBaitStats(extraGearStats);
        }
    }

    /// <summary>
    /// Grenade and bait views add buffs and skill requirements but, unlike the other handlers, no
    /// boss weakness exploit rows.
    /// </summary>
    private void ShowGrenadeStats(ExtraGearStats extraGearStats)
    {
        this.CreateItemStat("伤害", string.Format("{0}", extraGearStats.grenadeDamage));
        this.CreateItemStat("爆发威力", extraGearStats.grenadeDamageRadius.ToString());
        this.CreateItemStat("起爆延迟", extraGearStats.grenadeExplosionDelay.ToString());
        this.CreateBuffItemStats(extraGearStats);
        this.CreateSkillRequirementStats(extraGearStats);
        this.ShowHelperKey("[装备后按 '{0}' 投掷]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.ThrowExtraGearItem).ToPrettyString());
    }

    private void ShowBaitStats(ExtraGearStats extraGearStats)
    {
        this.CreateItemStat("（每次只对一名敌人起作用）", string.Empty);
        this.CreateItemStat("吸引时间", extraGearStats.baitAliveDuration.ToString());
        this.CreateItemStat("吸引力", extraGearStats.baitAttractionRadius.ToString());
        this.CreateItemStat("进食持续时间", extraGearStats.baitDisableDuration.ToString());
        this.CreateBuffItemStats(extraGearStats);
        this.CreateSkillRequirementStats(extraGearStats);
        this.ShowHelperKey("[装备后按 '{0}' 投掷]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.ThrowExtraGearItem).ToPrettyString());
    }

    /// <summary>
    /// Medkit and Stimpack items share this handler. Stimpacks show uses and either heal/max-health
    /// figures or vampiric figures; other medkits show heal per second and the total healed.
    /// </summary>
    private void ShowMedkitStats(ItemStats itemStats)
    {
        MedkitStats medkitStats = (MedkitStats)itemStats;
        this.CreateItemStat("（可重复使用道具）", string.Empty);
        if (medkitStats.medkitType == MedkitType.Stimpack)
        {
            this.CreateItemStat("使用次数", medkitStats.stimpackNumberUses.ToString());
            if (medkitStats.stimpackType == StimpackType.Stimpack)
            {
                this.CreateItemStat("治疗%", medkitStats.stimpackHealPercentage.ToString());
                this.CreateItemStat("最大生命值降低", medkitStats.stimpackMaxHealthPercentageReduction.ToString());
            }
            else if (medkitStats.stimpackType == StimpackType.VampiricSyringe)
            {
                this.CreateItemStat("持续时间", medkitStats.vampiricDuration.ToString());
                // The vampiric syringe reuses the stimpack heal-percentage field, shown here as a
                // health cost.
                this.CreateItemStat("生命值消耗", medkitStats.stimpackHealPercentage.ToString());
                this.CreateItemStat("伤害加成", medkitStats.vampiricDamageBonus.ToString() + "%");
                this.CreateItemStat("来袭伤害减免", "100%");
            }
        }
        else
        {
            this.CreateItemStat("治疗速度", string.Format("{0}生命值/秒", medkitStats.percentageHealPerSecond));
            this.CreateItemStat("已治疗最大生命值", medkitStats.totalPercentage.ToString());
        }
        this.CreateBuffItemStats(itemStats);
        this.CreatePossibleWeaknessExploits(itemStats);
        this.CreateSkillRequirementStats(itemStats);
        // Stimpacks prompt a press on the stimpack key; other medkits prompt holding the medkit
        // key.
        if (medkitStats.medkitType == MedkitType.Stimpack)
        {
            this.ShowHelperKey("[按 '{0}' 注入]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.Stimpack).ToPrettyString());
        }
        else
        {
            this.ShowHelperKey("[按住 '{0}'使用]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.Medkit).ToPrettyString());
        }
    }

    /// <summary>
    /// Adds the standard gun rows. The damage shown is already scaled by the global player gun
    /// damage multiplier.
    /// </summary>
    private void CreateGunStats(GunStats gunStats)
    {
        this.CreateItemStat("枪械类型", gunStats.gunType.ToPrettyString());
        this.CreateItemStat("范围", gunStats.gunRange.ToDescription());
        if (gunStats.gunType == GunType.Shotgun || gunStats.gunType == GunType.CombatShotgun)
        {
            // Shotguns show per-pellet damage and pellet count. For example damage 2.5 with
            // multiplier 1.2 and 8 pellets gives "3.00x8" after the label text.
            this.CreateItemStat("伤害", string.Format("伤害: {0:0.00}x{1}", gunStats.damage * Singleton<GameSettings>.instance.PlayerGunDamageMultiplier, gunStats.pelletsPerShot));
        }
        else
        {
            this.CreateItemStat("伤害", string.Format("{0:0.00}", gunStats.damage * Singleton<GameSettings>.instance.PlayerGunDamageMultiplier));
        }
        // fireRate is a delay between shots, so its inverse is shots per second, rounded to at
        // least two digits. For example 0.1 gives "10" and 0.3 gives 3.33, shown as "03".
        this.CreateItemStat("射速", string.Format("{0:00}/秒", 1f / gunStats.fireRate));
        this.CreateItemStat("填装", string.Format("{0}秒", gunStats.reloadRate));
        this.CreateItemStat("弹药类型", gunStats.gunAmmoItemType.ToPrettyBulletAmmoTypeName());
        this.CreateItemStat("弹夹大小", gunStats.clipSize.ToString());
        this.CreateItemStat("容量", gunStats.maxAmmo.ToString());
    }

    /// <summary>
    /// Used for armour, gear slots, sight, lens, headgear and utility items. The magical talisman
    /// gets an extra note row, and only generic headgear gets the toggle prompt.
    /// </summary>
    private void ShowGenericStats(ItemStats itemStats)
    {
        if (itemStats.IsEqualTo(ItemConfigs.so.magicalTalismanItem))
        {
            this.CreateItemStat("（需要处于最大生命值时才能佩戴护符）", string.Empty);
        }
        this.CreateBuffItemStats(itemStats);
        this.CreatePossibleWeaknessExploits(itemStats);
        this.CreateSkillRequirementStats(itemStats);
        // The cast is reached only for Headgear items, which must therefore be HeadgearStats.
        if (itemStats.itemType == ItemType.Headgear && ((HeadgearStats)itemStats).headgearType == HeadgearType.Generic)
        {
            this.ShowHelperKey("[按 '{0}' 切换]", Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.ToggleHeadgearItem).ToPrettyString());
        }
    }

    /// <summary>
    /// Turns one bonus into zero, one or two rows. The specific bonus types are checked first, then
    /// the isPercentageBased flag picks "%" or plain formatting for all the rest. A "+" prefix is
    /// added only to positive values; negative numbers keep their own minus sign and zero has no
    /// sign, so 15 gives "+15%" and −10 gives "-10%".
    /// </summary>
    private void CreateBonusStatLine(BonusStat bonusStat, bool isPenalty = false, ItemStats itemStats = null)
    {
        if (bonusStat.bonusStatType == BonusStatType.WeaponryAttachment)
        {
            this.CreateItemStat("配件：" + bonusStat.gunStats.myName, string.Empty);
        }
        else if (bonusStat.bonusStatType == BonusStatType.KelpieIceProtection)
        {
            // Kelpie ice protection shows each of its two resistances only when that part is
            // positive, so it can add zero, one or two rows.
            float damageReductionPercentage = bonusStat.damageReductionPercentage;
            if (damageReductionPercentage > 0f)
            {
                this.CreateItemStat("冰冻伤害抗性", string.Format("{0}{1}", (damageReductionPercentage <= 0f) ? string.Empty : "+", damageReductionPercentage));
            }
            float slowReductionPercentage = bonusStat.slowReductionPercentage;
            if (slowReductionPercentage > 0f)
            {
                this.CreateItemStat("油类物质减速抗性", string.Format("{0}{1}", (slowReductionPercentage <= 0f) ? string.Empty : "+", slowReductionPercentage));
            }
        }
        else if (bonusStat.bonusStatType == BonusStatType.SonicResistance)
        {
            this.CreateItemStat("音波伤害抗性", string.Format("{0}{1}", (bonusStat.damageReductionPercentage <= 0f) ? string.Empty : "+", bonusStat.damageReductionPercentage));
            this.CreateItemStat("音波震荡抗性", string.Format("{0}{1}", (bonusStat.slowReductionPercentage <= 0f) ? string.Empty : "+", bonusStat.slowReductionPercentage));
        }
        else if (bonusStat.bonusStatType == BonusStatType.GasResistance)
        {
            this.CreateItemStat("毒气抗性", string.Format("{0}{1}", (bonusStat.value <= 0f) ? string.Empty : "+", bonusStat.value));
        }
        else if (bonusStat.bonusStatType == BonusStatType.NightVision)
        {
            this.CreateItemStat("视野增强", string.Format("{0}{1}", (bonusStat.value <= 0f) ? string.Empty : "+", bonusStat.value));
        }
        else if (bonusStat.bonusStatType == BonusStatType.CriticalHit)
        {
            this.CreateItemStat("暴击率", string.Format("{0}{1}%", (bonusStat.value <= 0f) ? string.Empty : "+", bonusStat.value));
        }
        else if (bonusStat.bonusStatType == BonusStatType.SuccessfulDodgeCounterAttack)
        {
            this.CreateItemStat(string.Format("闪躲反击造成{0}伤害", bonusStat.value), string.Empty);
        }
        else if (bonusStat.bonusStatType == BonusStatType.SuccessfulDodgeHeal)
        {
            this.CreateItemStat(string.Format("闪躲时恢复{0}生命值", bonusStat.value), string.Empty);
        }
        else if (bonusStat.bonusStatType == BonusStatType.RegenerateLifeOverTime)
        {
            this.CreateItemStat("生命值再生", string.Format("{0}{1}/秒", (bonusStat.value <= 0f) ? string.Empty : "+", bonusStat.value));
        }
        else if (bonusStat.bonusStatType == BonusStatType.Accuracy || bonusStat.bonusStatType == BonusStatType.ReloadRate || bonusStat.bonusStatType == BonusStatType.BonusDamage || bonusStat.bonusStatType == BonusStatType.SpecificMinionBonusDamage)
        {
            this.CreateItemStat(bonusStat.bonusStatType.ToPrettyString().ToUpper(), string.Format("{0}{1}%", (bonusStat.value <= 0f) ? string.Empty : "+", bonusStat.value));
        }
        else if (bonusStat.bonusStatType == BonusStatType.TakeExtraDamage)
        {
            this.CreateItemStat(string.Format("承受{0}%额外伤害", bonusStat.value), string.Empty);
        }
        else if (bonusStat.bonusStatType == BonusStatType.FeedbackOnShot)
        {
            if (bonusStat.feedbackType == MeleeAttackPlayerFeedbackType.Throw)
            {
                this.CreateItemStat("射击时造成巨大后坐力", string.Empty);
            }
            else
            {
                this.CreateItemStat("射击时造成后坐力", string.Empty);
            }
        }
        else if (bonusStat.bonusStatType == BonusStatType.ReloadRatePenalty)
        {
            // Needs the item passed in to be a GunStats: the row shows the extra seconds as value
            // minus the gun's base reload. For example a value of 3.5 with a reloadRate of 2 shows
            // "+1.5".
            GunStats gunStats = (GunStats)itemStats;
            float extraReloadTime = bonusStat.value - gunStats.reloadRate;
            this.CreateItemStat(string.Format("{0}: +{1}秒", bonusStat.bonusStatType.ToPrettyString(), extraReloadTime), string.Empty);
        }
        else if (bonusStat.bonusStatType == BonusStatType.DisableDodge)
        {
            this.CreateItemStat("禁止闪躲惩罚", string.Empty);
        }
        else if (bonusStat.bonusStatType == BonusStatType.DisableSprint)
        {
            this.CreateItemStat("禁止奔跑惩罚", string.Empty);
        }
        else if (bonusStat.bonusStatType == BonusStatType.MedkitHealSpeed)
        {
            this.CreateItemStat(string.Format("↳ HEAL SPEED PENALTY: {0}%", bonusStat.value), string.Empty);
        }
        else if (bonusStat.isPercentageBased)
        {
            this.CreateItemStat(bonusStat.bonusStatType.ToPrettyString().ToUpper() + ((!isPenalty) ? string.Empty : "惩罚"), string.Format("{0}{1}%", (bonusStat.value <= 0f) ? string.Empty : "+", bonusStat.value));
        }
        else
        {
            this.CreateItemStat(bonusStat.bonusStatType.ToPrettyString().ToUpper() + ((!isPenalty) ? string.Empty : "惩罚"), string.Format("{0}{1}", (bonusStat.value <= 0f) ? string.Empty : "+", bonusStat.value));
        }
    }

    /// <summary>
    /// Buffs and then debuffs are listed through the same formatter, without the penalty flag or an
    /// item. Order in each list is kept.
    /// </summary>
    private void CreateBuffItemStats(ItemStats itemStats)
    {
        foreach (BonusStat buff in itemStats.buffs)
        {
            this.CreateBonusStatLine(buff);
        }
        foreach (BonusStat debuff in itemStats.debuffs)
        {
            this.CreateBonusStatLine(debuff);
        }
    }

    /// <summary>
    /// Adds rows only when the item needs a skill the player hasn't unlocked: a blank spacer row,
    /// then the requirement, then, if the item is still usable without the skill, the debuffs that
    /// apply in that case, marked as penalties.
    /// </summary>
    private void CreateSkillRequirementStats(ItemStats itemStats)
    {
        if (!itemStats.HasSkillRequirement())
        {
            return;
        }
        if (!Singleton<GameDataController>.instance.IsSkillUnlocked(itemStats.requiredSkill))
        {
            this.CreateItemStat(string.Empty, string.Empty);
            // The rifle and machine-gun second-attachment skills count as alternatives. The
            // combined requirement line is shown only when neither is unlocked, though the spacer
            // above is still added.
            if (itemStats.requiredSkill == SkillUpgradeConfigs.so.rifleAttachment2Skill || itemStats.requiredSkill == SkillUpgradeConfigs.so.machineGunAttachment2Skill)
            {
                if (!Singleton<GameDataController>.instance.IsSkillUnlocked(SkillUpgradeConfigs.so.rifleAttachment2Skill) && !Singleton<GameDataController>.instance.IsSkillUnlocked(SkillUpgradeConfigs.so.machineGunAttachment2Skill))
                {
                    this.CreateItemStat("技能需求：" + SkillUpgradeConfigs.so.rifleAttachment2Skill.name + "或" + SkillUpgradeConfigs.so.machineGunAttachment2Skill.name, string.Empty);
                }
            }
            else
            {
                this.CreateItemStat("技能需求：" + itemStats.requiredSkill.name, string.Empty);
            }
            if (!itemStats.HasSkillRequirementToUse())
            {
                foreach (BonusStat bonusStat in itemStats.requiredSkillDebuffs)
                {
                    // The item is passed on so a ReloadRatePenalty debuff can read the gun's base
                    // reload rate.
                    this.CreateBonusStatLine(bonusStat, true, itemStats);
                }
            }
        }
    }

    /// <summary>
    /// Only during a mission: lists the boss weakness bonuses this item gives for each journal
    /// level from 1 to 3 the player has deciphered. The first pass only decides whether to add the
    /// spacer and header, so they appear once at most.
    /// </summary>
    private void CreatePossibleWeaknessExploits(ItemStats itemStats)
    {
        if (!MainMenuController.IsInMission())
        {
            return;
        }
        bool hasWeaknessExploit = false;
        for (int i = 1; i <= 3; i++)
        {
            if (Singleton<UIController>.instance.GetPanel<JournalUIPanel>().journalTreeController.HasDecipheredLevel(i) && Singleton<GameController>.instance.currentBossEnemyStats.GetEveryWeaknessItemStats(i).Exists((ItemStats x) => x.IsEqualTo(itemStats)))
            {
                hasWeaknessExploit = true;
                break;
            }
        }
        if (hasWeaknessExploit)
        {
            this.CreateItemStat(string.Empty, string.Empty);
            this.CreateItemStat("潜在弱点利用", string.Empty);
            // The second pass repeats the same test per level, so one item matching several
            // deciphered levels lists the bonuses of each.
            for (int j = 1; j <= 3; j++)
            {
                if (Singleton<UIController>.instance.GetPanel<JournalUIPanel>().journalTreeController.HasDecipheredLevel(j) && Singleton<GameController>.instance.currentBossEnemyStats.GetEveryWeaknessItemStats(j).Exists((ItemStats x) => x.IsEqualTo(itemStats)))
                {
                    foreach (BonusStat bonusStat in Singleton<GameController>.instance.currentBossEnemyStats.GetWeaknessBonusStats(j, itemStats))
                    {
                        // Only bonuses marked as against the boss are listed, tinted green. Ammo
                        // items name the bullet type, while other items name the bonus type.
                        if (bonusStat.isAgainstBoss)
                        {
                            if (bonusStat.isPercentageBased)
                            {
                                if (itemStats.IsBulletItemType())
                                {
                                    this.CreateItemStat("+" + bonusStat.value + "% " + this.GetBulletTypeString((BulletStats)itemStats) + " damage", string.Empty, Color.green);
                                }
                                else
                                {
                                    this.CreateItemStat("+" + bonusStat.bonusStatType.ToPrettyString() + ": " + bonusStat.value + "%", string.Empty, Color.green);
                                }
                            }
                            else if (itemStats.IsBulletItemType())
                            {
                                this.CreateItemStat("+" + bonusStat.value + " " + this.GetBulletTypeString((BulletStats)itemStats) + " damage", string.Empty, Color.green);
                            }
                            else
                            {
                                this.CreateItemStat("+" + bonusStat.bonusStatType.ToPrettyString() + ": " + bonusStat.value, string.Empty, Color.green);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Two bullet types get short labels; any other bullet type uses its enum name.
    /// </summary>
    private string GetBulletTypeString(BulletStats bulletStats)
    {
        if (bulletStats.bulletType == BulletType.AntiNightmare)
        {
            return "AN";
        }
        if (bulletStats.bulletType == BulletType.UltraViolet)
        {
            return "UV";
        }
        return bulletStats.bulletType.ToString();
    }

    /// <summary>
    /// Builds the type-to-handler map and records the windows' start local positions.
    /// Dictionary.Add throws on a repeated key, so each ItemType may appear only once here.
    /// </summary>
    private void Awake()
    {
        this.statsPerItemType.Add(ItemType.Gun, this.ShowGunStats);
        this.statsPerItemType.Add(ItemType.Sidearm, this.ShowGunStats);
        this.statsPerItemType.Add(ItemType.GunAttachment, this.ShowGunAttachmentStats);
        this.statsPerItemType.Add(ItemType.GunSight, this.ShowGenericStats);
        this.statsPerItemType.Add(ItemType.Headgear, this.ShowGenericStats);
        this.statsPerItemType.Add(ItemType.Armour, this.ShowGenericStats);
        this.statsPerItemType.Add(ItemType.Boots, this.ShowGenericStats);
        this.statsPerItemType.Add(ItemType.Lense, this.ShowGenericStats);
        this.statsPerItemType.Add(ItemType.ArmourAttachment, this.ShowGenericStats);
        this.statsPerItemType.Add(ItemType.BootsAttachment, this.ShowGenericStats);
        this.statsPerItemType.Add(ItemType.BossTrap, this.ShowTrapStats);
        this.statsPerItemType.Add(ItemType.Countermeasure, this.ShowTrapStats);
        this.statsPerItemType.Add(ItemType.ExtraGear, this.ShowExtraGearStats);
        this.statsPerItemType.Add(ItemType.Medkit, this.ShowMedkitStats);
        this.statsPerItemType.Add(ItemType.Stimpack, this.ShowMedkitStats);
        this.statsPerItemType.Add(ItemType.Torch, this.ShowTorchStats);
        this.statsPerItemType.Add(ItemType.Emf, this.ShowEmfStats);
        this.statsPerItemType.Add(ItemType.Parabolic, this.ShowParabolicMicStats);
        this.statsPerItemType.Add(ItemType.Thermal, this.ShowThermalScannerStats);
        this.statsPerItemType.Add(ItemType.UtilityItem, this.ShowGenericStats);
        this.statsPerItemType.Add(ItemType.NailGunAmmo, this.ShowBulletStats);
        this.statsPerItemType.Add(ItemType.PocketHandgunAmmo, this.ShowBulletStats);
        this.statsPerItemType.Add(ItemType.PistolAmmo, this.ShowBulletStats);
        this.statsPerItemType.Add(ItemType.RevolverAmmo, this.ShowBulletStats);
        this.statsPerItemType.Add(ItemType.SmgAmmo, this.ShowBulletStats);
        this.statsPerItemType.Add(ItemType.CarbineAmmo, this.ShowBulletStats);
        this.statsPerItemType.Add(ItemType.ShotgunAmmo, this.ShowBulletStats);
        this.statsPerItemType.Add(ItemType.GrenadeLauncherAmmo, this.ShowBulletStats);
        this.statsPerItemType.Add(ItemType.RocketLauncherAmmo, this.ShowBulletStats);
        this.statsPerItemType.Add(ItemType.HighCaliberRifleAmmo, this.ShowBulletStats);
        this.statsPerItemType.Add(ItemType.MinigunAmmo, this.ShowBulletStats);
        // The positions are read here, before any Show offset has moved a window, so they are the
        // windows' scene-placed positions.
        this.aboveWindowStartLocalPosition = this.aboveGo.transform.localPosition;
        this.belowWindowStartLocalPosition = this.belowGo.transform.localPosition;
        this.cluePopupStartLocalPosition = this.cluePopupGo.transform.localPosition;
        this.craftingRecipeStartLocalPosition = this.craftingRecipeGo.transform.localPosition;
        this.skillWindowStartLocalPosition = this.skillGo.transform.localPosition;
    }
}
