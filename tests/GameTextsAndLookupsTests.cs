/*
 * Checks the game's text and lookup helpers: buff descriptions, enum display names and
 * conversions, clue comparisons, the ordered profanity filter, inventory drop sounds, hierarchy
 * lookups, the player lookup, blackboard names, enemy colours, blacklight graph sizing, cursor
 * hotspots, layer masks, render texture release and singleton resources. Most helpers are
 * extension methods on enums, strings and GameObjects. Several of them read GameSettings lists
 * that the tests change, so each test starts with Kit.Reset.
 */
using System;
using System.Collections.Generic;
using NodeCanvas.Framework;
using Pathfinding;
using UnityEngine;
using Xunit;

public class GameTextsAndLookupsTests
{
    /// <summary>
    /// gun defaults to Pistol and only matters when allGuns is false.
    /// </summary>
    static BonusStat Buff(BonusStatType type, float value, bool allGuns, GunType gun = GunType.Pistol)
    {
        return new BonusStat { bonusStatType = type, value = value, affectAllGunTypes = allGuns, gunType = gun };
    }

    [Fact]
    public void BuffTextsAndDisplayNames()
    {
        Kit.Reset();
        var skill = ScriptableObject.CreateInstance<SkillUpgradeStats>();
        skill.description = "";
        skill.buffs = new List<BonusStat>
        {
            Buff(BonusStatType.BonusDamage, 15f, true),
            Buff(BonusStatType.BonusDamage, -5f, false, GunType.Shotgun),
            Buff(BonusStatType.SpecificMinionBonusArmor, 0f, true),
            Buff(BonusStatType.Health, 20f, true),
            Buff(BonusStatType.Damage, 9f, true)
        };
        // Five buffs give four lines joined by newlines, and the Damage buff of 9 adds none. With
        // an empty description nothing comes before the first line, the negative shotgun buff is
        // printed with its sign, and a value of 0 still produces a line.
        Assert.Equal("所有枪械伤害提升+15%\n-5%霰弹枪伤害提升\n对抗已推导爪牙时获得0%物理伤害抗性\n最大生命值提升20", skill.GetDescription());

        var gunStat = Buff(BonusStatType.BonusDamage, 15f, false, GunType.Shotgun);
        Assert.Equal("使用霰弹枪对抗所有爪牙时造成+15%伤害", gunStat.GetPrettyBuffStringForClueBonuses());
        var spider = Buff(BonusStatType.SpecificMinionBonusDamage, 5f, true);
        spider.minionType = EnemyMinionType.Spider;
        Assert.Equal("对Spiders造成+5%伤害", spider.GetPrettyBuffStringForClueBonuses());
        // A Health buff gives an empty clue bonus string, although it does produce a line in
        // GetDescription.
        Assert.Equal("", Buff(BonusStatType.Health, 5f, true).GetPrettyBuffStringForClueBonuses());

        Assert.Equal("Symbols", ClueFamilyType.Symbol.ToPrettyString());
        Assert.Equal("Shadow Beasts", EnemyMinionType.CursedTv.ToPrettyString());
        Assert.Equal("None", EnemyMinionType.None.ToPrettyString());
        Assert.Equal("霰弹枪子弹", ItemType.ShotgunAmmo.ToPrettyString());
        Assert.Equal("通用弹夹", ItemType.MinigunAmmo.ToPrettyString());
        Assert.Equal("温度扫描仪", ItemType.Thermal.ToPrettyString());
        Assert.Equal("12ga", ItemType.ShotgunAmmo.ToPrettyBulletAmmoTypeName());
        Assert.Equal("迹象收集", MissionRewardType.SignsCollected.ToPrettyString());
        Singleton<GameSettings>.instance.JobTypeInfos.Clear();
        // After JobTypeInfos is cleared, BossKilled is expected to print as its plain enum name.
        Assert.Equal("BossKilled", MissionRewardType.BossKilled.ToPrettyString());
        Assert.Equal("枪械伤害", BonusStatType.Damage.ToPrettyString());
        Assert.Equal("护甲", PlayerStatType.Armour.ToPrettyString());
        Assert.Equal("7", KeyCode.Alpha7.ToPrettyString());
        Assert.Equal("鼠标右击", KeyCode.Mouse1.ToPrettyString());
        Assert.Equal("斥候", 10.ToPrettyRank());
        // The rank name changes between rank 10 and rank 11.
        Assert.Equal("菜鸟猎人", 11.ToPrettyRank());
    }

