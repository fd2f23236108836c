/*
 * xUnit checks of each script's observable results: every test calls Begin, builds its objects
 * through Setup, drives them with frames, held keys and contacts, and asserts scene indexes,
 * positions, flags, texts and destroyed objects. Hold sets one key and runs a single frame, so
 * that key is newly down or up in exactly that frame. GameObjects made by one test stay in the
 * shared list for later ones, which is why counts are taken against a baseline.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Setup;

// Input, Time and the loaded scene are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Keys set before earlier frames stay held; only this key changes.
    /// </summary>
    static void Hold(KeyCode key, bool down, Component script)
    {
        Input.SetKey(key, down);
        Frames(script, 1);
    }

    /// <summary>
    /// Each row gives a factory, the seconds before loading and the expected scene; the factory
    /// defers creation until after Begin.
    /// </summary>
    public static TheoryData<Func<Component>, int, int> Timers => new()
    {
        { () => Make<splahser>("splash"), 5, 1 },
        { () => Make<launcher>("timer"), 77, 3 },
        { () => Make<tolvl2>("timer"), 20, 5 },
        { () => Make<tolvl3>("timer"), 15, 7 },
        { () => Make<tolvl4>("timer"), 20, 9 },
    };

    [Theory, MemberData(nameof(Timers))]
    public void TimerLoadsItsSceneJustAfterItsSeconds(Func<Component> make, int seconds, int scene)
    {
        Begin(1);
        var timer = make();
        // With 1 s frames, splahser's row expects scene 0 after 5 frames and scene 1 after the
        // sixth.
        Frames(timer, seconds);
        Assert.Equal(0, Scene());
        Frames(timer, 1);
        Assert.Equal(scene, Scene());
    }

    [Fact]
    public void MenuClickLoadsLevelOnlyAfterClick()
    {
        Begin(0.02f);
        var menu = Menu();
        // The frame alone must not load; the click loads scene 2 at once, since Invoke calls its
        // listeners synchronously.
        Frames(menu, 1);
        Assert.Equal(0, Scene());
        menu.playbutton.onClick.Invoke();
        Assert.Equal(2, Scene());
    }

    [Fact]
    public void LevelPlayerMovesLiftsPlaysAndSpawnsSpears()
    {
        Begin(0.5f);
        var player = LevelPlayer();
        // Transforms start at the origin, so the expected (-4, 0, -4) after one 0.5 s frame is a
        // move of 4 units on both x and z.
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 1);
        Frames(player, 1);
        Assert.Equal("(-4.00, 0.00, -4.00)", player.transform.position.ToString());
        // Clearing the axes keeps the Space frame from moving x and z, so only y changes, to 5.
        Input.ResetInputAxes();
        Hold(KeyCode.Space, true, player);
        Assert.Equal("(-4.00, 5.00, -4.00)", player.transform.position.ToString());
        // B is newly down in this frame and reports key-up in the next, when it is released.
        Hold(KeyCode.B, true, player);
        Assert.True(player.ps.isPlaying);
        Hold(KeyCode.B, false, player);
        Assert.False(player.ps.isPlaying);
        int Copies() => UnityEngine.Object.FindObjectsOfType<Rigidbody>().Count(r => r.name == "rigidB(Clone)");
        // Copies from earlier tests may still be alive, so the count is compared with its value
        // before the LeftControl frame.
        var before = Copies();
        Hold(KeyCode.LeftControl, true, player);
        Assert.Equal(before + 1, Copies());
        // FindObjectsOfType walks objects in creation order and the copy's GameObject was made
        // last, so Last is the new copy.
        var copy = UnityEngine.Object.FindObjectsOfType<Rigidbody>().Last();
        Assert.Equal(player.transform.position, copy.position);
        // (0, 0, 1) is the transform's forward direction, which never rotates here.
        Assert.Equal(new Vector3(0, 0, 1), copy.velocity);
    }

    [Fact]
    public void LevelPlayerPicksUpAndLosesHoneyOnlyWithoutShield()
    {
        Begin(0.02f);
        var player = LevelPlayer();
        Frames(player, 1);
        // ParticleSystem starts playing and GameObjects start active, so this false shows the
        // first frame stopped and deactivated them.
        Assert.False(player.ps.isPlaying || player.gameshield.activeSelf || player.gamespear.activeSelf);
        Contact(player, "OnTriggerEnter", new GameObject("sphere_c"));
        Frames(player, 1);
        Assert.Equal("50", player.txt.text);
        Contact(player, "OnCollisionEnter", player.enemy);
        Contact(player, "OnCollisionEnter", player.spear);
        Assert.True(player.enemy == null && player.spear == null && player.gamespear.activeSelf);
        Contact(player, "OnCollisionEnter", player.shield);
        Assert.True(player.shield == null && player.gameshield.activeSelf && player.shieldactive);
        // With the shield taken, a second sphere_c trigger must leave honeybar at the 50 set by
        // the first.
        Contact(player, "OnTriggerEnter", new GameObject("sphere_c"));
        Assert.Equal(50, player.honeybar);
    }

    [Fact]
    public void LevelPlayerExitLoadsMenu()
    {
        Begin(0.02f);
        Contact(LevelPlayer(), "OnCollisionEnter", new GameObject("endone"));
        Assert.Equal(1, Scene());
    }

    [Fact]
    public void Controller2DMovesAndBreaksWallOnlyAfterShield()
    {
        Begin(0.5f);
        var player = Controller2D();
        Hold(KeyCode.RightArrow, true, player);
        Assert.Equal("(2.00, 0.00, 0.00)", player.transform.position.ToString());
        // Releases RightArrow so it does not also act in the following frames.
        Input.ResetInputAxes();
        Hold(KeyCode.LeftArrow, true, player);
        // LeftArrow stays held here; from (2, 0, 0), the expected (-2, 2, 0) means x fell by 4
        // over the two frames LeftArrow was held and y rose by 2 in the UpArrow frame.
        Hold(KeyCode.UpArrow, true, player);
        Assert.Equal("(-2.00, 2.00, 0.00)", player.transform.position.ToString());
        Contact(player, "OnCollisionEnter2D", player.wall);
        Assert.False(player.wall == null);
        Contact(player, "OnCollisionEnter2D", player.shield);
        Contact(player, "OnCollisionEnter2D", player.wall);
        Assert.True(player.shield == null && player.wall == null);
    }

    [Fact]
    public void AttackerPlaysFromQuarterOnceAndNeedsNoAnimator()
    {
        Begin(0.02f);
        var attacker = Attacker(true);
        var animator = attacker.GetComponent<Animator>();
        Frames(attacker, 1);
        // The tuple is state name, layer and normalized time; played is then cleared so the second
        // frame can show no further Play.
        Assert.Equal((string.Empty, 0, 0.25f), animator.played);
        animator.played = null;
        Frames(attacker, 1);
        Assert.Null(animator.played);
        // Passes if the frame throws nothing, since exceptions from scripts surface unwrapped
        // through Call.
        Frames(Attacker(false), 1);
    }

    [Fact]
    public void HudShowsHealthRedOnlyAtTenOrBelow()
    {
        Begin(0.02f);
        var level = LevelController();
        var healthy = LevelController();
        healthy.health = 11;
        // Each Frames call runs only its own object, so level keeps its default health while
        // healthy runs with 11.
        Frames(level, 1);
        Frames(healthy, 1);
        Assert.Equal(("10", Color.red, "25"), (level.hp.text, level.hp.color, level.eh.text));
        Assert.NotEqual(Color.red, healthy.hp.color);
    }

    [Fact]
    public void ShieldAndSpearFlagsAndWallOnlyInContactWithShield()
    {
        Begin(0.02f);
        var level = LevelController();
        var animator = level.GetComponent<Animator>();
        // F is set without a frame, so both F and E are newly down in the Hold frame.
        Input.SetKey(KeyCode.F, true);
        Hold(KeyCode.E, true, level);
        Assert.True(animator.GetBool("shieldactive") && level.shieldapply && animator.GetBool("spearactive"));
        // In this frame E is up and F is held but not newly down; all three flags are expected
        // false.
        Hold(KeyCode.E, false, level);
        Assert.False(animator.GetBool("shieldactive") || level.shieldapply || animator.GetBool("spearactive"));
        Contact(level, "OnCollisionEnter", level.wall);
        Frames(level, 1);
        // The exit message ends the wall contact before E is held, so the wall must survive.
        Contact(level, "OnCollisionExit", level.wall);
        Hold(KeyCode.E, true, level);
        Assert.False(level.wall == null);
        // E has been held since the previous frame when this contact arrives; the wall must be
        // gone after the next frame.
        Contact(level, "OnCollisionEnter", level.wall);
        Frames(level, 1);
        Assert.True(level.wall == null);
    }

    [Fact]
    public void PickupsHealAndBatsHurt()
    {
        Begin(0.02f);
        var level = LevelController();
        Contact(level, "OnCollisionEnter", level.honey);
        Contact(level, "OnCollisionEnter", level.shield);
        // The pickups bring health to 30, and the ten bat hits, five by collision and five by
        // trigger, must bring it to 20.
        Assert.True(level.honey == null && level.shield == null && level.health == 30);
        foreach (var bat in new[] { "bat1", "bat2", "bat3", "bat4", "bat5" })
        {
            Contact(level, "OnCollisionEnter", new GameObject(bat));
            Contact(level, "OnTriggerEnter", new GameObject(bat));
        }
        Assert.Equal(20, level.health);
    }

    [Fact]
    public void ParticleHitsHurtPlayerOrBossWhoDiesBelowZero()
    {
        Begin(0.02f);
        var level = LevelController();
        Contact(level, "OnParticleCollision", new GameObject("Particle System"));
        Contact(level, "OnParticleCollision", new GameObject("Particle System1"));
        // One hit each from Particle System and Particle System1 must leave health at 9 and
        // mamitohealth at 25.
        Assert.Equal((9, 25), (level.health, level.mamitohealth));
        Hold(KeyCode.E, true, level);
        for (int i = 0; i < 25; i++) Contact(level, "OnParticleCollision", new GameObject("Particle System6"));
        Frames(level, 1);
        // After 25 Particle System6 hits mamitohealth is 0 yet mamito still lives; the 26th hit
        // below is expected to destroy it and defelectionweapon.
        Assert.True(level.defelectionweapon.activeSelf && level.mamito != null && level.mamitohealth == 0);
        Contact(level, "OnParticleCollision", new GameObject("Particle System6"));
        Frames(level, 1);
        Assert.True(level.mamito == null && level.defelectionweapon == null);
    }

    [Fact]
    public void WalkerMovesOnSwappedAxesAndAnimatesOnlyWhileMoving()
    {
        Begin(0.5f);
        var walker = Walker();
        var animator = walker.GetComponent<Animator>();
        Input.SetAxis("Vertical", 1);
        Frames(walker, 1);
        Assert.True(animator.enabled);
        // Zeroing one axis instead of resetting input keeps the key state, so each frame moves
        // along one axis only.
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 1);
        Frames(walker, 1);
        Input.SetAxis("Horizontal", 0);
        // With both axes at 0 the Space frame is expected to disable the Animator, and the three
        // frames together end at (6, 10, -6).
        Hold(KeyCode.Space, true, walker);
        Assert.Equal("(6.00, 10.00, -6.00)", walker.transform.position.ToString());
        Assert.False(animator.enabled);
    }

    [Theory, InlineData("shield", 4), InlineData("endcy1", 6), InlineData("endcy2", 8)]
    public void WalkerContactLoadsItsScene(string name, int scene)
    {
        Begin(0.02f);
        // Each name must load its own scene: shield 4, endcy1 6, endcy2 8.
        Contact(Walker(), "OnCollisionEnter", new GameObject(name));
        Assert.Equal(scene, Scene());
    }
}
