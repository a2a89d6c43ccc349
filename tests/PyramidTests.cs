/*
 * Runs the pyramid levels that Play.Open loads by index: the intro cutscene, the boss fight and
 * the ending, plus an older boss prototype reached from a new game. Most tests loop over
 * Host.Step, record states, camera shake magnitude and live objects, then assert on what was seen,
 * so the presence and order of events are checked rather than their exact frames. Boss and Timer
 * look up their objects anew on every use, so each test reads the scene it loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PyramidTests
{
    static Q_AI Boss { get { return GameObject.Find("QBoss").GetComponent<Q_AI>(); } }
    static LevelTimer Timer { get { return Play.Find<LevelTimer>("Timer"); } }

    [Fact]
    public void TheIntroCameraFliesItsPathLooksAtTheShamanAndHandsBack()
    {
        // Level 2 opens with the intro camera on, the main camera off and the timer OFF. By frame
        // 100 the camera is on TRAVEL more than 5 units from (-30, 15, -20). By frame 210 it is in
        // WAIT, looking at the Shaman. By frame 320 the main camera is back and the timer is ON.
        Play.Open(2);
        var intro = GameObject.Find("Camera2");
        var main = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        Assert.Equal((true, false, LevelTimer.TimerStates.OFF), (intro.camera.enabled, main.enabled, Timer.state));
        Host.Step(100);
        Assert.Equal(CameraFSM.CameraStates.TRAVEL, intro.GetComponent<CameraFSM>().state);
        Assert.True(Vector3.Distance(intro.transform.position, new Vector3(-30, 15, -20)) > 5);
        Host.Step(110);
        Assert.Equal(CameraFSM.CameraStates.WAIT, intro.GetComponent<CameraFSM>().state);
        Assert.Equal(GameObject.Find("Shaman").transform, intro.GetComponent<LazyLookAt>().lookAt);
        Host.Step(110);
        Assert.Equal((false, true, LevelTimer.TimerStates.ON), (intro.camera.enabled, main.enabled, Timer.state));
    }

    [Fact]
    public void TheIntroCutscenePlaysItsChainAndStartsTheBossFight()
    {
        Play.Open(1);
        var intro = GameObject.Find("IntroBoss").GetComponent<IntroBossController>();
        var seen = new System.Collections.Generic.HashSet<IntroBossController.IntroBossStates>();
        bool shook = false, camera5 = false;
        // The loop ends once another scene loads, or after 1200 frames. Camera5 is looked up only
        // while the intro scene is still loaded.
        for (int i = 0; i < 1200 && Application.loadedLevelName == "cuspide_intro"; i++)
        {
            seen.Add(intro.state);
            Host.Step();
            shook |= CameraShake.magnitude > 1;
            if (Application.loadedLevelName == "cuspide_intro") camera5 |= GameObject.Find("Camera5").camera.enabled;
        }
        // Superset only requires that all six states were visited, in any order, alongside any
        // others.
        Assert.Superset(new System.Collections.Generic.HashSet<IntroBossController.IntroBossStates>
        {
            IntroBossController.IntroBossStates.SHAMAN_UP_PYRAMID, IntroBossController.IntroBossStates.MOVEMENT_MOON,
            IntroBossController.IntroBossStates.ENABLE_ECLIPSE_RAYS, IntroBossController.IntroBossStates.ENABLE_QUAKE,
            IntroBossController.IntroBossStates.ENABLE_DESTROY_PYRAMID, IntroBossController.IntroBossStates.Q_SHOW
        }, seen);
        Assert.True(shook && camera5);
        Assert.Equal(("cuspide", "Gameplay"), (Application.loadedLevelName, Play.State));
    }

    [Fact]
    public void TheBossTravelsItsPathsAndAttacksWithFeathersRushesAndFire()
    {
        Play.Open(2);
        var boss = Boss;
        var states = new System.Collections.Generic.List<Q_AI.MrQStates>();
        Vector3 rushAim = Vector3.zero;
        float cameraHeight = 0;
        int feathers = 0;
        // Up to 3000 frames record each change of boss state, stopping at the first FIRE_ATTACK.
        // When RUSH_ATTACK starts, the look target and the camera height are captured on that
        // frame.
        for (int i = 0; i < 3000; i++)
        {
            Host.Step();
            feathers = System.Math.Max(feathers, Live("FeatherQ1(Clone)") + Live("FeatherQ2(Clone)"));
            if (states.Count == 0 || states[states.Count - 1] != boss.state)
            {
                states.Add(boss.state);
                if (boss.state == Q_AI.MrQStates.RUSH_ATTACK)
                {
                    rushAim = boss.Q_MoveController.Q_LookAtController.lookAt.position;
                    cameraHeight = Play.Find<Shaman_Camera>("Main Camera").height;
                }
            }
            if (states.Contains(Q_AI.MrQStates.FIRE_ATTACK)) break;
        }
        // Any states before PREPARE are skipped, and the next six must follow in exactly this
        // order.
        Assert.Equal(new[] { Q_AI.MrQStates.PREPARE, Q_AI.MrQStates.TRAVEL, Q_AI.MrQStates.WAIT, Q_AI.MrQStates.FEATHER_ATTACK, Q_AI.MrQStates.SAVEGUARD, Q_AI.MrQStates.RETRACT },
            states.SkipWhile(s => s != Q_AI.MrQStates.PREPARE).Take(6));
        Assert.InRange(feathers, 1, 100);
        Assert.Contains(Q_AI.MrQStates.RUSH_ATTACK, states);
        Assert.Equal(new Vector3(25, 2, 0), rushAim);
        Assert.Equal(20f, cameraHeight);

        var shaman = Shaman_Controller.Instance;
        // Two frames after the Shaman goes to x 0, the fire's damage object is inactive and his
        // life is full. Within 150 frames the fire hurts him.
        var fire = GameObject.Find("BreathFire").transform.Find("FireQDamage").gameObject;
        shaman.transform.position = new Vector3(0, 1, 0);
        Host.Step(2);
        Assert.Equal((false, 5), (fire.active, shaman.ShamanLife));
        Host.Step(150);
        Assert.True(shaman.ShamanLife < 5);
    }

    [Fact]
    public void AStoneOnTheBossTakesOneLifeAndTheLastOneEndsTheFight()
    {
        Play.Open(2);
        // The first 330 frames pass the point at which the intro camera hands back control.
        Host.Step(330);
        var qBase = Play.Find<Q_Base>("Quetzalcoatl");
        var q = GameObject.Find("QCollider");
        Play.Press("c");
        Host.Step(40);
        var stone = Shaman.snakeLoad.stoneController.gameObject;
        // While the stone is carried, the boss collider rests on it for three frames without
        // effect: life and the QLifeGem count stay at 10 and the stone survives.
        for (int i = 0; i < 3; i++) { q.transform.position = stone.transform.position; Host.Step(); }
        Assert.Equal((10, true, 10), (qBase.life, stone != null, GameObject.FindGameObjectsWithTag("QLifeGem").Length));
        Play.Press("c");
        Host.Step(2);
        // Once thrown, the same contact takes life to 9, sets DAMAGE and removes one gem. A Stone
        // then placed on the collider takes no further life.
        q.transform.position = stone.transform.position;
        Host.Step(2);
        Assert.Equal((9, Q_AI.MrQStates.DAMAGE), (qBase.life, Boss.state));
        Assert.Equal(9, GameObject.FindGameObjectsWithTag("QLifeGem").Length);
        GameObject.Find("Stone").transform.position = GameObject.Find("QCollider").transform.position;
        Host.Step(2);
        Assert.Equal(9, qBase.life);

        // The dispenser raises a guardian; the snakes pick it up and throw it at the boss.
        Host.Step(330);
        // Life is set to 1 so that one hit with the thrown guardian ends the fight. The two
        // positions bring the Shaman to the dispenser and then beside the raised guardian.
        qBase.life = 1;
        Shaman.transform.position = new Vector3(-10, 1, 0);
        Host.Step(3);
        Shaman.transform.position = new Vector3(-8.5f, 1, 0);
        Host.Step(3);
        Play.Press("c");
        Host.Step(40);
        Play.Press("c");
        Host.Step(2);
        var thrown = GameObject.Find("ThrowGuardian(Clone)");
        Assert.True(thrown.rigidbody.velocity.x > 5);
        thrown.transform.position = GameObject.Find("QCollider").transform.position;
        Host.Step(2);
        // DIE follows within 2 frames. After 110 more, cuspide_end is loaded, currentLevel is 3
        // and a best time under 300 is stored for cuspide.
        Assert.Equal(Q_AI.MrQStates.DIE, Boss.state);
        Host.Step(110);
        Assert.Equal(("cuspide_end", 3), (Application.loadedLevelName, CoreManager.Gamedata.currentLevel));
        Assert.True(CoreManager.Gamedata.getBestTime("cuspide") < 300);
    }

    [Fact]
    public void TheEndingFadesTheBossWithQuakesAndShowsTheEndThenTheWin()
    {
        Play.Open(3);
        var end = GameObject.Find("EndBoss").GetComponent<EndBossController>();
        bool shook = false;
        // Over the first 300 frames the shake must exceed 1 and qEnd must be inactive. By frame
        // 600 theEnd is shown in GameWin, and Continue leads to Credits.
        for (int i = 0; i < 300; i++) { Host.Step(); shook |= CameraShake.magnitude > 1; }
        Assert.True(shook);
        Assert.False(end.qEnd.active);
        Host.Step(300);
        Assert.True(end.theEnd.active);
        Assert.Equal("GameWin", Play.State);
        Play.Click("Continue");
        Assert.Equal(("Credits", "Credits"), (Application.loadedLevelName, Play.State));
    }

    [Fact]
    public void AFastStoneKnocksAColumnAndBreaksAWallAndQuakesShakeTheCamera()
    {
        Play.Open(2);
        Host.Step(330);
        var column = GameObject.Find("Column");
        var wall = GameObject.Find("Wall");
        var wallParent = GameObject.Find("WallParent");
        var stone = GameObject.Find("Stone");
        // A stone at (-13, 3, 0) thrown left at speed 20 is destroyed within 10 frames. It starts
        // the column's animation, removes its BoxCollider and shakes the camera.
        stone.transform.position = new Vector3(-13, 3, 0);
        stone.rigidbody.velocity = new Vector3(-20, 2, 0);
        Host.Step(10);
        Assert.True(stone == null);
        Assert.True(column.animation.isPlaying);
        Assert.Null(column.GetComponent<BoxCollider>());
        Assert.True(CameraShake.magnitude > 1);
        stone = GameObject.Find("Stone");
        // The next Stone, only set down at (-24, 0.5, 0), leaves the wall alone. Thrown at speed
        // 20 from (-21, 3, 0), it starts the destruction.
        stone.transform.position = new Vector3(-24, 0.5f, 0);
        Host.Step(10);
        Assert.False(wall.GetComponent<WallDestroy>().activeDestruction);
        stone.transform.position = new Vector3(-21, 3, 0);
        stone.rigidbody.velocity = new Vector3(-20, 2, 0);
        Host.Step(10);
        Assert.True(wall.GetComponent<WallDestroy>().activeDestruction);
        var quakes = GameObject.Find("Quakes");
        Host.Step(100);
        bool rumbled = false, shook = false;
        // After 100 settling frames, 1000 frames must bring a CameraShakeSound object and a shake
        // above 5. Destroying Quakes then lets the shake fall below 0.05 within 300 frames, and
        // WallParent is gone by then.
        for (int i = 0; i < 1000; i++)
        {
            Host.Step();
            rumbled |= Live("Audio: CameraShakeSound") > 0;
            shook |= CameraShake.magnitude > 5;
        }
        Assert.True(rumbled && shook);
        Object.Destroy(quakes);
        Host.Step(300);
        Assert.True(CameraShake.magnitude < 0.05f);
        Assert.True(wallParent == null);
    }

    [Fact]
    public void TheOldBossPrototypeCyclesItsAttacks()
    {
        Play.NewGame();
        // At x 530, 1000 frames must log Attack1 to Attack4, first seen in that order, and no
        // other line starting with Attack.
        Shaman.transform.position = new Vector3(530, 1, 0);
        Host.Step(1000);
        var attacks = Host.Log.Where(l => l.StartsWith("Attack")).Distinct().ToList();
        Assert.Equal(new[] { "Attack1", "Attack2", "Attack3", "Attack4" }, attacks);
    }
}