    [Fact]
    public void ConversionsAndClueComparisons()
    {
        Kit.Reset();
        Assert.True(EnemyMinionType.FurnitureThrowerx2.IsFurnitureThrower());
        Assert.True(EnemyMinionType.Tentaclex2.IsTentacle());
        Assert.True(MissionType.Scouting2.IsScoutingMission());
        Assert.True(ItemType.MinigunAmmo.IsAmmo());
        Assert.False(ItemType.Gun.IsAmmo());
        Assert.Equal(ItemType.Parabolic, ScannerType.Parabolic.ToItemType());
        Assert.Equal(InvestigationClueType.ThermalScanner, ItemType.Thermal.ToClueType());
        // Item types with no clue or torso mapping throw UnityException instead of returning a
        // default.
        Assert.Throws<UnityException>(() => ItemType.Gun.ToClueType());
        Assert.Equal(TorsoPosition.Feet, ItemType.Boots.ToTorsoPosition());
        Assert.Throws<UnityException>(() => ItemType.Emf.ToTorsoPosition());
        Assert.Equal(CardinalDirection.East, CardinalDirection.West.Opposite());
        Assert.Equal(CardinalDirection.North, CardinalDirection.West.NextClockwise());
        Assert.Equal(CardinalDirection.South, CardinalDirection.East.NextClockwise());
        // A direction value of 7, outside the named directions, also throws.
        Assert.Throws<UnityException>(() => ((CardinalDirection)7).NextClockwise());
        Assert.Equal(FamilyTraitAttribute.Shapeshifters, EnemyType.Wendigo.GetFamilyType());
        Assert.Equal(FamilyTraitAttribute.Demons, EnemyType.Lamia.GetFamilyType());
        Assert.Equal(FakeItemType.JournalKelpiePage, EnemyType.Kelpie.ConvertToFakeItemType());
        Assert.Equal(FakeItemType.None, EnemyMinionType.Tentaclex2.ConvertToFakeItemType());

        var first = new SurfaceInfoEventData { surfaceInfoEvent = SurfaceInfoEvents.Land };
        var events = new List<SurfaceInfoEventData> { new SurfaceInfoEventData(), first, new SurfaceInfoEventData { surfaceInfoEvent = SurfaceInfoEvents.Land } };
        // The first entry whose event is Land is returned, so the default entry is skipped and of
        // the two Land entries the earlier one wins. With no match the result is null.
        Assert.Same(first, events.FindSurfaceInfoEventData(SurfaceInfoEvents.Land));
        Assert.Null(events.FindSurfaceInfoEventData(SurfaceInfoEvents.BulletImpact));

        Func<ClueType, ClueFamilyType, SymbolClueType, ClueStats> clue = (type, family, symbol) =>
        {
            var c = ScriptableObject.CreateInstance<ClueStats>();
            c.ClueType = type; c.FamilyType = family; c.SymbolClueType = symbol; c.Keyword = "mark";
            return c;
        };
        var a = clue(ClueType.Clue, ClueFamilyType.Symbol, (SymbolClueType)0);
        Assert.True(a.IsEqual(clue(ClueType.Clue, ClueFamilyType.Symbol, (SymbolClueType)0)));
        Assert.False(a.IsEqual(clue(ClueType.Clue, ClueFamilyType.Symbol, (SymbolClueType)1)));
        Assert.False(a.IsEqual(clue(ClueType.Evidence, ClueFamilyType.Symbol, (SymbolClueType)0)));
        // Two Evidence clues compare equal even with different families, while Clue-type clues
        // must also share a symbol type and a differing ClueType alone makes clues unequal.
        Assert.True(clue(ClueType.Evidence, ClueFamilyType.Blood, 0).IsEqual(clue(ClueType.Evidence, ClueFamilyType.Symbol, 0)));
        Assert.True(a.MatchesNameType(clue(ClueType.Item, ClueFamilyType.Symbol, (SymbolClueType)1)));
        // For MatchesNameType a different ClueType and symbol still match, but a different family
        // does not.
        Assert.False(a.MatchesNameType(clue(ClueType.Clue, ClueFamilyType.Blood, 0)));
    }

    [Fact]
    public void ProfanityPatternsApplyInOrder()
    {
        Kit.Reset();
        // The default list softens the mixed-case input, so matching ignores case.
        Assert.Equal("What the heck, darn! Such ****.", "What the HELL, damnit! Such shitty.".FilterMatureLanguage());
        var words = Singleton<GameSettings>.instance.DialogueProfanityWords;
        words.Clear();
        words.Add(new DialogueProfanityWordContainer("c.t", "dog"));
        words.Add(new DialogueProfanityWordContainer("dog", "bird"));
        // Patterns run in list order, each on the output of the previous one. "c.t" turns Cat into
        // dog, giving "dog and dog", and then both become bird.
        Assert.Equal("bird and bird", "Cat and dog".FilterMatureLanguage());
        words.Clear();
        // An empty pattern list returns the text unchanged.
        Assert.Equal("Cat", "Cat".FilterMatureLanguage());
    }

