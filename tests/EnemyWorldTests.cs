/*
 * Exercises enemy-world behaviour in a simulated scene: doors reacting to enemy trigger parts, the
 * crawl rattle, forced enemies created by room setup, furniture shaking, wall breaking, patrol
 * path requests and path ending conditions. Enemies start at Away and are then moved to the
 * origin, where the door's collider sits, so contact begins on a later physics step. Engine.Run
 * advances simulated time, and Engine.exceptions collects anything thrown by components while it
 * runs. Every test starts with Kit.Reset so objects and singletons from earlier tests do not leak
 * in.
 */
using System;
using System.Linq;
using NodeCanvas.Tasks.Actions;
using Pathfinding;
using UnityEngine;
using Xunit;

public class EnemyWorldTests
{
    /// <summary>
    /// Five units along z keeps a 0.5 radius trigger well clear of the door's thin box at the
    /// origin until a test moves the enemy to zero.
    /// </summary>
    static readonly Vector3 Away = new Vector3(0f, 0f, 5f);

    static DoorObject Door()
    {
        var door = Kit.Add<DoorObject>("Door");
        door.gameObject.layer = LayerMask.NameToLayer(Layers.Doors);
        // A 1 by 2 by 0.1 box centred at the origin is what the enemy's trigger sphere overlaps
        // once it is moved to zero.
        door.gameObject.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 0.1f);
        return door;
    }

    // An enemy away from the door, with a trigger child holding T.
    static T EnemyPart<T>(out Enemy enemy) where T : Component
    {
        enemy = Kit.Add<Enemy>("Enemy");
        enemy.transform.position = Away;
        // The part is a child of the enemy, so moving the enemy transform carries the trigger with
        // it.
        return Trigger<T>("Part", enemy.transform, 0.5f);
    }

    static T Trigger<T>(string name, Transform parent, float radius) where T : Component
    {
        var go = Kit.Go(name, parent);
        var sphere = go.AddComponent<SphereCollider>();
        sphere.isTrigger = true;
        sphere.radius = radius;
        // Unity sends trigger messages only when one of the two colliders has a Rigidbody, and the
        // door has none.
        go.AddComponent<Rigidbody>();
        return go.AddComponent<T>();
    }

    static MyAudioEventData Sound()
    {
        var sound = ScriptableObject.CreateInstance<MyAudioEventData>();
        // One short clip gives the sound asset something to play, and AudioSource.played then
        // records each play.
        sound.clips = new[] { AudioClip.Create("clip", 100, 1, 100, false) };
        return sound;
    }

    static float Yaw(Component c)
    {
        // DeltaAngle maps the local yaw into -180 to 180, so a yaw of 358 reads as -2. The rattle
        // checks depend on this signed value.
        return Mathf.DeltaAngle(0f, c.transform.localEulerAngles.y);
    }

    [Fact]
    public void AttackingEnemyOpensDoorAndOpensItAgainAfterOneToTwoSeconds()
    {
        Kit.Reset();
        var door = Door();
        EnemyPart<EnemyDoorCollider>(out var enemy);
        enemy.isInAttackingNode = true;
        // The first 0.1 seconds let the part settle away from the door, so the move to zero
        // produces a fresh trigger enter.
        Engine.Run(0.1f);
        enemy.transform.position = Vector3.zero;
        Engine.Run(0.7f);
        Assert.True(door.IsOpen());
        // Abs accepts a swing either way, and the precision argument checks 90 to two decimal
        // places.
        Assert.Equal(90f, Mathf.Abs(Yaw(door)), 2);
        door.Close();
        Engine.Run(0.2f);
        // 0.2 seconds after Close the door is fully shut and not yet reopening.
        Assert.False(door.IsOpening() || door.IsOpen());
        // RunUntil must see IsOpening turn true within another 1.2 seconds, so an attacking enemy
        // still in contact reopens the door by itself.
        Assert.True(Engine.RunUntil(door.IsOpening, 1.2f));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void DoorColliderSparesUnopenedAndLockedDoorsAndForgetsADoorItLeft()
    {
        Kit.Reset();
        var door = Door();
        EnemyPart<EnemyDoorCollider>(out var enemy);
        Engine.Run(0.1f);
        enemy.transform.position = Vector3.zero;
        Engine.Run(0.3f);
        // A non-attacking enemy leaves a never-opened door alone.
        Assert.False(door.HasBeenOpened());
        enemy.transform.position = Away;
        door.isLockedByKey = enemy.isInAttackingNode = true;
        Engine.Run(0.1f);
        enemy.transform.position = Vector3.zero;
        Engine.Run(0.3f);
        // Attacking is not enough when the door is locked by key.
        Assert.False(door.HasBeenOpened());

        enemy.transform.position = Away;
        door.isLockedByKey = enemy.isInAttackingNode = false;
        // Opening and closing the door once by hand marks it as opened. This is the only
        // difference from the first pass, and it lets the non-attacking enemy reopen the door
        // below.
        door.Open(door.transform, true);
        door.Close();
        Engine.Run(0.6f);
        enemy.transform.position = Vector3.zero;
        Engine.Run(0.1f);
        Assert.True(door.IsOpening());
        enemy.transform.position = Away;
        // The enemy leaves before the door is closed again, and 2.5 seconds pass without it
        // reopening, so the collider must no longer act on a door whose trigger it has left.
        Engine.Run(0.6f);
        door.Close();
        Engine.Run(2.5f);
        Assert.False(door.IsOpening() || door.IsOpen());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void CrawlingEnemyRattlesClosedDoorBothWaysWithSoundsUntilItDies()
    {
        Kit.Reset();
        var door = Door();
        var crawl = EnemyPart<EnemyDoorCrawl>(out var enemy);
        crawl.slitherSound = Sound();
        crawl.rattleSound = Sound();
        // Only a spawned enemy makes the crawl rattle, as the next test shows.
        enemy.Spawn(EnemyMinionType.Spiderling, 7);
        Engine.Run(0.1f);
        enemy.transform.position = Vector3.zero;
        Engine.Step();
        // The first step after contact turns the door by a small positive yaw between 1.49 and
        // 2.41, and two plays are already recorded.
        Assert.InRange(Yaw(door), 1.49f, 2.41f);
        Assert.Equal(2, AudioSource.played.Count);
        Engine.Run(0.06f);
        // Within 0.06 seconds the yaw flips to the matching negative range, and no new sound has
        // played yet.
        Assert.InRange(Yaw(door), -2.41f, -1.49f);
        Assert.Equal(2, AudioSource.played.Count);
        Engine.Run(0.06f);
        // A third play arrives within the next 0.06 seconds, so the rattle keeps sounding while it
        // shakes the door.
        Assert.Equal(3, AudioSource.played.Count);
        // Zero health must stop the rattle and deactivate the crawl part within one step.
        enemy.health = 0f;
        Engine.Step();
        Assert.False(crawl.rattle);
        Assert.False(crawl.gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void CrawlIgnoresUnspawnedEnemyAndStopsWhenDoorOpens()
    {
        Kit.Reset();
        var door = Door();
        var crawl = EnemyPart<EnemyDoorCrawl>(out var enemy);
        Engine.Run(0.1f);
        enemy.transform.position = Vector3.zero;
        Engine.Run(0.1f);
        Assert.False(crawl.rattle);
        // An unspawned enemy touching the door leaves rattle off and the yaw at exactly 0.
        Assert.Equal(0f, Yaw(door));
        enemy.transform.position = Away;
        enemy.Spawn(EnemyMinionType.Spiderling, 8);
        Engine.Run(0.1f);
        enemy.transform.position = Vector3.zero;
        Engine.Run(0.1f);
        Assert.True(crawl.rattle);
        // Opening the door must clear rattle on the very next step.
        door.Open(Kit.Go("Player").transform, false);
        Engine.Step();
        Assert.False(crawl.rattle);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void RoomsSetupTurnsForcedPiecesIntoEnemiesWithTheNextPackIds()
    {
        Kit.Reset();
        var painting = Kit.Add<WallPainting>("Painting");
        painting.gameObject.AddComponent<ForceEnemy>().enemyType = ForcedEnemyType.CursedPainting;
        var clock = Kit.Add<WallClock>("Clock");
        clock.gameObject.AddComponent<ForceEnemy>().enemyType = ForcedEnemyType.CursedClock;
        var infested = Kit.Add<Corpse>("Infested");
        infested.gameObject.AddComponent<ForceEnemy>().enemyType = ForcedEnemyType.InfestedCorpse;
        var parasitic = Kit.Add<Corpse>("Parasitic");
        parasitic.gameObject.AddComponent<ForceEnemy>().enemyType = ForcedEnemyType.ParasiticCorpsex1;
        var room = Kit.Add<ProceduralRoom>("Room");
        Kit.Add<RoomInfo>("Info", room.transform);
        Engine.Run(0.1f);
        // Forced pieces are not turned into enemies just by the scene running; that waits for
        // SetupRooms.
        Assert.Null(painting.GetComponent<Enemy>());

        // PackId is read just before setup so that the expected ids do not depend on what earlier
        // tests used.
        int first = ForceEnemy.PackId;
        room.RegisterRoomInfo();
        Singleton<RoomController>.instance.SetupRooms();
        // CursedPainting becomes the WallPainting minion type. The other forced types keep
        // matching names.
        Assert.Equal(EnemyMinionType.WallPainting, painting.GetComponent<Enemy>().minionType);
        Assert.Equal(EnemyMinionType.CursedClock, clock.GetComponent<Enemy>().minionType);
        Assert.Equal(EnemyMinionType.InfestedCorpse, infested.GetComponent<Enemy>().minionType);
        Assert.Equal(EnemyMinionType.ParasiticCorpsex1, parasitic.GetComponent<Enemy>().minionType);
        // Pack ids run from first to first + 3 in the order these pieces were created.
        Assert.Equal(new[] { first, first + 1, first + 2, first + 3 }, new[] { painting.GetComponent<Enemy>().packId, clock.GetComponent<Enemy>().packId, infested.GetComponent<Enemy>().packId, parasitic.GetComponent<Enemy>().packId });
        // The parasitic corpse is expected to be spawned and alive right after setup.
        Assert.True(parasitic.GetComponent<Enemy>().hasEnemySpawned && parasitic.GetComponent<Enemy>().IsAlive());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ShakerShakesChairAndPaintingThenPutsTheirRotationsBack()
    {
        Kit.Reset();
        // Each piece sits on the Furniture layer with a box collider, the setup the shaker is
        // expected to find within its radius.
        GameObject Piece(string name, Vector3 position)
        {
            var go = Kit.Go(name);
            go.layer = LayerMask.NameToLayer(Layers.Furniture);
            go.AddComponent<BoxCollider>();
            go.transform.position = position;
            return go;
        }
        var chair = Piece("Chair", new Vector3(1f, 0f, 0f));
        chair.transform.localEulerAngles = new Vector3(0f, 30f, 0f);
        var painting = Piece("Painting", new Vector3(0f, 1f, 1f));
        painting.AddComponent<WallPainting>();
        var far = Piece("Far", new Vector3(9f, 0f, 0f));
        var shaker = Kit.Add<FurnitureShaker>("Shaker");
        var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
        // effectRadius and effectDuration are private, so they are set by reflection to 3 and 0.1.
        typeof(FurnitureShaker).GetField("effectRadius", flags).SetValue(shaker, 3f);
        typeof(FurnitureShaker).GetField("effectDuration", flags).SetValue(shaker, 0.1f);

        // The chair at distance 1 and the painting at about 1.41 from the origin lie inside radius
        // 3, while Far at 9 lies outside it.
        Engine.Run(0.5f);
        Assert.Single(chair.GetComponents<FurnitureShakerEffect>());
        Assert.True(chair.transform.localEulerAngles != new Vector3(0f, 30f, 0f));
        var tilt = painting.transform.localEulerAngles;
        // The wall painting may only tilt about z, with its x and y angles left at zero.
        Assert.True(new Vector3(tilt.x, tilt.y, 0f) == Vector3.zero && tilt.z != 0f, tilt.ToString());
        Assert.Null(far.GetComponent<FurnitureShakerEffect>());

        // After two more seconds the shaker must disable itself, remove every effect and restore
        // the exact angles: the chair's 30 degree yaw and the painting's zero rotation.
        Engine.Run(2f);
        Assert.False(shaker.enabled);
        Assert.Null(chair.GetComponent<FurnitureShakerEffect>());
        Assert.Null(painting.GetComponent<FurnitureShakerEffect>());
        Assert.True(chair.transform.localEulerAngles == new Vector3(0f, 30f, 0f), chair.transform.localEulerAngles.ToString());
        Assert.True(painting.transform.localEulerAngles == Vector3.zero);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void BreakerShattersWallPartsNearTheContactWithFallingRocks()
    {
        Kit.Reset();
        // The breaker is expected to spawn one of these prefabs, so the list must be filled before
        // it runs.
        Singleton<Prefabs>.instance.FallingRocks = new[] { GameObject.CreateAsset("FallingRocks1"), GameObject.CreateAsset("FallingRocks2") };
        var wall = Kit.Go("Wall");
        var parts = new DefaultObject[4];
        for (int i = 0; i < parts.Length; i++)
        {
            parts[i] = Kit.Add<DefaultObject>("Part" + i, wall.transform);
            parts[i].gameObject.AddComponent<BoxCollider>();
            // Four parts sit at x 0 to 3 under Wall, each with a box collider.
            parts[i].transform.position = new Vector3(i, 0f, 0f);
        }
        // The breaker's trigger sphere of radius 0.3 starts at x -3, away from the wall, so the
        // move to -0.7 produces contact on the next step.
        var breaker = Trigger<HackWallBreaker>("Breaker", null, 0.3f);
        breaker.transform.position = new Vector3(-3f, 0f, 0f);
        breaker.Setup(1.5f);
        Engine.Run(0.1f);
        breaker.transform.position = new Vector3(-0.7f, 0f, 0f);
        Engine.Step();

        // Only parts 0 and 1 at x 0 and 1 are taken out of the wall. Parts 2 and 3 keep Wall as
        // parent.
        Assert.Equal(new Transform[] { null, null, wall.transform, wall.transform }, parts.Select(p => p.transform.parent));
        var rocks = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("FallingRocks")).Select(t => t.position).OrderBy(p => p.x);
        // Each broken part gets rocks one unit above its position, at (0, 1, 0) and (1, 1, 0).
        Assert.Equal(new[] { new Vector3(0f, 1f, 0f), new Vector3(1f, 1f, 0f) }, rocks);
        Engine.Run(0.5f);
        // Half a second later part 1 has moved past x 1 and below y 0, while part 2 has not moved.
        Assert.True(parts[1].transform.position.x > 1f && parts[1].transform.position.y < 0f);
        Assert.Equal(new Vector3(2f, 0f, 0f), parts[2].transform.position);
        Engine.Run(3f);
        // Unity's overloaded == reports destroyed objects as null, so part 0 is gone after 3 more
        // seconds while part 2 remains.
        Assert.True(parts[0] == null && parts[2] != null);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void BreakerBreaksABreakableObjectWhole()
    {
        Kit.Reset();
        Singleton<Prefabs>.instance.FallingRocks = new[] { GameObject.CreateAsset("FallingRocks1"), GameObject.CreateAsset("FallingRocks2") };
        var crate = Kit.Add<BreakableObject>("Crate");
        crate.gameObject.AddComponent<BoxCollider>();
        crate.brokenPrefab = GameObject.CreateAsset("BrokenCrate");
        var breaker = Trigger<HackWallBreaker>("Breaker", null, 0.3f);
        breaker.transform.position = new Vector3(-3f, 0f, 0f);
        breaker.Setup(1.5f);
        Engine.Run(0.1f);
        breaker.transform.position = new Vector3(-0.7f, 0f, 0f);
        Engine.Step();
        // The whole crate is destroyed and replaced by a clone of brokenPrefab, and no falling
        // rocks are spawned.
        Assert.True(crate == null);
        Assert.NotNull(GameObject.Find("BrokenCrate(Clone)"));
        Assert.Null(GameObject.Find("FallingRocks1(Clone)") ?? GameObject.Find("FallingRocks2(Clone)"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void PatrolAsksTheSeekerForOnePathThroughARandomPointOfEachRoom()
    {
        Kit.Reset();
        void AddRoom(int i)
        {
            var room = Kit.Add<ProceduralRoom>("Room" + i);
            var info = Kit.Add<RoomInfo>("Info", room.transform);
            info.gameObject.AddComponent<BoxCollider>().size = new Vector3(4f, 3f, 4f);
            // Rooms sit 10 apart along x, each with a 4 by 3 by 4 box centred at y 1.5.
            info.transform.position = new Vector3(10f * i, 1.5f, 0f);
            room.RegisterRoomInfo();
        }
        for (int i = 0; i < 3; i++)
        {
            AddRoom(i);
        }
        var agent = Kit.Go("Agent");
        // Run receives the agent transform while the Enemy and Seeker sit on its child. The
        // request below must start from the child's position (1, 0, 2).
        var enemy = Kit.Add<Enemy>("Body", agent.transform);
        enemy.transform.position = new Vector3(1f, 0f, 2f);
        var seeker = enemy.gameObject.AddComponent<Seeker>();
        Engine.Run(0.1f);

        var patrol = new EnemyRoomPatrol();
        // Run returns null, and the seeker must receive a single request with paths for every
        // target.
        Assert.Null(patrol.Run(agent.transform));
        Assert.True(seeker.lastStart == enemy.transform.position && seeker.lastPathsForAll);
        Assert.Equal(3, seeker.lastTargets.Length);
        for (int i = 0; i < 3; i++)
        {
            Vector3 target = seeker.lastTargets[i];
            // A 4 wide box has half extents of 2, so each random point lies within 2 of x = 10 i
            // and z = 0. y is flattened to 0 although the box centre is at 1.5.
            Assert.True(Mathf.Abs(target.x - 10f * i) <= 2f && Mathf.Abs(target.z) <= 2f && target.y == 0f, target.ToString());
        }
        AddRoom(3);
        // The same patrol run again after a fourth room is registered still asks for three
        // targets.
        patrol.Run(agent.transform);
        Assert.Equal(3, seeker.lastTargets.Length);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void PathEndsAtTheEndNodeOrNearTheTargetOnTheGroundPlane()
    {
        Kit.Reset();
        PathNode Node(float x, float y, float z)
        {
            return new PathNode { node = new GraphNode { position = new Vector3(x, y, z) } };
        }
        var end = Node(9f, 0f, 9f);
        var path = new ABPath { endNode = end.node };
        var ab = new ABPathEndingCondition(path);
        Assert.True(ab.TargetFound(end));
        // Only the path's own end node object matches. A different node at the same position does
        // not.
        Assert.False(ab.TargetFound(Node(9f, 0f, 9f)));
        // A null path is rejected at construction.
        Assert.Throws<ArgumentNullException>(() => new ABPathEndingCondition(null));

        var custom = new CustomEndingCondition(path, new Vector3(2f, 5f, 3f), 0.25f);
        // The custom condition compares positions on the ground plane. (2.1, 0, 3.1) is about 0.14
        // from (2, 3) in x and z and matches despite the y gap of 5.
        Assert.True(custom.TargetFound(Node(2.1f, 0f, 3.1f)));
        Assert.False(custom.TargetFound(Node(2f, 0f, 5f)));
        // (2, 0, 5) is 2 away and (2.3, 5, 3) is 0.3 away, both beyond 0.25. Because 0.3 squared
        // would be below 0.25, the 0.25 acts as a plain distance.
        Assert.False(custom.TargetFound(Node(2.3f, 5f, 3f)));
    }
}
