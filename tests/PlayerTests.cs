/*
 * Drives the Shaman through player input and checks the results. Host.SetAxis holds an axis until
 * it is set back, Play.Press taps a key and steps one frame, and Host.Step advances time.
 * PlayerTests covers running, turning and jumping. PlayerActionTests covers masks, carrying and
 * throwing with the snakes, damage, death and respawn, death zones, god mode, pausing, the camera
 * and hook points. Results are read from the Shaman's fields and state, from objects counted by
 * name, and from counts of active objects carrying a tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PlayerTests
{

    [Fact]
    public void TheShamanRunsTurnsAndJumpsBackToIdle()
    {
        Play.NewGame();
        // Ten frames let the level settle before start is taken. Twenty-five frames of full right
        // input must gain more than 3 units and show RUN, with run particles and a walkEarth sound
        // live.
        Host.Step(10);
        Vector3 start = Shaman.transform.position;
        Host.SetAxis("Horizontal", 1);
        Host.Step(25);
        Assert.True(Shaman.transform.position.x > start.x + 3, "ran to " + Shaman.transform.position);
        Assert.Equal(Shaman_Controller.ShamanStates.RUN, Shaman.state);
        Assert.True(Live("RunParticle(Clone)") > 0);
        Assert.True(Live("Audio: walkEarth") > 0);
        // Holding left for 25 frames turns him round, to a y rotation within 20 degrees of 180.
        Host.SetAxis("Horizontal", -1);
        Host.Step(25);
        Assert.InRange(Shaman.transform.eulerAngles.y, 160f, 200f);
        Host.SetAxis("Horizontal", 0);
        Host.Step(5);

        // ground is taken after 5 idle frames. The jump must rise more than 1 unit in 10 frames,
        // and 100 frames later he is back on ground to two decimals, IDLE, with both particle
        // kinds gone.
        float ground = Shaman.transform.position.y;
        Play.Press("space");
        Host.Step(10);
        Assert.True(Shaman.transform.position.y > ground + 1, "jumped to " + Shaman.transform.position);
        Assert.True(Live("JumpOneShot(Clone)") > 0);
        Assert.True(Live("Audio: jump") > 0);
        Host.Step(100);
        Assert.Equal(ground, Shaman.transform.position.y, 2);
        Assert.Equal(Shaman_Controller.ShamanStates.IDLE, Shaman.state);
        Assert.Equal(0, Live("RunParticle(Clone)") + Live("JumpOneShot(Clone)"));
    }
}

public class PlayerActionTests
{
    static MaskController Masks { get { return Shaman_Mesh.Instance.maskController; } }
    /// <summary>
    /// Resources.FindObjectsOfTypeAll also returns inactive objects, so Objects sees masks and
    /// explosions in any state.
    /// </summary>
    static GameObject[] Objects(string name) { return Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().Where(o => o.name == name).ToArray(); }
    /// <summary>
    /// FindGameObjectsWithTag returns active objects only, so Shown counts the indicators currently
    /// displayed.
    /// </summary>
    static int Shown(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

    [Fact]
    public void TheMaskKeyThrowsMasksThatComeBackAndFireMasksFlyByForce()
    {
        Play.NewGame();
        Host.Step(10);
        // One throw spawns one mask at the source point, takes ammo from 5 to 4, and leaves four
        // MaskPower objects shown.
        Play.Press("x");
        var mask = Objects("MaskProjectile(Clone)").Single();
        Assert.Equal(Masks.maskSourcePoint.transform.position, mask.transform.position);
        Assert.Equal(4, Masks.MaskAmmo);
        Assert.Equal(4, Shown("MaskPower"));
        // Ten frames carry the mask more than 3 units ahead of the Shaman. Twenty more destroy it,
        // and 60 later the ammo is back to 5.
        Host.Step(10);
        Assert.True(mask.transform.position.x > Shaman.transform.position.x + 3);
        Host.Step(20);
        Assert.True(mask == null);
        Host.Step(60);
        Assert.Equal(5, Masks.MaskAmmo);

        // Fire ammo and the fire state are set by hand. After 30 frames a press throws a fire mask
        // moving right, which uses one of the two charges and leaves one MaskFire shown.
        Masks.MaskAmmoFire = 2;
        Masks.setMaskFireState();
        Host.Step(30);
        Play.Press("x");
        var fire = Objects("MaskProjectileFire(Clone)").Single();
        Assert.True(fire.rigidbody.velocity.x > 1);
        Assert.Equal(1, Masks.MaskAmmoFire);
        Assert.Equal(1, Shown("MaskFire"));
    }

    [Fact]
    public void TheSnakesPickUpAStoneAheadCarryItAndThrowIt()
    {
        Play.NewGame();
        var stone = GameObject.Find("Stone");
        // He runs left, the camera still to his right, and turns back with a tap.
        Shaman.transform.position = new Vector3(28, 1, 0);
        Host.Step(100);
        Host.SetAxis("Horizontal", -1);
        Host.Step(15);
        Host.SetAxis("Horizontal", 1);
        Host.Step();
        Host.SetAxis("Horizontal", 0);
        Host.Step(10);
        // With the stone ahead, c brings it within 40 frames onto the Shaman as its parent, within
        // 0.1 of the head load target. Walking right for ten frames keeps it parented.
        Play.Press("c");
        Host.Step(40);
        Assert.Equal(Shaman.transform, stone.transform.parent);
        Assert.True(Vector3.Distance(stone.transform.localPosition, Shaman.headLoadTarget.localPosition) < 0.1f);
        Host.SetAxis("Horizontal", 1);
        Host.Step(10);
        Host.SetAxis("Horizontal", 0);
        Assert.Equal(Shaman.transform, stone.transform.parent);

        // A second c unparents the stone and throws it right faster than 5. Within 300 frames it
        // is destroyed, leaving a single ExplosionRock clone.
        Play.Press("c");
        Host.Step(2);
        Assert.Null(stone.transform.parent);
        Assert.True(stone.rigidbody.velocity.x > 5);
        Host.Step(300);
        Assert.True(stone == null);
        Assert.Single(Objects("ExplosionRock(Clone)"));

        // The log is cleared so that a third c, with nothing carried, can be shown to enter
        // SNAKE_UNLOAD without logging the stone line.
        Host.Log.Clear();
        Play.Press("c");
        Assert.Equal(Shaman_Controller.SnakeStates.SNAKE_UNLOAD, Snakes_Animator.Instance.snakeState);
        Assert.False(Play.Logged("Es una piedra"));
    }

    [Fact]
    public void HitsLowerLifeAndTheFifthKillsThenTheShamanRespawnsAtTheCheckpoint()
    {
        Play.NewGame();
        // From x 18, 20 frames walking right reach the checkpoint. It stores the respawn point
        // (20, 3, 0), spawns one particle clone and changes colour within 10 frames.
        Shaman.transform.position = new Vector3(18, 1, 0);
        Host.SetAxis("Horizontal", 1);
        Host.Step(20);
        Host.SetAxis("Horizontal", 0);
        Assert.Equal(new Vector3(20, 3, 0), Shaman._respawnPosition);
        var checkpoint = Play.Find<MeshRenderer>("Checkpoint");
        Assert.Single(Objects("CheckpointParticles(Clone)"));
        Color before = checkpoint.material.color;
        Host.Step(10);
        Assert.NotEqual(before, checkpoint.material.color);

        // Two hits sent in the same frame cost only one life, 5 to 4, and four LifeGem objects
        // remain.
        Shaman.SendMessage("ApplyDamage", 1);
        Shaman.SendMessage("ApplyDamage", 1);
        Assert.Equal(4, Shaman.ShamanLife);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("LifeGem").Length);
        // After 110 frames, touching the Life pickup restores 5. Five hits spaced 110 frames apart
        // then kill him.
        Host.Step(110);
        Shaman.transform.position = GameObject.Find("Life").transform.position;
        Host.Step(2);
        Assert.Equal(5, Shaman.ShamanLife);
        for (int i = 0; i < 5; i++) { Shaman.SendMessage("ApplyDamage", 1); Host.Step(110); }

        // DIE is set with one death counted. Though moved to x 60, after 130 frames he respawns
        // IDLE at the checkpoint's x of 20 with life and masks at 5.
        Assert.Equal(Shaman_Controller.ShamanStates.DIE, Shaman.state);
        Assert.Equal(1, CoreManager.Gamedata.shamanDeaths);
        Shaman.transform.position = new Vector3(60, 1, 0);
        Host.Step(130);
        Assert.Equal((Shaman_Controller.ShamanStates.IDLE, 5, 5), (Shaman.state, Shaman.ShamanLife, Masks.MaskAmmo));
        Assert.Equal(20f, Shaman.transform.position.x, 1);
    }

    [Fact]
    public void ADeathZoneKillsAndReloadsTheZonesAroundTheRespawnPoint()
    {
        Play.NewGame();
        var zones = Shaman.shamanZones;
        var eagle = Play.Find<EagleIA>("Eagle");
        // zone3 is switched on and its enemies woken by hand. Falling into the Pit then kills the
        // Shaman, turns zone3 off and puts the eagle back to SLEEP.
        zones.zone3.active = true;
        CoreManager.Level.awakeEnemies("zona3");
        Host.Step(2);
        Assert.NotEqual(EagleIA.EagleStates.SLEEP, eagle.state);
        Shaman.transform.position = GameObject.Find("Pit").transform.position;
        Host.Step(2);
        Assert.Equal(Shaman_Controller.ShamanStates.DIE, Shaman.state);
        Assert.Equal((false, EagleIA.EagleStates.SLEEP), (zones.zone3.active, eagle.state));
    }

    [Fact]
    public void GodModeFliesWithBothAxesAndTakesNoDamage()
    {
        Play.NewGame();
        Host.SetAxis("Horizontal", -1);
        Host.Step(10);
        // g turns GodMode on. With both axes held, 10 frames move him more than 4 units up and
        // more than 4 to the left, damage of 3 leaves life at 5, and f4 turns the mode off.
        Play.Press("g");
        Assert.True(Shaman_Controller.GodMode);
        Vector3 start = Shaman.transform.position;
        Host.SetAxis("Vertical", 1);
        Host.SetAxis("Horizontal", -1);
        Host.Step(10);
        Assert.True(Shaman.transform.position.y > start.y + 4);
        Assert.True(Shaman.transform.position.x < start.x - 4);
        Shaman.SendMessage("ApplyDamage", 3);
        Assert.Equal(5, Shaman.ShamanLife);
        Host.SetAxis("Vertical", 0);
        Play.Press("f4");
        Assert.False(Shaman_Controller.GodMode);
    }

    [Fact]
    public void EscapePausesTheLevelAndResumeCarriesOn()
    {
        Play.NewGame();
        Host.Step(20);
        Play.Press("escape");
        // playTime is read once paused with timeScale 0, and 20 more frames leave it unchanged.
        // Resume restores timeScale 1 with the same Shaman instance.
        float left = Play.Find<LevelTimer>("Timer").playTime;
        Assert.Equal(("Pause", 0f), (Play.State, Time.timeScale));
        Assert.Contains("[Resume]", Host.Drawn);
        Host.Step(20);
        Assert.Equal(left, Play.Find<LevelTimer>("Timer").playTime);
        var shaman = Shaman;
        Play.Click("Resume");
        Assert.Equal(("Gameplay", 1f), (Play.State, Time.timeScale));
        Assert.True(shaman == Shaman_Controller.Instance && shaman != null);
        // Pausing again and choosing Main menu loads the MainMenu scene into the Menu state.
        Play.Press("escape");
        Play.Click("Main menu");
        Assert.Equal(("MainMenu", "Menu"), (Application.loadedLevelName, Play.State));
    }

    [Fact]
    public void TheCameraFollowsZonesSetItUpAndTheLimitsHoldTheShaman()
    {
        Play.NewGame();
        var camera = Play.Find<Shaman_Camera>("Main Camera");
        // At x 494, 200 frames settle the camera at (494, 4, -13). At x 510 it settles at (510, 7,
        // -20) instead.
        Shaman.transform.position = new Vector3(494, 1, 0);
        Host.Step(200);
        Assert.True(Vector3.Distance(new Vector3(494, 4, -13), camera.transform.position) < 0.1f);
        Shaman.transform.position = new Vector3(510, 1, 0);
        Host.Step(200);
        Assert.True(Vector3.Distance(new Vector3(510, 7, -20), camera.transform.position) < 0.1f);
        // Sent to x -50, he is held at x -20, and the camera goes back to height 4, depth 13 and
        // Y_locked 0.
        Shaman.transform.position = new Vector3(-50, 1, 0);
        Host.Step(2);
        Assert.Equal((4f, 13f, 0f), (camera.height, camera.depthDistance, camera.Y_locked));
        Assert.Equal(-20f, Shaman.transform.position.x);
    }

    [Fact]
    public void AHookPointIsOfferedOnlyFacingItsWay()
    {
        Play.NewGame();
        // Placed at x 486 without first facing right, he is offered no hook. After a one-frame tap
        // right and being placed again, he is. Facing left or standing at x 494 withdraws the
        // offer.
        Shaman.transform.position = new Vector3(486, 1, 0);
        Host.Step(2);
        Assert.False(Shaman.Shaman_can_hook);
        Host.SetAxis("Horizontal", 1);
        Host.Step(1);
        Host.SetAxis("Horizontal", 0);
        Shaman.transform.position = new Vector3(486, 1, 0);
        Host.Step(2);
        Assert.True(Shaman.Shaman_can_hook);
        // Turned the other way inside the trigger, it is no longer offered.
        Host.SetAxis("Horizontal", -1);
        Host.Step(1);
        Host.SetAxis("Horizontal", 0);
        Shaman.transform.position = new Vector3(486, 1, 0);
        Host.Step(2);
        Assert.False(Shaman.Shaman_can_hook);
        Shaman.transform.position = new Vector3(494, 1, 0);
        Host.Step(2);
        Assert.False(Shaman.Shaman_can_hook);
    }
}
