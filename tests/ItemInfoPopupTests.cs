/*
 * Checks ItemDataInfoPopup by building its window hierarchy by hand, showing different item kinds
 * and reading back the visible stat rows as "Name|Value" strings. Build creates matching child
 * paths under the above and below windows and under the clue, recipe and skill windows, and Show
 * ends the frame so deferred destruction of old rows completes before rows are read. The tests
 * cover window choice by screen position, key hints that depend on ownership and key bindings,
 * boss weakness rows gated by deciphered journal levels, and the bonus, skill and attachment rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemInfoPopupTests
{
    /// <summary>
    /// The popup under test; Build assigns it and every helper reads it, so Build must run before
    /// any helper.
    /// </summary>
    ItemDataInfoPopup p;

    /// <summary>
    /// Walks a slash-separated path from t, reusing an existing child at each step or creating an
    /// empty one, and returns the last node.
    /// </summary>
    static Transform Node(Transform t, string path)
    {
        foreach (string s in path.Split('/')) t = t.FindChild(s) ?? Kit.Go(s, t).transform;
        return t;
    }

    static Text T(Component c, string path) => c.transform.FindChild(path).GetComponent<Text>();

    static string S(Component c, string path) => T(c, path).text;

    /// <summary>
    /// The root is kept inactive while the popup is added, then each child path the popup reads is
    /// created under every window; the stat row is left inactive so only rows the popup fills in
    /// show up.
    /// </summary>
    void Build()
    {
        GameObject root = Kit.Go("Popup");
        root.SetActive(false);
        p = Kit.Wire(root.AddComponent<ItemDataInfoPopup>());
        foreach (GameObject w in new[] { p.aboveGo, p.belowGo })
        {
            foreach (string t in new[] { "Name", "Description", "StatList/Stat/Name", "StatList/Stat/Value", "KeyHelper/Name" }) Node(w.transform, "Background/" + t).gameObject.AddComponent<Text>();
            Node(w.transform, "Background/StatList/Stat").gameObject.SetActive(false);
            // Gives the key-hint background a known 30-unit height so the width set by the popup
            // can be checked exactly.
            Node(w.transform, "Background/KeyHelper/Bg").gameObject.AddComponent<RectTransform>().sizeDelta = new Vector2(10f, 30f);
        }
        foreach (GameObject w in new[] { p.cluePopupGo, p.craftingRecipeGo, p.skillGo })
        {
            Node(w.transform, "Icon").gameObject.AddComponent<Image>();
            foreach (string t in new[] { "Name", "Type", "Description", "Rarity", "Rarity/Level", "Price" }) Node(w.transform, t).gameObject.AddComponent<Text>();
        }
    }

    /// <summary>
    /// Returns whichever of the above and below windows is active; when neither is, it falls back
    /// to the below window.
    /// </summary>
    GameObject Win() => p.aboveGo.activeSelf ? p.aboveGo : p.belowGo;

    // Shows the item, ends the frame (Destroy is deferred), reads the stat rows.
    List<string> Show(ItemStats item, bool owned = false, float x = 0f, float y = 0f)
    {
        p.Show(new Vector3(x, y, 0f), item, owned);
        Engine.Step();
        // Only active rows count, which skips the inactive template row and any rows hidden by
        // earlier shows.
        return Win().transform.FindChild("Background/StatList").Cast<Transform>().Where(c => c.gameObject.activeSelf).Select(c => S(c, "Name") + "|" + S(c, "Value")).ToList();
    }

    string Hint()
    {
        Transform k = Win().transform.FindChild("Background/KeyHelper");
        // Returns null when the key-hint row is hidden, as it is for items that are not owned or
        // have no key.
        return k.gameObject.activeSelf ? S(k, "Name") : null;
    }

    /// <summary>
    /// Builds an item whose id, name and description derive from name, so the description is always
    /// name plus "!"; the optional callback sets kind-specific fields.
    /// </summary>
    static T Item<T>(string name, ItemType type, Action<T> set = null) where T : ItemStats
    {
        T item = ScriptableObject.CreateInstance<T>();
        item.id = "popup-" + name;
        item.myName = name;
        item.description = name + "!";
        item.itemType = type;
        set?.Invoke(item);
        return item;
    }

    /// <summary>
    /// Every gun shares these numbers, so rows that differ between guns come only from the gun
    /// type.
    /// </summary>
    static GunStats Gun(string name, GunType type) => Item<GunStats>(name, ItemType.Gun, g => { g.gunType = type; g.damage = 10f; g.pelletsPerShot = 8; g.fireRate = 0.25f; g.reloadRate = 2f; g.gunAmmoItemType = ItemType.PistolAmmo; g.clipSize = 12; g.maxAmmo = 60; });

    [Fact]
    public void ShowsEveryKindAsANewUserWould()
    {
        Kit.Reset();
        Build();
        // Binding the gun key to Alpha3 is what makes the owned pistol's hint show "3".
        Singleton<LocalSettings>.instance.playerKeyBindings.SetKeycodeForBinding(KeyBindingType.Gun, KeyCode.Alpha3);
        // A pointer at y = 200 shows the above window; owning the item is what enables the key
        // hint.
        Assert.Equal(new[] { "枪械类型|手枪", "范围|PointBlank", "伤害|15.00", "射速|04/秒", "填装|2秒", "弹药类型|9mm", "弹夹大小|12", "容量|60" }, Show(Gun("Pistol", GunType.Pistol), true, 960f, 200f));
        Assert.Equal(new[] { "Pistol", "Pistol!", "[按 '<color=white>3</color>' 装备]" }, new[] { S(p.aboveGo.transform, "Background/Name"), S(p.aboveGo.transform, "Background/Description"), Hint() });
        // 10 visible characters × 14 × 0.5, plus 80.
        Assert.Equal(new Vector2(150f, 30f), p.aboveGo.transform.FindChild("Background/KeyHelper/Bg").GetComponent<RectTransform>().sizeDelta);

        // At y = 900 the below window is used instead; the shotgun's damage row adds its pellet
        // count of 8, and an unowned item gets no hint.
        Assert.Equal("伤害|伤害: 15.00x8", Show(Gun("Shotgun", GunType.Shotgun), false, 960f, 900f)[2]);
        Assert.True(p.belowGo.activeSelf && !p.aboveGo.activeSelf);
        Assert.Null(Hint());

        // Skip(1) drops the leading type row so only the medkit's own values are compared.
        Assert.Equal(new[] { "治疗速度|5生命值/秒", "已治疗最大生命值|50" }, Show(Item<MedkitStats>("Mk", ItemType.Medkit, m => { m.percentageHealPerSecond = 5f; m.totalPercentage = 50f; }), true).Skip(1));
        Assert.Equal("[按住 '<color=white>9</color>'使用]", Hint());
        Assert.Equal(new[] { "使用次数|2", "治疗%|30", "最大生命值降低|10" }, Show(Item<MedkitStats>("Stim", ItemType.Stimpack, m => { m.medkitType = MedkitType.Stimpack; m.stimpackNumberUses = 2; m.stimpackHealPercentage = 30f; m.stimpackMaxHealthPercentageReduction = 10f; }), true).Skip(1));
        Assert.Equal("[按 '<color=white>Q</color>' 注入]", Hint());
        Assert.Equal(new[] { "伤害|80", "爆发威力|4", "起爆延迟|1.5" }, Show(Item<ExtraGearStats>("Gr", ItemType.ExtraGear, g => { g.grenadeDamage = 80f; g.grenadeDamageRadius = 4f; g.grenadeExplosionDelay = 1.5f; }), true));
        Assert.Equal("[装备后按 '<color=white>G</color>' 投掷]", Hint());

        ClueStats clue = ScriptableObject.CreateInstance<ClueStats>();
        clue.id = "popup-clue";
        clue.Name = "Print";
        clue.SellValue = 40f;
        var found = new JournalItemData { clueStats = clue, clueRarity = ClueRarity.Valuable, missionTypeClueIsFrom = MissionType.Investigation };
        p.Show(new Vector3(1500f, 500f, 0f), found);
        Assert.True(p.cluePopupGo.activeSelf && !p.belowGo.activeSelf);
        // A sell value of 40 is expected to show as $160 at the Valuable rarity, which also sets
        // the level text and the rarity text colour.
        Assert.Equal(new[] { "Print", "VALUABLE", "Level 3", "$160" }, new[] { "Name", "Rarity", "Rarity/Level", "Price" }.Select(t => S(p.cluePopupGo.transform, t)));
        Assert.Equal(Singleton<GameSettings>.instance.clueRarityValuableColor, T(p.cluePopupGo.transform, "Rarity").color);
        // Shown at x = 1500, the clue window is expected at a local x of −300.
        Assert.Equal(-300f, p.cluePopupGo.transform.localPosition.x);

        CraftingRecipeStats recipe = ScriptableObject.CreateInstance<CraftingRecipeStats>();
        recipe.name = "Salt";
        recipe.description = "Mix";
        // Hide comes first, and the recipe show must then leave the clue window off.
        p.Hide();
        p.Show(Vector3.zero, recipe);
        Assert.False(p.cluePopupGo.activeSelf);
        Assert.Equal(new[] { "Salt", "Mix" }, new[] { "Name", "Description" }.Select(t => S(p.craftingRecipeGo.transform, t)));

        SkillUpgradeStats skill = ScriptableObject.CreateInstance<SkillUpgradeStats>();
        skill.name = "Aim";
        skill.description = "Hold";
        // Showing the clue again and hiding before the skill show checks that the skill window
        // replaces any earlier special window.
        p.Show(Vector3.zero, found);
        p.Hide();
        p.Show(new Vector3(480f, 0f, 0f), skill);
        Assert.True(p.skillGo.activeSelf && !p.craftingRecipeGo.activeSelf && !p.cluePopupGo.activeSelf);
        Assert.Equal(new[] { "Aim", "Hold" }, new[] { "Name", "Description" }.Select(t => S(p.skillGo.transform, t)));
        // Shown at x = 480, the skill window is expected at a local x of 100.
        Assert.Equal(100f, p.skillGo.transform.localPosition.x);

        p.Hide();
        Assert.False(p.gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void InAMissionListsBossWeaknessesOfDecipheredLevels()
    {
        Kit.Reset();
        Build();
        GunStats shotgun = Gun("Sg2", GunType.Shotgun);
        BulletStats uv = Item<BulletStats>("Uv", ItemType.ShotgunAmmo, b => b.bulletType = BulletType.UltraViolet);
        // Builds a flat damage or percentage bonus; boss defaults to true, and only bonuses
        // against the boss are listed.
        BonusStat Bonus(float v, bool pct, bool boss = true) => new BonusStat { bonusStatType = BonusStatType.BonusDamage, value = v, isPercentageBased = pct, isAgainstBoss = boss };
        BossEnemyStats boss = ScriptableObject.CreateInstance<BossEnemyStats>();
        boss.weaknesses.Add(new BossEnemyWeakness { level = 1, itemStats = shotgun, bonusStats = { Bonus(25f, true), Bonus(9f, false, false) } });
        boss.weaknesses.Add(new BossEnemyWeakness { level = 2, itemStats = shotgun, bonusStats = { Bonus(5f, false) } });
        // The bullet's level-1 weakness carries two boss bonuses, so both the 25% and the flat 7
        // appear for the UV ammo below.
        boss.weaknesses.Add(new BossEnemyWeakness { level = 1, itemStats = uv, bonusStats = { Bonus(25f, true), Bonus(7f, false) } });
        Kit.Add<GameController>("Game").currentBossEnemyStats = boss;
        JournalTreeController tree = Kit.Add<JournalUIPanel>("Journal", Kit.Add<UIController>("UI").transform).journalTreeController;

        // Before any level is deciphered, the shotgun shows just its eight base rows.
        Assert.Equal(8, Show(shotgun).Count);
        tree.DecipherLevel(1);
        // Deciphering level 1 adds a blank spacer, a header and the 25% boss bonus; the flat 9 is
        // not against the boss and is left out.
        Assert.Equal(new[] { "|", "潜在弱点利用|", "+枪械伤害: 25%|" }, Show(shotgun).Skip(8));
        tree.DecipherLevel(2);
        // Deciphering level 2 adds that level's flat 5 after the level-1 row.
        Assert.Equal(new[] { "+枪械伤害: 25%|", "+枪械伤害: 5|" }, Show(shotgun).Skip(10));
        Assert.Equal(new[] { "霰弹枪子弹|", "子弹类型|紫外线弹", "|", "潜在弱点利用|", "+25% UV damage|", "+7 UV damage|" }, Show(uv));

        // Outside a mission the weakness section disappears even though the levels stay
        // deciphered.
        MainMenuController.isInMission = false;
        Assert.Equal(8, Show(shotgun).Count);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void RowsFollowBonusSkillAndPlacementRules()
    {
        Kit.Reset();
        Build();
        GunStats gun = Gun("Hv", GunType.Pistol);
        // A negative percentage debuff is listed with its sign and a percent suffix as the ninth
        // row.
        gun.debuffs.Add(new BonusStat { bonusStatType = BonusStatType.DodgeSpeed, value = -15f, isPercentageBased = true });
        gun.requiredSkill = SkillUpgradeConfigs.so.rifleAttachment2Skill;
        gun.requiredSkillDebuffs.Add(new BonusStat { bonusStatType = BonusStatType.ReloadRatePenalty, value = 3.5f });
        Show(gun, true);
        // At x = 1920 the window is placed at a local x of −170; an unmet required skill adds a
        // spacer, a skill requirement line and its penalty rows.
        Assert.Equal(new[] { "闪躲速度|-15%", "|", "技能需求：步枪配件专家或机枪配件专家|", "填装速度惩罚: +1.5秒|" }, Show(gun, true, 1920f).Skip(8));
        Assert.Equal(-170f, p.aboveGo.transform.localPosition.x);
        Singleton<GameDataController>.instance.UnlockSkill(gun.requiredSkill);
        // Once the skill is unlocked, the requirement section goes away and only the debuff row
        // stays beyond the base eight.
        Assert.Equal(9, Show(gun).Count);

        // A FakeItem shows no rows and no hint.
        Assert.Empty(Show(Item<ItemStats>("Lt", ItemType.FakeItem), true));
        Assert.Null(Hint());
        // A weaponry-attachment buff shows the attached gun's type as the first row and names the
        // attachment after the eight gun rows.
        List<string> rows = Show(Item<GunAttachmentStats>("Ub", ItemType.GunAttachment, a => a.buffs.Add(new BonusStat { bonusStatType = BonusStatType.WeaponryAttachment, gunStats = Gun("Launcher", GunType.GrenadeLauncher) })), true);
        Assert.Equal(new[] { "枪械类型|榴弹投射器", "配件：Launcher|" }, new[] { rows[0], rows[8] });
        Assert.Equal("[按 '<color=white>鼠标中键</color>' 开火]", Hint());
        // A trap is listed by its own damage and gets the remote-trigger key hint.
        Assert.Equal("伤害|40", Show(Item<TrapStats>("Emp", ItemType.ExtraGear, t => t.damage = 40f), true)[1]);
        Assert.Equal("[按 '<color=white>T</color>' 触发遥控陷阱]", Hint());
        Assert.Empty(Engine.exceptions);
    }
}