    [Fact]
    public void DropSoundPlaysForShotgunArmourAndAmmo()
    {
        Kit.Reset();
        var slot = Kit.Add<ItemDataUiSlot>("slot");
        var shotgun = ScriptableObject.CreateInstance<GunStats>();
        shotgun.itemType = ItemType.Gun;
        shotgun.gunType = GunType.Shotgun;
        var armour = ScriptableObject.CreateInstance<ArmorStats>();
        armour.itemType = ItemType.Armour;
        armour.armorType = ArmorType.Heavy;
        var shells = ScriptableObject.CreateInstance<BulletStats>();
        shells.itemType = ItemType.ShotgunAmmo;
        shells.gunType = GunType.Minigun;
        var lens = ScriptableObject.CreateInstance<ItemStats>();
        lens.itemType = ItemType.Lense;
        foreach (var stats in new ItemStats[] { shotgun, armour, shells, lens })
        {
            slot.AddItemData(new ItemData { itemStats = stats }, false, true);
        }
        Engine.Run(0.1f);
        // Clip names follow the gun type for a gun and the armor type for armour. The shotgun
        // ammo, whose gunType is Minigun, is expected to play the Pistol bullet sound, and any
        // other item plays the generic sound.
        Assert.Equal(new[] { "DroppedGunInInventoryShotgun", "DroppedArmorInInventoryHeavy", "DroppedBulletsInInventoryPistol", "DroppedGenericInInventory" },
            AudioSource.played.ConvertAll(c => c.name));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ObjectLookupsWalkTheHierarchy()
    {
        Kit.Reset();
        var root = Kit.Add<ClueMono>("root");
        var box = root.gameObject.AddComponent<BoxCollider>();
        var grandchild = Kit.Go("grandchild", Kit.Go("child", root.transform).transform);
        // Every lookup from the grandchild climbs two levels to the ClueMono and the collider on
        // the same object.
        Assert.Same(root, grandchild.GetClueMono());
        Assert.Same(root, grandchild.GetHighlightableObject());
        Assert.Same(box, grandchild.GetCollider());
        Assert.Equal(ObjectType.Clue, grandchild.GetObjectType());

        var hidden = Kit.Add<TrapItemMono>("trap", Kit.Go("holder").transform);
        hidden.gameObject.SetActive(false);
        // A highlightable on an inactive child is still found from its parent.
        Assert.Same(hidden, hidden.transform.parent.gameObject.GetHighlightableObject());
        Assert.Null(Kit.Go("lone").GetClueMono());

        var storage = Kit.Add<StorageBox>("storage");
        storage.gameObject.AddComponent<ClueMono>();
        Assert.Equal(ObjectType.UtilityBox, storage.gameObject.GetObjectType());
        Singleton<PlayerController>.instance.SetUsingBlacklight(true);
        // A StorageBox that also has a ClueMono reports UtilityBox until blacklight is on, and
        // Clue after that.
        Assert.Equal(ObjectType.Clue, storage.gameObject.GetObjectType());

        var car = Kit.Go("car");
        car.tag = Tags.CarInventory;
        Assert.Equal(ObjectType.CarInventory, car.GetObjectType());
        Assert.Equal(ObjectType.TrapItem, Kit.Add<TrapItemMono>("placed").gameObject.GetObjectType());
        var hint = Kit.Add<TriggerMono>("hint");
        hint.triggerType = TriggerType.BlacklightClueHint;
        Assert.Equal(ObjectType.BlacklightClueHint, hint.gameObject.GetObjectType());
        var door = Kit.Add<DoorObject>("door");
        // A plain TriggerMono under a door reports Unknown, while an untyped child of the door
        // reports Door.
        Assert.Equal(ObjectType.Unknown, Kit.Add<TriggerMono>("plain", door.transform).gameObject.GetObjectType());
        Assert.Equal(ObjectType.Door, Kit.Go("handle", door.transform).GetObjectType());
        Assert.Equal(ObjectType.NPC, Kit.Go("hat", Kit.Add<NpcEnvironmentController>("npc").transform).GetObjectType());
        Assert.Equal(ObjectType.Unknown, Kit.Go("rock").GetObjectType());
    }

    [Fact]
    public void PlayerBlackboardColoursAndGraph()
    {
        Kit.Reset();
        // With no Player-tagged object the lookup returns null.
        Assert.Null(GameExtensions.GetPlayerGameObject());
        var player = Kit.Go("player");
        player.tag = Tags.Player;
        Assert.Same(player, GameExtensions.GetPlayerGameObject());
        var body = Kit.Go("body", player.transform);
        body.AddComponent<CharacterController>();
        // Once a child has a CharacterController, that child is returned instead of the tagged
        // root.
        Assert.Same(body, GameExtensions.GetPlayerGameObject());

        var blackboard = Kit.Add<Blackboard>("bb");
        blackboard.SetVariableValue("Target", 1);
        Assert.True(blackboard.HasValue("Target"));
        // Blackboard variable names are matched case-sensitively.
        Assert.False(blackboard.HasValue("target"));

        // Kelpie's default colour is (0.1, 0.6, 0.6, 1). Setting the boss config colour to red
        // changes what ToColor returns.
        Assert.Equal(new Color(0.1f, 0.6f, 0.6f, 1f), EnemyType.Kelpie.ToColor());
        ConfigData.enemyConfig.GetBossEnemyStats(EnemyType.Kelpie).color = Color.red;
        Assert.Equal(Color.red, EnemyType.Kelpie.ToColor());
        Assert.Equal(new Color(0.1f, 0.6f, 0.6f, 1f), EnemyType.Kelpie.ToEditorColor());
        Assert.Equal(new Color(0.1f, 0.6f, 0.6f, 1f), EnemyType.Kelpie.ToColor());

        var graph = new GridGraph { center = new Vector3(1, 2, 3), nodeSize = 0.5f };
        // Only x and z of the new centre are used, so y stays 2. Width and depth become 40 and 50,
        // and the node size 0.5 is kept.
        graph.SetBlacklightGraphProperties(new Vector3(10, 20, 30), 40, 50);
        Assert.Equal(new Vector3(10, 2, 30), graph.center);
        Assert.Equal((40, 50, 0.5f), (graph.width, graph.depth, graph.nodeSize));
    }

    [Fact]
    public void CursorHotspotOfEachSize()
    {
        Kit.Reset();
        var generic = new CursorTypeTexture(CursorType.Generic);
        var search = new CursorTypeTexture(CursorType.Search);
        int[] widths = { 24, 32, 40, 48, 64, 80 };
        // Sizes 1 to 6 map to widths 24 to 80 with a square hotspot that is the same for Generic
        // and Search. For example, size 2 gives a 32 wide texture with hotspot (17.5, 17.5).
        float[] hotspots = { 20f, 17.5f, 15f, 20f, 25f, 30f };
        for (int size = 1; size <= 6; size++)
        {
            Assert.Equal(widths[size - 1], generic.GetCursorTexture(size).width);
            Assert.Equal(new Vector2(hotspots[size - 1], hotspots[size - 1]), generic.GetCursorHotspot(size));
            Assert.Equal(new Vector2(hotspots[size - 1], hotspots[size - 1]), search.GetCursorHotspot(size));
        }
    }

    [Fact]
    public void BasicsLayersRenderTexturesAndResources()
    {
        Kit.Reset();
        var layer = new SingleUnityLayer();
        layer.Set(8);
        // Layer 8 gives the mask 1 << 8 = 256.
        Assert.Equal(256, layer.Mask);
        layer.Set(0);
        layer.Set(32);
        // After Set(0) and Set(32) the index is still expected to be 8.
        Assert.Equal(8, layer.LayerIndex);

        var rig = Kit.Add<ReleaseRenderTextures>("rig");
        var camera = Kit.Add<Camera>("cam", rig.transform);
        var texture = new RenderTexture(64, 64, 16);
        texture.Create();
        camera.targetTexture = texture;
        camera.gameObject.SetActive(false);
        var screenCamera = Kit.Add<Camera>("screen", rig.transform);
        // Release is sent by message. The inactive camera under the rig must lose its target
        // texture, which is no longer created, and the camera that had none keeps null.
        rig.SendMessage("Release");
        Assert.Null(camera.targetTexture);
        Assert.False(texture.IsCreated());
        Assert.Null(screenCamera.targetTexture);

        Assert.Equal("BulletSpark", Particles.BulletSpark.name);
        Assert.Equal("ItemSilhouette", Singleton<Materials>.instance.ItemSilhoutte.name);
        Assert.NotNull(Singleton<Materials>.instance.ThermalClue);
        Assert.Equal(32, Singleton<Textures>.instance.Marker.texture.width);
        // Sounds has no instance until instance is first read, and that read creates it.
        Assert.False(Singleton<Sounds>.HasInstance());
        Assert.NotNull(Singleton<Sounds>.instance);
        Assert.True(Singleton<Sounds>.HasInstance());
        Assert.Empty(Engine.exceptions);
    }
}
