/*
 * Drives the game through its menus and level flow, using the Play and Host helpers to start
 * games, press keys, click labelled buttons and advance frames. It then checks the loaded level
 * name, Play.State and the drawn labels. Every test first calls Play.Start or Play.NewGame.
 */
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
        // Host.Drawn is compared as a sequence, so both the three menu labels and their order must
        // match.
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
        // The first press of t freezes playTime, which stays equal over ten steps; the second
        // press lets it run again.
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
        // The shaman is placed at x 596 and moved 4 units along x, reaching x 600; one further
        // step must then end the level in GameWin.
        Play.Shaman.transform.position = new Vector3(596, 1, 0);
        Play.Shaman.GetComponent<CharacterController>().Move(new Vector3(4, 0, 0));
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
        // Before f9 is pressed, the Bonus click leaves the menu unchanged; after f9 and one step
        // the same click opens the bonus level.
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
        // The loop is capped at 50 * 200 = 10000 steps, so a credits sequence that never reaches
        // credits30 fails the assert below instead of hanging.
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

    [Fact]
    public void ZonesWakeAndSleepTheirEnemiesOnly()
    {
        Play.NewGame();
        var eagle = Play.Find<EagleIA>("Eagle");
        var guardian = Play.Find<GSIA>("StoneGuardian");
        var zone3 = Play.Shaman.shamanZones.zone3;
        Play.Shaman.transform.position = new Vector3(45, 1, 0);
        Host.Step(2);
        Assert.True(zone3.active);
        // At x 45 zone3 is active and the eagle is in FINDHOME, while the stone guardian stays in
        // SLEEP.
        Assert.Equal((EagleIA.EagleStates.FINDHOME, GSIA.GuardianStoneStates.SLEEP), (eagle.state, guardian.state));
        Play.Shaman.transform.position = new Vector3(96, 1, 0);
        Host.Step(2);
        Assert.False(zone3.active);
        Assert.Equal(EagleIA.EagleStates.SLEEP, eagle.state);
    }
}
