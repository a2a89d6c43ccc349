using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheGameStartsInTheMainMenu()
    {
        Play.Start();
        Assert.Equal("Menu", Play.State);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(new[] { "[New game (normal)]", "[New game (hardcore)]", "[Credits]" }, Host.Drawn);
    }

    [Theory]
    [InlineData("normal", "10:59")]
    [InlineData("hardcore", "07:59")]
    public void ANewGameOpensTemple01WithThatDifficultysTime(string difficulty, string shown)
    {
        Play.NewGame(difficulty);
        Assert.Equal(("temple01", "Gameplay"), (Application.loadedLevelName, Play.State));
        Host.Step(45);
        Assert.Equal(shown, Play.Find<GUIText>("Timer").text);
    }

    [Fact]
    public void WhenTheTimeRunsOutTheGameIsOverThenBackToTheMenu()
    {
        Play.NewGame();
        var timer = Play.Find<LevelTimer>("Timer");
        Play.Press("t");
        float stopped = timer.playTime;
        Host.Step(10);
        Assert.Equal(stopped, timer.playTime);
        Play.Press("t");
        timer.playTime = 0.05f;
        Host.Step(5);
        Assert.Equal(("gameover", "GameOver"), (Application.loadedLevelName, Play.State));
        Assert.Contains("[Main menu]", Host.Drawn);
        Play.Click("Main menu");
        Assert.Equal(("MainMenu", "Menu"), (Application.loadedLevelName, Play.State));
    }

    [Fact]
    public void WinningSavesTheBestTimeAndContinueOpensTheNextLevel()
    {
        Play.NewGame();
        Host.Step(100);
        var player = Scenes.Make("Walker", g => { g.tag = "Player"; g.AddComponent<CharacterController>(); });
        Scenes.Make("WinZone", g => { g.AddComponent<BoxCollider>().isTrigger = true; g.AddComponent<WinZone>(); g.transform.position = new Vector3(5, 0, 0); });
        player.GetComponent<CharacterController>().Move(new Vector3(5, 0, 0));
        Host.Step();
        Assert.Equal("GameWin", Play.State);
        Assert.Contains("Enemies killed: 0", Host.Drawn);
        float best = CoreManager.Gamedata.getBestTime("temple01");
        Assert.InRange(best, 2f, 2.1f);

        Play.Click("Continue");
        Assert.Equal(("cuspide_intro", "Gameplay", 1f), (Application.loadedLevelName, Play.State, Time.timeScale));
    }

    [Fact]
    public void CreditsPlayTheirPagesAndTheBonusOpensOnlyWhenUnlocked()
    {
        Play.Start();
        Play.Click("Bonus");
        Assert.Equal("Menu", Play.State);
        Play.Press("f9");
        Host.Step();
        Play.Click("Bonus");
        Assert.Equal(("Calendario", "Bonus"), (Application.loadedLevelName, Play.State));

        Play.Start();
        Play.Click("Credits");
        Assert.Equal("Credits", Application.loadedLevelName);
        var credits = Play.Find<FullCredits>("FullCredits");
        for (int i = 0; i < 50 * 200 && credits.state != FullCredits.CreditStates.credits30; i++) Host.Step();
        Assert.Equal(FullCredits.CreditStates.credits30, credits.state);
        Assert.True(credits.credits30.active);
        Play.Press("escape");
        Host.Step();
        Assert.Equal(("MainMenu", "Menu"), (Application.loadedLevelName, Play.State));
    }

    [Fact]
    public void DebugKeysOpenTheDebugMenuAndWinTheLevel()
    {
        Play.NewGame();
        Play.Press("f1");
        Assert.Equal("Debug", Play.State);
        Assert.Contains("[Back to game]", Host.Drawn);
        Play.Click("Back to game");
        Assert.Equal(("temple01", "Gameplay"), (Application.loadedLevelName, Play.State));
        Play.Press("f8");
        Assert.Equal("GameWin", Play.State);
    }

    class Sleeper : MonoBehaviour
    {
        public string last;
        void goToSleep() { last = "sleep"; }
        void goToAwake() { last = "awake"; }
    }

    [Fact]
    public void ZonesWakeAndSleepTheirEnemiesAndADeadEnemyIsForgotten()
    {
        Play.Start();
        Host.SceneBuilder = level => Enumerable.Range(0, 3).Select(i => Scenes.Make("Enemy" + i, g =>
        {
            g.AddComponent<EnemyBase>().zone = "zona" + (3 + i % 2);
            g.AddComponent<Sleeper>();
        })).ToList();
        Host.Load("temple01");
        var enemies = Enumerable.Range(0, 3).Select(i => GameObject.Find("Enemy" + i)).ToList();
        var zone = new GameObject("Zone3");
        zone.active = false;
        var player = Scenes.Make("Walker", g => { g.tag = "Player"; g.AddComponent<CharacterController>(); });
        Scenes.Make("Enter", g => { g.AddComponent<BoxCollider>().isTrigger = true; var a = g.AddComponent<ActivateZone>(); a.zone = zone; a.zona = 3; });
        Host.Step();
        Assert.True(zone.active);
        Assert.Equal(new[] { "awake", null, "awake" }, enemies.Select(e => e.GetComponent<Sleeper>().last));

        CoreManager.Level.KillEnemySingle(enemies[0].GetInstanceID());
        Scenes.Make("Leave", g => { g.AddComponent<BoxCollider>().isTrigger = true; var d = g.AddComponent<DesactivateZone>(); d.zone = zone; d.zona = 3; });
        Host.Step();
        Assert.False(zone.active);
        Assert.Equal(new[] { "awake", null, "sleep" }, enemies.Select(e => e.GetComponent<Sleeper>().last));
    }
}
