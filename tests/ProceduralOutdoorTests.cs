/*
 * Drives the procedural outdoor and room components directly and checks what they produce. The
 * areas covered are tree areas that plant on a grid around a subtraction box, weather-scaled bird
 * and insect spawning outside the house, outdoor room registration, furniture saved per key door,
 * floor panels, kitchen material presets and a few small helpers. Each test starts from Kit.Reset
 * and builds only the objects it needs, then steps or runs Engine where a component waits on
 * frames or time. Call and a reflected field reach editor hooks that aren't public, and the gizmo
 * test reads what those hooks drew from Gizmos.drawn.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pathfinding;
using UnityEngine;
using Xunit;
using K = ProceduralKitchenPresetsStats;

public class ProceduralOutdoorTests
{
    static void Call(object target, string method)
    {
        // GetMethod returns null for a name it can't find, so a renamed hook fails here with a
        // NullReferenceException instead of being skipped.
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, null);
    }

    static Material Mat(string name)
    {
        // No shader is needed, because the kitchen test compares these materials only by name.
        return new Material((Shader)null) { name = name };
    }

    static BoxCollider Box(string name, Vector3 position, Vector3 size, Transform parent = null)
    {
        var box = Kit.Add<BoxCollider>(name, parent);
        box.transform.position = position;
        box.size = size;
        return box;
    }

    // A 10 by 10 area at the origin with a 4 by 4 subtraction box over x and z 0..4.
    static TreeGeneratorArea Area(float gridSize, out GameObject hole)
    {
        // The static state of TreeGeneratorArea is reset before each build, so the counts below
        // depend only on this area.
        TreeGeneratorArea.ResetStaticVariables();
        var outdoors = Kit.Add<TreeGeneratorSettings>("Outdoors");
        outdoors.removeColliders = true;
        outdoors.visualiseSubtraction = true;
        var area = Kit.Add<TreeGeneratorArea>("Area", outdoors.transform);
        // The 10 by 10 size comes from the scale. With a grid size of 2 the cell centres fall at
        // -4, -2, 0, 2 and 4 on each axis.
        area.transform.localScale = new Vector3(10f, 1f, 10f);
        area.gridSize = gridSize;
        // Centred at 2 with a size of 4, the box spans 0 to 4 on x and z, so the cells at 0, 2 and
        // 4 on both axes are removed, nine in all.
        hole = Box("Hole", new Vector3(2f, 0f, 2f), new Vector3(4f, 2f, 4f)).gameObject;
        area.gridSubtraction = new List<GameObject> { hole };
        var prefab = GameObject.CreateAsset("Tree");
        prefab.AddComponent<BoxCollider>();
        // The fixed count of 20 is more than the 16 free cells, so extra trees must be dropped
        // rather than doubled up. The spacing of 0.4 is below the cell spacing of 2, so it rules
        // out no cell.
        area.trees = new List<TreeGeneratorContainer> { new TreeGeneratorContainer { prefab = prefab, count = new IntRange(20, 20), radius = 0.5f, minDistanceFromOtherTree = 0.4f } };
        return area;
    }

    [Fact]
    public void AreaPlantsTreesOnCellsGridSizeApartOnlyOutsideTheSubtractionBox()
    {
        Kit.Reset();
        var area = Area(2f, out var hole);
        area.Generate();
        Engine.Step();

        // 5 by 5 cells 2 apart, less the 3 by 3 under the box: 16 of the 20 trees find a cell.
        var trees = area.transform.parent.Cast<Transform>().Where(t => t != area.transform).ToList();
        // Trees end up as siblings of the area under Outdoors, not as its children, and Distinct
        // shows that no cell is used twice.
        Assert.Equal(16, trees.Count);
        Assert.Equal(16, trees.Select(t => t.position).Distinct().Count());
        foreach (var tree in trees)
        {
            Vector3 p = tree.position;
            // Each coordinate must already be a multiple of the grid size.
            Assert.Equal((Mathf.Round(p.x / 2f) * 2f, Mathf.Round(p.z / 2f) * 2f), (p.x, p.z));
            Assert.True(Mathf.Abs(p.x) <= 4f && Mathf.Abs(p.z) <= 4f);
            // The -0.5 margin keeps the box's edge cells at 0 inside the forbidden quadrant.
            Assert.False(p.x > -0.5f && p.z > -0.5f, "tree in the subtraction box at " + p);
            // With removeColliders set, the prefab's BoxCollider must be gone from every tree,
            // inactive children included.
            Assert.Empty(tree.GetComponentsInChildren<Collider>(true));
        }
        // Unity's overloaded == makes a destroyed object equal null, so this checks that Generate
        // destroyed the subtraction object.
        Assert.True(hole == null);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ThunderstormsLowerTheRangesThenBirdsAndInsectsSpawnOutsideTheHouse()
    {
        Kit.Reset();
        // The boundary spans -6 to 6 on x and z. The house volume, centred at x -3 with width 6,
        // covers -6 to 0, so outside the house means x from 0 to 6 with |z| below 6, which the
        // insect check uses.
        Box("Boundary", Vector3.zero, new Vector3(12f, 10f, 12f)).gameObject.tag = Tags.LevelBoundaryCollider;
        var house = Kit.Add<ProceduralRoom>("House");
        Box("HouseVolume", new Vector3(-3f, 0f, 0f), new Vector3(6f, 10f, 12f), house.transform).gameObject.AddComponent<RoomInfo>();
        house.RegisterRoomInfo();
        var spawners = Enumerable.Range(0, 3).Select(i => Kit.Add<TreeAmbientSoundBirdSpawner>("Tree" + i)).ToList();
        // Birds stay exactly 5 seconds, so after a 6 second run none remain, and within the next
        // 15 seconds a new flock has landed.
        spawners.ForEach(s => s.stayDuration = new FloatRange(5f, 5f));
        var insect = GameObject.CreateAsset("Insect");
        insect.AddComponent<AmbientSoundInsectSpawner>();
        var ambient = Kit.Add<AmbientTreeController>("Ambient");
        // Fixed ranges make the counts before the weather change known: 4 bird trees and 5 of each
        // insect.
        ambient.numTreesToSpawnBirdsIn = new IntRange(4, 4);
        ambient.numCricketsToSpawn = new IntRange(5, 5);
        ambient.numCicatasToSpawn = new IntRange(5, 5);
        ambient.cricketPrefabs = ambient.cicataPrefabs = new List<GameObject> { insect };
        ambient.insectMinDistanceApart = 2f;

        ambient.AccountForWeather(WeatherEnum.Thunderstorms);
        // Thunderstorms cut the bird trees to one. The insect total may come out as 4 or 2, so the
        // test keeps the actual sum for the spawn count.
        Assert.Equal(new IntRange(1, 1), ambient.numTreesToSpawnBirdsIn);
        int insects = ambient.numCricketsToSpawn.max + ambient.numCicatasToSpawn.max;
        Assert.True(insects == 4 || insects == 2, "insects " + insects);
        ambient.SpawnAmbientSounds();

        Assert.Equal(1, spawners.Count(s => s.HasBirdsInTree()));
        var spawned = Object.FindObjectsOfType<AmbientSoundInsectSpawner>().Select(x => x.transform).ToList();
        Assert.Equal(insects, spawned.Count);
        // Every spawned insect is put under an object named Garbage.
        Assert.All(spawned, t => Assert.True(t.parent.name == "Garbage" && t.position.x > 0f && t.position.x < 6f && Mathf.Abs(t.position.z) < 6f));
        Engine.Run(6f);
        Assert.Equal(0, spawners.Count(s => s.HasBirdsInTree()));
        Engine.Run(15f);
        Assert.Equal(1, spawners.Count(s => s.HasBirdsInTree()));

        // A range wider than one value is drawn once for each kind, not again on every loop check.
        var cricket = GameObject.CreateAsset("Cricket");
        cricket.AddComponent<AmbientSoundInsectSpawner>();
        var wide = Kit.Add<AmbientTreeController>("Wide");
        // Both kinds share one range of 1 to 400, and crickets get their own prefab so the two
        // kinds can be told apart by name.
        wide.numCricketsToSpawn = wide.numCicatasToSpawn = new IntRange(1, 400);
        wide.cricketPrefabs = new List<GameObject> { cricket };
        wide.cicataPrefabs = new List<GameObject> { insect };
        wide.SpawnAmbientSounds();
        // Re-rolled on every check, a 1..400 range passes 60 about once in a hundred; one draw, 85 times.
        var all = Object.FindObjectsOfType<AmbientSoundInsectSpawner>();
        int crickets = all.Count(x => x.name.StartsWith("Cricket"));
        // Insects from the first controller share the Insect prefab with the cicadas here, so
        // their count is subtracted before the cicadas are checked.
        Assert.True(crickets > 60 && all.Length - insects - crickets > 60, crickets + " crickets");
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OutsideRoomWithTwoChildCollidersBecomesARegisteredOutdoorTriggerRoom()
    {
        Kit.Reset();
        var creator = Kit.Add<ProceduralOutsideRoomCreator>("Garden");
        // CantSpawnKeys set on the creator must carry over to the ProceduralRoom read back below,
        // while enemy spawning stays allowed.
        creator.CantSpawnKeys = true;
        var info = creator.roomInfo = Box("Yard", Vector3.zero, new Vector3(4f, 4f, 4f), creator.transform).gameObject.AddComponent<RoomInfo>();
        // Both child boxes lie at x 10 and x 20, well outside the 4-unit yard box.
        var parts = new[] { Box("Lawn", new Vector3(10f, 0f, 0f), Vector3.one, info.transform), Box("Path", new Vector3(20f, 0f, 0f), Vector3.one, info.transform) };

        // SetupRoomInfo prepares the colliders first, and RegisterRoomInfo then adds the room to
        // RoomController.
        creator.SetupRoomInfo();
        creator.RegisterRoomInfo();

        var room = creator.GetComponent<ProceduralRoom>();
        Assert.True(room.IsOutside && room.CantSpawnKeys && !room.CantSpawnEnemies);
        Assert.Equal(LayerMask.NameToLayer(Layers.RoomColliders), info.gameObject.layer);
        Assert.True(info.GetComponent<Collider>().isTrigger);
        Assert.True(info.GetComponent<Rigidbody>().isKinematic);
        Assert.All(parts, p => Assert.True(p.isTrigger && p.GetComponent<RoomInfoChild>().roomInfo == info));
        // The three colliders are the yard box and both child boxes.
        Assert.Equal(3, info.GetColliders().Count);
        Assert.Equal(new[] { info }, Singleton<RoomController>.instance.GetRooms());
        Assert.Equal(0, info.GetRoomNumber());
        // The point at x 20 lies only in the Path child box, so IsPointInside has to count child
        // colliders. Because the room is outside, the point still isn't inside the house.
        Assert.True(info.IsOutside() && info.IsPointInside(new Vector3(20f, 0f, 0f)));
        Assert.False(Singleton<RoomController>.instance.IsPointInsideHouse(new Vector3(20f, 0f, 0f)));
    }

    [Fact]
    public void SaverRestoresEachKeyDoorsHiddenFurniture()
    {
        Kit.Reset();
        var saver = Kit.Add<ProceduralRoomSingleDoorSaver>("Room");
        var furniture = Kit.Go("Furniture", saver.transform);
        // Setup finds the furniture container by this tag, and the container's children are the
        // pieces whose states get saved.
        furniture.tag = Tags.ProceduralFurnitureTransform;
        var sofa = Kit.Go("Sofa", furniture.transform);
        var bed = Kit.Go("Bed", furniture.transform);
        var doorA = Kit.Add<ProceduralWall>("DoorA", saver.transform);
        var doorB = Kit.Add<ProceduralWall>("DoorB", saver.transform);
        saver.Setup();

        // Each key door keeps its own record: door A has the sofa hidden and door B has the bed
        // hidden. ShowAll runs between the saves so the second record starts with everything
        // visible.
        saver.SetCurrentKeyDoor(doorA);
        sofa.SetActive(false);
        saver.SaveFurnitureStates();
        saver.ShowAll();
        saver.SetCurrentKeyDoor(doorB);
        bed.SetActive(false);
        saver.SaveFurnitureStates();

        // ShowAll before each switch shows that SetCurrentKeyDoor hides the saved pieces itself.
        saver.ShowAll();
        saver.SetCurrentKeyDoor(doorA);
        Assert.Equal((false, true), (sofa.activeSelf, bed.activeSelf));
        saver.ShowAll();
        saver.SetCurrentKeyDoor(doorB);
        Assert.Equal((true, false), (sofa.activeSelf, bed.activeSelf));
    }

    [Fact]
    public void FloorPanelOfThreeSegmentsTakesTheFloorAndShowsAndHidesItsSegments()
    {
        Kit.Reset();
        var panel = Kit.Add<ProceduralFloorPanel>("Floor");
        var segments = Enumerable.Range(0, 3).Select(i => Kit.Add<MeshRenderer>("Segment" + i, panel.transform)).ToList();
        var stats = ScriptableObject.CreateInstance<ProceduralFloorStats>();
        stats.material = Mat("Oak");
        stats.surfaceInfo = ScriptableObject.CreateInstance<SurfaceInfoStats>();

        // Setup gathers the three MeshRenderer children as segments, and LoadFinalFloors then
        // gives them the material and surface info from the stats.
        panel.Setup();
        panel.LoadFinalFloors(stats);
        Assert.Same(stats.surfaceInfo, panel.GetProceduralSurfaceInfoStats());
        Assert.All(segments, s => Assert.Same(stats.material, s.sharedMaterial));
        panel.Show(false);
        Assert.All(segments, s => Assert.False(s.gameObject.activeSelf));
        // DestroyImmediate removes the segment at once, and CleanUp drops it from the list so that
        // Show(true) only touches the two segments left.
        Object.DestroyImmediate(segments[0].gameObject);
        panel.CleanUp();
        panel.Show(true);
        Assert.Equal(2, panel.GetFloorSegments().Count);
        Assert.True(segments[1].gameObject.activeSelf);
    }

    [Fact]
    public void KitchenPresetSwitchReplacesEachSlotOfAFourMaterialRenderer()
    {
        Kit.Reset();
        var stats = ScriptableObject.CreateInstance<K>();
        stats.source = new K.KitchenPresetSource { cabinetsMat = Mat("Cabinets"), doorsMats = Mat("Doors"), drawersMats = Mat("Drawers"), counterMat = Mat("Counter") };
        var preset = new K.KitchenPreset
        {
            cabinetsMat = Mat("WhiteCabinets"),
            doorsDrawersMats = new List<K.DoorsDrawersMats> { new K.DoorsDrawersMats { doorsMat = Mat("WhiteDoors"), drawersMat = Mat("WhiteDrawers") } },
            counterMats = new List<Material> { Mat("Marble") },
        };
        stats.presets = new List<K.KitchenPreset> { preset };
        var renderer = Kit.Add<MeshRenderer>("Kitchen");
        // These slots hold new materials that only share names with the source ones, so matching
        // has to be by name: Counter, Drawers and Cabinets map to the preset's only counter,
        // drawers and cabinet materials.
        renderer.sharedMaterials = new[] { Mat("Counter"), Mat("Glass"), Mat("Drawers"), Mat("Cabinets") };

        new K.ProceduralKitchenPresetsSelector(stats).SwitchRendererMaterial(renderer);

        // Glass matches no source material and stays as a per-renderer copy, which Unity names
        // with " (Instance)".
        Assert.Equal(new[] { "Marble", "Glass (Instance)", "WhiteDrawers", "WhiteCabinets" }, renderer.sharedMaterials.Select(m => m.name));
    }

    [Fact]
    public void BlacklightTogglerGraphRandomChildAndVanPointDoWhatTheirCommentsSay()
    {
        Kit.Reset();
        var lamp = Kit.Go("Lamp");
        var wall = Box("Wall", Vector3.zero, Vector3.one);
        var toggler = Kit.Add<ProceduralBlacklightGraphObjectToggler>("Toggler");
        toggler.targets = new List<ProceduralBlacklightGraphObject>
        {
            new ProceduralBlacklightGraphObject { target = lamp, state = ProceduralObjectTogglerState.Disable_Enable },
            new ProceduralBlacklightGraphObject { target = wall.gameObject, state = ProceduralObjectTogglerState.Scale, scaleMulti = new Vector3(2f, 1f, 4f) },
        };
        // Executing with true twice must scale the wall only once, giving (2,1,4) and not
        // (4,1,16). Disable_Enable hides the lamp on true, and false restores both targets.
        toggler.Execute(true);
        toggler.Execute(true);
        Assert.Equal((false, new Vector3(2f, 1f, 4f)), (lamp.activeSelf, wall.transform.localScale));
        toggler.Execute(false);
        Assert.Equal((true, Vector3.one), (lamp.activeSelf, wall.transform.localScale));

        var graph = new GridGraph { center = new Vector3(0f, 3f, 0f), nodeSize = 0.5f };
        // The graph takes x and z from the given centre but keeps its own height of 3 and node
        // size of 0.5.
        graph.SetBlacklightGraphProperties(new Vector3(5f, 9f, 7f), 40, 30);
        Assert.Equal((new Vector3(5f, 3f, 7f), 40, 30, 0.5f), (graph.center, graph.width, graph.depth, graph.nodeSize));

        var chooser = Kit.Add<ProceduralChooseRandomChild>("Chooser");
        chooser.children = Enumerable.Range(0, 3).Select(i => Kit.Go("Variant" + i, chooser.transform)).ToList();
        chooser.Choose();
        // Exactly one of the three variants stays active.
        Assert.Equal(1, chooser.children.Count(c => c.activeSelf));

        var van = Kit.Add<ProceduralVanStartingPoint>("Van");
        van.startingPoints = new List<GameObject> { Kit.Go("Front"), Kit.Go("Back") };
        van.playerOffsetFromStartingPoints = new List<Vector3> { Vector3.left, Vector3.right };
        // testMode with index 1 picks the second point and its matching offset instead of a random
        // one.
        van.testMode = true;
        van.testModeIndex = 1;
        Assert.Equal("Back", van.GetRandomStartingPoint().name);
        Assert.Equal(Vector3.right, van.GetPlayerOffsetFromStartingPoint());
    }

    [Fact]
    public void EditorDrawsStoryBoundsValidTreeCellsAndSelectedShakerRadius()
    {
        Kit.Reset();
        var story = Kit.Add<ProceduralHouseStory>("Story", Kit.Go("House").transform);
        story.houseGenerationBounds = new HouseGenerationBound { minRoomBounds = new Vector2(0f, 0f), maxRoomBounds = new Vector2(10f, 8f) };
        Call(story, "OnDrawGizmos");
        // The min and max bounds map onto x and z, and the outline runs clockwise from (0, 8) in
        // four red lines.
        Assert.Equal(new[] { "(0, 8)-(10, 8)", "(10, 8)-(10, 0)", "(10, 0)-(0, 0)", "(0, 0)-(0, 8)" },
            Gizmos.drawn.Select(d => $"({d.from.x}, {d.from.z})-({d.to.x}, {d.to.z})"));
        Assert.All(Gizmos.drawn, d => Assert.Equal(Color.red, d.color));

        Gizmos.drawn.Clear();
        // Cubes mark only the 16 cells outside the subtraction box, such as (-4, 2).
        Call(Area(2f, out _), "OnDrawGizmos");
        var cells = Gizmos.drawn.Where(d => d.shape == "Cube").Select(d => (d.center.x, d.center.z)).ToList();
        Assert.Equal(25 - 9, cells.Count);
        Assert.Contains((-4f, 2f), cells);
        Assert.Equal(new Vector3(10f, 2f, 10f), Gizmos.drawn.Last(d => d.shape == "WireCube").size);

        Gizmos.drawn.Clear();
        var shaker = Kit.Add<FurnitureShaker>("Shaker");
        // effectRadius is private, so it is set through reflection.
        typeof(FurnitureShaker).GetField("effectRadius", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(shaker, 3f);
        Call(shaker, "OnDrawGizmos");
        // Nothing is drawn unless the shaker is selected. When it is, a faint solid sphere and a
        // stronger wire sphere are drawn, both with radius 3.
        Assert.Empty(Gizmos.drawn);
        Call(shaker, "OnDrawGizmosSelected");
        Assert.Equal(new[] { "Sphere 3 0.15", "WireSphere 3 0.5" }, Gizmos.drawn.Select(d => $"{d.shape} {d.radius} {d.color.a}"));
    }
}
