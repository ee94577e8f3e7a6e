/*
 * Checks the gameplay scripts one at a time on top of the MainApp scene. Each test builds bare
 * objects with Make, Body and Explosion, sets the script's public fields, then sends the messages
 * the engine would send (OnEffect, OnTriggerEnter) or holds keys and moves the cursor. It then
 * steps frames at 0.02 s each and reads back transforms, velocities, colours, spawned copies and
 * the sound manager's log. Copies are found through Spawned, which relies on Instantiate keeping
 * the prefab's name.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static GameFlowTests;

public class GameplayTests
{
    /// <summary>
    /// Kept so the celebration test can watch the win menu.
    /// </summary>
    readonly MainApp app;

    /// <summary>
    /// The same start as GameFlowTests: reset, the MainApp scene and two frames, so the sound log
    /// and level start from the same state.
    /// </summary>
    public GameplayTests()
    {
        Engine.Reset();
        app = Host.BuildMainAppScene();
        Engine.Frames(2);
    }

    static void Scale(Component part, float size) => part.transform.localScale = new Vector3(size, size, size);

    /// <summary>
    /// A bare collider; the bodies built here differ only by name and size unless a test adds
    /// components.
    /// </summary>
    static Collider Body(string name, float size = 1f)
    {
        Collider body = new GameObject(name).AddComponent<Collider>();
        Scale(body, size);
        return body;
    }

    /// <summary>
    /// The ParticleEmitter starts with emit true, so a copy found with emit false shows the script
    /// switched it off.
    /// </summary>
    static GameObject Explosion(string name)
    {
        GameObject explosion = new GameObject(name);
        explosion.AddComponent<ParticleEmitter>();
        return explosion;
    }

    // The copies of a prefab, which keep its name.
    static T[] Spawned<T>(Component prefab) where T : Component =>
        Object.FindObjectsOfType(typeof(T)).Cast<T>()
            .Where(part => part.gameObject.name == prefab.gameObject.name && part.gameObject != prefab.gameObject).ToArray();

    /// <summary>
    /// The player needs its own Collider so that the foods and menions can be handed
    /// player.collider.
    /// </summary>
    static Player MakePlayer(int cType, float size)
    {
        Player player = Make<Player>();
        player.gameObject.AddComponent<Collider>();
        player.cType = cType;
        player.explosion = Explosion("Medium explosion");
        Scale(player, size);
        return player;
    }

    /// <summary>
    /// mType 20 is the black type in these tests.
    /// </summary>
    static Food BlackFood(Celebration celebration)
    {
        Food food = Make<Food>();
        food.mType = 20;
        food.explosion = Explosion("Big explosion");
        food.celebration = celebration;
        return food;
    }

    /// <summary>
    /// The fountain and both bursts start inactive so the test can see the celebration switch them
    /// on. Instantiate copies fields shallowly, so a spawned copy shares these same objects.
    /// </summary>
    static Celebration CelebrationPrefab()
    {
        Celebration celebration = Make<Celebration>();
        celebration.fountain = new GameObject("Fountain") { active = false };
        celebration.redXplode = Explosion("Red");
        celebration.redXplode.active = false;
        celebration.blueXplode = Explosion("Blue");
        celebration.blueXplode.active = false;
        return celebration;
    }

    [Fact]
    public void ThePlayerGrowsOnItsColourKeepsItsSizeOnBlackAndShrinksUntilItExplodesAndTheLevelIsLost()
    {
        // The loaded level gives the gong at the head of the expected sound log and a level to
        // reload after the loss.
        Application.LoadLevel("Level0");
        Engine.Frame();
        Player player = MakePlayer(1, 0.5f);

        // From 0.5, growing on its own colour and keeping its size on black give 0.7. From 29.9
        // the same growth stops at 30.
        player.SendMessage("OnEffect", 1);
        player.SendMessage("OnEffect", 20);
        Assert.Equal(0.7f, player.transform.localScale.x, 5);
        Scale(player, 29.9f);
        player.SendMessage("OnEffect", 1);
        Assert.Equal(30f, player.transform.localScale.x);

        Scale(player, 0.5f);
        // From 0.5, four mismatched hits leave the player alive with no explosion copy, and the
        // fifth destroys it and spawns one.
        for (int hit = 0; hit < 4; hit++)
        {
            player.SendMessage("OnEffect", 2);
        }
        Engine.Frame();
        Assert.True(player);
        Assert.Empty(Spawned<ParticleEmitter>(player.explosion.transform));

        player.SendMessage("OnEffect", 2);
        Engine.Frame();
        Assert.False(player);
        Assert.False(Assert.Single(Spawned<ParticleEmitter>(player.explosion.transform)).emit);
        // Expected in order: the load's gong, five absorb_1, and the medium explosion.
        Assert.Equal(new[] { "gong", "absorb_1", "absorb_1", "absorb_1", "absorb_1", "absorb_1", "explode_med" }, Played<SoundManager>());

        // 105 frames are 2.1 s, past the two-second delay, so the level reloads and a second gong
        // sounds.
        Engine.Frames(105);
        Assert.Equal(2, Played<SoundManager>().Count(name => name == "gong"));
    }

    [Fact]
    public void FoodSpinsDriftsAndFeedsThePlayerThenExplodesUnlessItIsBlackAndThePlayerSmall()
    {
        // With timeMod 90, 50 frames (1 s) turn the food 90° about y. Its x of 5 × 0.98^50 ≈ 1.82
        // and z of 0.4 × (1 − 0.98^50) ≈ 0.25 match moving 2% of the way to (0, 0, 0.4) each
        // frame.
        Food food = Make<Food>();
        food.timeMod = 90f;
        food.mType = 1;
        food.explosion = Explosion("Small explosion");
        food.transform.position = new Vector3(5, 0, 0);
        Engine.Frames(50);
        Assert.Equal(90f, food.transform.localEulerAngles.y, 3);
        Assert.Equal(5 * Math.Pow(0.98, 50), food.transform.position.x, 3);
        Assert.Equal(0.4 * (1 - Math.Pow(0.98, 50)), food.transform.position.z, 3);

        // Same colour: the player grows from 1 to 1.2 and the food is destroyed, leaving an
        // explosion copy that no longer emits.
        Player player = MakePlayer(1, 1f);
        food.SendMessage("OnTriggerEnter", player.collider);
        Engine.Frame();
        Assert.Equal(1.2f, player.transform.localScale.x, 5);
        Assert.False(food);
        Assert.False(Assert.Single(Spawned<ParticleEmitter>(food.explosion.transform)).emit);

        Celebration celebration = CelebrationPrefab();
        // A player at 1.2 is too small for the black food: it survives five frames and the player
        // is unchanged.
        Food black = BlackFood(celebration);
        black.SendMessage("OnTriggerEnter", player.collider);
        Engine.Frames(5);
        Assert.True(black);
        Assert.Equal(1.2f, player.transform.localScale.x, 5);

        // At size 3 the black food is eaten, and exactly one Celebration copy is expected.
        Scale(player, 3f);
        black.SendMessage("OnTriggerEnter", player.collider);
        Engine.Frame();
        Assert.False(black);
        Assert.Single(Spawned<Celebration>(celebration));
        // No gong is expected, because this test loads no level.
        Assert.Equal(new[] { "absorb_2", "explode_big", "applause" }, Played<SoundManager>());
    }

    [Fact]
    public void TheCelebrationBurstsRedThenBlueThenTheLevelIsWon()
    {
        Celebration celebration = CelebrationPrefab();
        Food black = BlackFood(celebration);
        black.SendMessage("OnTriggerEnter", MakePlayer(0, 3f).collider);
        // Red and blue are read from the prefab because the copy shares them. One frame after the
        // hit, the fountain and red are on and blue is still off.
        Engine.Frame();
        ParticleEmitter red = (ParticleEmitter)celebration.redXplode.GetComponent(typeof(ParticleEmitter));
        ParticleEmitter blue = (ParticleEmitter)celebration.blueXplode.GetComponent(typeof(ParticleEmitter));
        Assert.True(celebration.fountain.active && red.gameObject.active && red.emit);
        Assert.False(blue.gameObject.active);

        // 6 frames (0.12 s) later red stops and blue starts; after 6 more (0.24 s) blue stops too.
        Engine.Frames(6);
        Assert.False(red.emit);
        Assert.True(blue.gameObject.active && blue.emit);

        Engine.Frames(6);
        Assert.False(blue.emit);
        Assert.False(app.winMenu.active);

        // The win menu stays hidden at 60 frames after the hit (1.2 s) and is shown by 64 (1.28
        // s), with time frozen.
        Engine.Frames(48);
        Assert.False(app.winMenu.active);
        Engine.Frames(4);
        Assert.True(app.winMenu.active);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void AMenionFeedsWhatItTouchesAndExplodesOnlyOnTheSpirit()
    {
        // With timeMod 90, 50 frames (1 s) turn the menion 90° about z, and y decays as 5 ×
        // 0.98^50.
        Menion menion = Make<Menion>();
        menion.timeMod = 90f;
        menion.mType = 2;
        menion.explosion = Explosion("Menion explosion");
        menion.transform.position = new Vector3(0, 5, 0);
        Engine.Frames(50);
        Assert.Equal(90f, menion.transform.localEulerAngles.z, 3);
        Assert.Equal(5 * Math.Pow(0.98, 50), menion.transform.position.y, 3);

        // Another menion, a food and a goop are each touched without effect, so the menion is
        // still alive after the frame.
        Collider[] harmless = { Body("Other menion"), Body("Food"), Body("Goop") };
        harmless[0].gameObject.AddComponent<Menion>();
        harmless[1].gameObject.AddComponent<Food>();
        harmless[2].gameObject.AddComponent<Goop>();
        foreach (Collider other in harmless)
        {
            menion.SendMessage("OnTriggerEnter", other);
        }
        Engine.Frame();
        Assert.True(menion);

        // Touching the player changes its size from 1 to 0.9, then the menion is destroyed and
        // leaves a non-emitting explosion copy.
        Player player = MakePlayer(1, 1f);
        menion.SendMessage("OnTriggerEnter", player.collider);
        Engine.Frame();
        Assert.Equal(0.9f, player.transform.localScale.x, 5);
        Assert.False(menion);
        Assert.False(Assert.Single(Spawned<ParticleEmitter>(menion.explosion.transform)).emit);
    }

    [Fact]
    public void GoopChangesTheWorldSpeedWhileGreenIsInsideIt()
    {
        // The world is inactive, so its own Update never runs and modSpeed changes only through
        // the goop.
        RotateWorld world = new GameObject("World") { active = false }.AddComponent<RotateWorld>();
        Goop goop = Make<Goop>();
        goop.world = world;
        goop.speedMod = 2f;
        Collider green = Body("Green");

        // The two bodies differ only by name. Red leaves modSpeed at 1, while Green sets it to
        // speedMod and resets it to 1 on exit. Only the entries play sounds: speedUp for 2 and
        // speedDown for 0.5.
        goop.SendMessage("OnTriggerEnter", Body("Red"));
        Assert.Equal(1f, world.modSpeed);
        goop.SendMessage("OnTriggerEnter", green);
        Assert.Equal(2f, world.modSpeed);
        goop.SendMessage("OnTriggerExit", green);
        Assert.Equal(1f, world.modSpeed);
        goop.speedMod = 0.5f;
        goop.SendMessage("OnTriggerEnter", green);
        Assert.Equal(0.5f, world.modSpeed);
        Assert.Equal(new[] { "speedUp", "speedDown" }, Played<SoundManager>());
    }

    [Fact]
    public void TheInstantiatorSpawnsOnAScreenEdgeEveryRateSeconds()
    {
        // Placed far from the screen edges so that the prefab itself can never pass the edge
        // check.
        Collider pickup = Body("Pickup");
        pickup.transform.position = new Vector3(100, 100, 100);
        Instantiator spawner = Make<Instantiator>();
        spawner.obj = pickup.gameObject;
        spawner.rate = 1f;

        // With rate 1, none exist after 45 frames (0.9 s) and three after 160 frames (3.2 s),
        // which fits spawns near 1, 2 and 3 s.
        Engine.Frames(45);
        Assert.Empty(Spawned<Collider>(pickup));
        Engine.Frames(115);
        Collider[] spawned = Spawned<Collider>(pickup);
        Assert.Equal(3, spawned.Length);
        foreach (Collider copy in spawned)
        {
            Vector3 at = copy.transform.position;
            Assert.True(Math.Abs(at.x) == 8 && Math.Abs(at.y) <= 6 || Math.Abs(at.y) == 6 && Math.Abs(at.x) <= 8, at.ToString());
            Assert.Equal(0f, at.z);
        }
    }

    [Fact]
    public void TheWorldInstantiatorSpawnsOnTheWorldsSphereAsItsChild()
    {
        Collider pickup = Body("Pickup");
        GameObject world = new GameObject("World");
        world.transform.position = new Vector3(1, 2, 3);
        WorldInstantiator spawner = Make<WorldInstantiator>();
        spawner.obj = pickup.gameObject;
        spawner.world = world;
        spawner.rate = 1f;

        // 60 frames (1.2 s) give one copy, 7.8 units from the world's centre and parented to the
        // world.
        Engine.Frames(60);
        Transform spawned = Assert.Single(Spawned<Collider>(pickup)).transform;
        Assert.Equal(7.8f, (spawned.position - world.transform.position).magnitude, 3);
        Assert.Same(world.transform, spawned.parent);
    }

    [Fact]
    public void TheMouseSpiritShiftsGearsFollowsTheCursorAndAnswersMatchesAndMismatches()
    {
        MoveSpiritMouse2 spirit = Make<MoveSpiritMouse2>();
        spirit.cam = Make<Camera>();
        spirit.selectedEffect = new GameObject("Selected");
        spirit.proFade = Make<Renderer>().gameObject;
        spirit.conFade = Make<Renderer>().gameObject;
        spirit.penaltyTime = 1f;
        spirit.transform.position = new Vector3(0, 0, 0.5f);
        // With the camera at the origin, the cursor (800, 600) maps to the world point (8, 6).
        Input.mousePosition = new Vector3(800, 600, 0);

        // The gear, read off one frame's step toward the cursor at (8, 6).
        float Gear()
        {
            float before = spirit.transform.position.x;
            Engine.Frame();
            Assert.Equal(0.5f, spirit.transform.position.z, 3);
            return (spirit.transform.position.x - before) / ((8 - before) * Time.deltaTime * spirit.mouseFollowSpeed);
        }

        // Idle the gear is 0.1. A button press gives 2 and shows the selected effect.
        Assert.Equal(0.1f, Gear(), 3);
        Assert.False(spirit.selectedEffect.active);
        Input.mouseDown.Add(0);
        Assert.Equal(2f, Gear(), 3);
        Assert.True(spirit.selectedEffect.active);

        // A match leaves the scale at 1 and gives a speed of 1.05 and a proFade alpha of 0.01.
        // Then four mismatches bring the scale to 0.3 and the speed from 0.01 to 0.005, with gear
        // 0.25 until the 1 s penalty has passed (50 frames), and gear 2 after it.
        spirit.SendMessage("OnEffect", 0);
        Assert.Equal(1f, spirit.transform.localScale.x);
        Assert.Equal(1.05f, spirit.mouseFollowSpeed, 5);
        Assert.Equal(0.01f, spirit.proFade.renderer.material.color.a, 5);

        spirit.mouseFollowSpeed = 0.01f;
        for (int hit = 0; hit < 4; hit++)
        {
            spirit.SendMessage("OnEffect", 1);
        }
        Assert.Equal(0.3f, spirit.transform.localScale.x, 5);
        Assert.Equal(0.005f, spirit.mouseFollowSpeed, 5);
        Assert.Equal(0.25f, Gear(), 3);
        Engine.Frames(50);
        Assert.Equal(2f, Gear(), 3);

        // The next match grows the scale from 0.3 to 0.4 and lowers conFade from 0.3 to 0.29,
        // leaving proFade at 0.01.
        spirit.conFade.renderer.material.color = new Color(0, 0, 0, 0.3f);
        spirit.SendMessage("OnEffect", 0);
        Assert.Equal(0.4f, spirit.transform.localScale.x, 5);
        Assert.Equal(0.29f, spirit.conFade.renderer.material.color.a, 5);
        Assert.Equal(0.01f, spirit.proFade.renderer.material.color.a, 5);
        Assert.Equal(new[] { "explode_small", "wrongColor", "wrongColor", "wrongColor", "wrongColor", "explode_small" }, Played<SoundManager>());
    }

    [Fact]
    public void TheRaySpiritGoesWhereTheRayUnderTheCursorHitsAndStaysOnAMiss()
    {
        MoveSpiritMouse mover = Make<MoveSpiritMouse>();
        mover.spirit = new GameObject("Spirit").transform;
        mover.cam = Make<Camera>();
        // The cursor (500, 350) gives the ray origin (2, 1, −10) pointing along +z. The sphere of
        // radius 1 at (2, 1, 0) is hit 9 units on, at (2, 1, −1). The cursor (0, 0) starts at (−8,
        // −6, −10) and misses, so the spirit stays put.
        mover.cam.transform.position = new Vector3(0, 0, -10);
        Body("Ground", 2f).transform.position = new Vector3(2, 1, 0);

        Input.mousePosition = new Vector3(500, 350, 0);
        Engine.Frame();
        Assert.Equal(new Vector3(2, 1, -1), mover.spirit.position);

        Input.mousePosition = new Vector3(0, 0, 0);
        Engine.Frame();
        Assert.Equal(new Vector3(2, 1, -1), mover.spirit.position);
    }

    [Fact]
    public void TheKeySpiritDriftsTowardItsRuneOnlyWhileItsKeyIsHeld()
    {
        MoveSpirit rune = Make<MoveSpirit>();
        rune.spirit = new GameObject("Spirit").transform;
        rune.spirit.position = new Vector3(0, 0, 5);
        rune.transform.position = new Vector3(4, 0, 0);

        // With no key held, nothing moves. Holding "t" moves x by 0.08, 2% of the 4 units to the
        // rune, while z goes to −2.
        Engine.Frame();
        Assert.Equal(new Vector3(0, 0, 5), rune.spirit.position);
        Input.keysHeld.Add("t");
        Engine.Frame();
        Assert.Equal(0.08f, rune.spirit.position.x, 5);
        Assert.Equal(-2f, rune.spirit.position.z);
    }

    [Fact]
    public void TheButterflyIgnoresItsTwoCollidersAndFlysTowardTheSpirit()
    {
        MoveButterfly butterfly = Make<MoveButterfly>();
        butterfly.gameObject.AddComponent<Collider>();
        butterfly.gameObject.AddComponent<Rigidbody>();
        butterfly.noCollide1 = Body("Wall");
        butterfly.noCollide2 = Body("Floor");
        butterfly.spirit = new GameObject("Spirit").transform;
        butterfly.spirit.position = new Vector3(3, 4, 0);
        butterfly.followSpeed = 5f;

        // One frame records (butterfly, wall) then (butterfly, floor) as ignored pairs. The spirit
        // at (3, 4) gives a unit direction of (0.6, 0.8), times followSpeed 5, so the velocity is
        // (3, 4).
        Engine.Frame();
        Assert.Equal(new[] { butterfly.noCollide1, butterfly.noCollide2 }, Physics.ignored.Select(pair => pair[1]));
        Assert.All(Physics.ignored, pair => Assert.Same(butterfly.collider, pair[0]));
        Assert.Equal(3f, butterfly.rigidbody.velocity.x, 5);
        Assert.Equal(4f, butterfly.rigidbody.velocity.y, 5);
    }

    [Fact]
    public void TheDudeMovesUpDownLeftAndRightWithWSAD()
    {
        MoveDude dude = Make<MoveDude>();
        dude.gameObject.AddComponent<Rigidbody>();
        dude.moveSpeed = 3f;

        foreach ((string key, Vector3 velocity) in new[] { ("w", new Vector3(0, 3, 0)), ("s", new Vector3(0, -3, 0)), ("a", new Vector3(-3, 0, 0)), ("d", new Vector3(3, 0, 0)) })
        {
            // Held keys persist across frames, so the previous key is cleared before each check.
            Input.keysHeld.Clear();
            Input.keysHeld.Add(key);
            Engine.Frame();
            Assert.Equal(velocity, dude.rigidbody.velocity);
        }
    }

    [Fact]
    public void TheWorldTurnsAgainstTheBallAndTheBallSinksAndFloatsFromItsStartingDepth()
    {
        RotateWorld world = Make<RotateWorld>();
        world.playerObj = new GameObject("Ball").transform;
        world.playerObj.position = new Vector3(0, 0, -8);
        world.playerObj.localScale = new Vector3(2, 2, 2);
        world.rotateSpeed = 50f;
        world.ballRollSpeed = 100f;
        world.modSpeed = 2f;
        world.sinkRate = 10f;
        world.floatRate = 1f;

        Input.keysHeld.Add("w");
        Input.keysHeld.Add("d");
        // With modSpeed 2 and deltaTime 0.02, one frame of w+d turns the world by 50 × 2 × 0.02 =
        // 2° per axis and rolls the ball 4°. s+a then undoes the world's turn.
        Engine.Frame();
        Assert.Equal(new Vector3(-2, 2, 0), world.transform.localEulerAngles);
        Assert.Equal(new Vector3(4, -4, 0), world.playerObj.localEulerAngles);
        Input.keysHeld.Clear();
        Input.keysHeld.Add("s");
        Input.keysHeld.Add("a");
        Engine.Frame();
        Assert.Equal(new Vector3(0, 0, 0), world.transform.localEulerAngles);

        // Sink and Float are sent without frames. Fifty Sink calls stop at −5. One Float moves the
        // ball by 0.02 (floatRate × deltaTime), and 200 more stop back at the starting depth, −8.
        for (int frame = 0; frame < 50; frame++)
        {
            world.SendMessage("Sink");
        }
        Assert.Equal(-5f, world.playerObj.position.z);
        world.SendMessage("Float");
        Assert.Equal(-5.02f, world.playerObj.position.z, 5);
        for (int frame = 0; frame < 200; frame++)
        {
            world.SendMessage("Float");
        }
        Assert.Equal(-8f, world.playerObj.position.z);
    }

    [Fact]
    public void RotateSpinsOnYAtTimeModDegreesASecond()
    {
        Rotate spinner = Make<Rotate>();
        spinner.timeMod = 45f;

        // 100 frames are 2 s, so a timeMod of 45 gives 90°.
        Engine.Frames(100);
        Assert.Equal(90f, spinner.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void TheFaderDarkensTheWashToAboutHalfAndClearsItAgainEachCancellingTheOther()
    {
        Fader fader = Make<Fader>();
        GUITexture wash = fader.gameObject.AddComponent<GUITexture>();
        wash.color = new Color(0, 0, 0, 0.3f);

        // A FadeIn sent after a FadeOut wins, so after one frame the alpha is already below 0.3.
        // Left to run, a fade out settles near 0.48 and a fade in near 0.02.
        fader.SendMessage("FadeOut");
        fader.SendMessage("FadeIn");
        Engine.Frame();
        Assert.True(wash.color.a < 0.3f);

        fader.SendMessage("FadeOut");
        Engine.Frames(20000);
        Assert.InRange(wash.color.a, 0.48f, 0.4801f);

        fader.SendMessage("FadeIn");
        Engine.Frames(20000);
        Assert.InRange(wash.color.a, 0.0199f, 0.02f);
    }
}
