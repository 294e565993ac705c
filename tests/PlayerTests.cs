/*
 * Checks what a player sees, scene by scene, through the Play base class. Each test starts at
 * Intro and clicks or hovers objects by name. It then asserts on the scene name, the lines of the
 * text screen, the console lines that sounds and links print, and PlayerPrefs values.
 */
using UnityEngine;
using Xunit;

// One test for each thing a player does.
public class PlayerTests : Play
{
    [Fact]
    public void IntroFadesToMainMenuAndMusicStartsOnce()
    {
        // The one-second wait in Game.Start is enough for Intro to move on to MainMenu without a
        // click.
        Assert.Equal("MainMenu", Scene);
        Click("StoryMode", "Back");
        Assert.Equal("MainMenu", Scene);
        // Coming back to MainMenu must not start the music a second time.
        Assert.Equal(1, Heard("Music plays music"));
    }

    [Fact]
    public void MenuGearTurnsOnceWithItsSounds()
    {
        Click("MenuGear");
        // The first click hides PressAnyKey and plays, stops and finishes the turn sounds exactly
        // once each.
        Assert.Null(Seen("PressAnyKey"));
        Assert.Equal(1, Heard("MenuGear plays rotate"));
        Assert.Equal(1, Heard("MenuGear stops rotate"));
        Assert.Equal(1, Heard("MenuGear plays rotateDone"));
        // No new turn sound on the second click, so the menu gear turns only once.
        Click("MenuGear");
        Assert.Equal(1, Heard("MenuGear plays rotate"));
    }

    [Fact]
    public void ButtonsMoveBetweenScreens()
    {
        Click("StoryMode");
        Assert.Equal("LevelSelection", Scene);
        Click("Back", "TimeTrial");
        Assert.Equal("TimeTrialLevelSelection", Scene);
        Click("Back", "HowToPlay");
        Assert.Equal("HowToPlay", Scene);
        Click("Back");
        Assert.Equal("MainMenu", Scene);
        // Loading scenes directly covers Back from screens not reached here by menu: the easy
        // trial returns to trial selection, Credit to Extra.
        Game.Load("TimeTrial_Easy");
        Click("Back");
        Assert.Equal("TimeTrialLevelSelection", Scene);
        Game.Load("Credit");
        Click("Back");
        Assert.Equal("Extra", Scene);
        Click("Back");
        Assert.Equal("MainMenu", Scene);
        // Exit sets Host.quit, which also ends the command loop in Game.Main.
        Click("Exit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void LevelSelectionLocksScrollsAndOpensLevels()
    {
        // With no saved progress Level2 is locked: clicking it stays put and it shows the lock
        // texture.
        Click("StoryMode", "Level2");
        Assert.Equal("LevelSelection", Scene);
        Assert.Equal("  Level2 [lock]", Seen("Level2"));
        // Paging starts at 1 with no left arrow, and four right clicks reach the end, where the
        // right arrow hides.
        Assert.Equal("  LevelNameLabel \"1\"", Seen("LevelNameLabel"));
        Assert.Null(Seen("LeftArrow"));
        Click("RightArrow", "RightArrow", "RightArrow", "RightArrow");
        Assert.Null(Seen("RightArrow"));
        Click("LeftArrow");
        Assert.NotNull(Seen("RightArrow"));

        // A Level1 click right after a one-frame LeftArrow click does not open it, but a later
        // click does.
        QuickClick("LeftArrow");
        Click("Level1");
        Assert.Equal("LevelSelection", Scene);
        Click("Level1");
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void SolvingALevelCountsMovesAndUnlocksTheNext()
    {
        // Restart after one move puts the move count back to 0.
        Click("StoryMode", "Level1", "Gear1", "Restart");
        Assert.Contains("\"Move:0\"", Seen("MoveLabel"));
        // Two Gear1 clicks leave the layout unsolved, and Gear3 solves it as the third move.
        Click("Gear1", "Gear1");
        Assert.Null(Seen("Next"));
        Click("Gear3");
        Assert.Contains("\"Move:3\"", Seen("MoveLabel"));
        Assert.True(Heard("SceneManager plays solved") > 0);
        // Solving Level1 raises Player Score to 2 and saves 3 as its best move count.
        Assert.Equal(2, PlayerPrefs.GetInt("Player Score"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1BestScore"));
        // After the win the gears are frozen, so Gear1 stays at 180.
        Click("Gear1");
        Assert.Equal(180, Turn("Gear1"));
        Click("Next");
        Assert.Equal("Level2", Scene);
        Click("Back", "Level1");
        Assert.Contains("\"Best:3\"", Seen("BestLabel"));
    }

    [Theory]
    [InlineData("Level1")]
    [InlineData("TimeTrial_Easy")]
    public void NoobModeLightsTheGearUnderTheMouseAndItsLinks(string scene)
    {
        Game.Load(scene);
        // With hint mode off, hovering leaves the gear untinted.
        Game.Mouse("Gear1", false);
        Assert.DoesNotContain("colour", Seen("Gear1"));
        Click("HintLabel");
        Assert.Contains("\"Noob Mode : On\"", Seen("HintLabel"));
        // In this layout Gear1 is linked to Gear2 but not to Gear3.
        Game.Mouse("Gear1", false);
        Assert.Contains("colour 0 1 0.14", Seen("Gear1"));
        Assert.Contains("colour 0 1 0.14", Seen("Gear2"));
        Assert.DoesNotContain("colour", Seen("Gear3"));
        // Moving the mouse away clears the tint from the gear and its links.
        Game.Mouse("Back", false);
        Assert.DoesNotContain("colour", Seen("Gear1") + Seen("Gear2"));
        Click("HintLabel");
        Assert.Contains("\"Noob Mode : Off\"", Seen("HintLabel"));
    }

    [Fact]
    public void TrialSelectionOpensOnlyOnceUnlocked()
    {
        // With isTrialUnlock unset, TrialEasy does not open and TrialEasy_Unlock stays shown.
        Click("TimeTrial", "TrialEasy");
        Assert.Equal("TimeTrialLevelSelection", Scene);
        Assert.NotNull(Seen("TrialEasy_Unlock"));
        // These values only take effect once the scene is reloaded.
        PlayerPrefs.SetInt("isTrialUnlock", 10);
        PlayerPrefs.SetInt("TimeTrial_Normal_BestScore", 4);
        Game.Load("TimeTrialLevelSelection");
        Assert.Null(Seen("TrialNormal_Unlock"));
        Assert.Equal("  N_ScoreLabel \"4\"", Seen("N_ScoreLabel"));
        Click("TrialNormal");
        Assert.Equal("TimeTrial_Normal", Scene);
    }

    [Fact]
    public void TimeTrialCountsSolvedPuzzlesUntilTheClockEnds()
    {
        Game.Load("TimeTrial_Hard");
        // One solved puzzle counts 1, and Next deals a fresh puzzle, so Next hides again.
        Solve();
        Assert.Contains("\"Solved : 1\"", Seen("SolvedLabel"));
        Click("Next");
        Assert.Null(Seen("Next"));
        // When the clock runs out, the solved count, trial name and new best are saved for the
        // Result scene.
        Game.Wait(30);
        Assert.Equal("Result", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("tempKey"));
        Assert.Equal("TimeTrial_Hard", PlayerPrefs.GetString("LevelType"));
        Assert.Equal(1, PlayerPrefs.GetInt("TimeTrial_Hard_BestScore"));
    }

    [Fact]
    public void ResultShowsScoresAndReturns()
    {
        // Result depends only on the saved tempKey, LevelType and that trial's best score.
        PlayerPrefs.SetInt("tempKey", 3);
        PlayerPrefs.SetString("LevelType", "TimeTrial_Normal");
        PlayerPrefs.SetInt("TimeTrial_Normal_BestScore", 5);
        Game.Load("Result");
        Assert.Contains("\"Score : 3\"", Seen("ScoreLabel"));
        Assert.Contains("\"Best Score : 5\"", Seen("BestScoreLabel"));
        // Restart reloads the trial named in LevelType, and Menu goes to trial selection.
        Click("Restart");
        Assert.Equal("TimeTrial_Normal", Scene);
        Game.Load("Result");
        Click("Menu");
        Assert.Equal("TimeTrialLevelSelection", Scene);
    }

    [Fact]
    public void ExtraResetsProgressLinksAndLoopsCredits()
    {
        PlayerPrefs.SetInt("Player Score", 20);
        PlayerPrefs.SetInt("Level19BestScore", 4);
        PlayerPrefs.SetInt("isTrialUnlock", 10);
        foreach (string trial in new[] { "Easy", "Normal", "Hard" }) PlayerPrefs.SetInt("TimeTrial_" + trial + "_BestScore", 2);
        Game.Load("Extra");
        // The link prints one open line.
        Click("Link");
        Assert.Equal(1, Heard("open https://example.com/gears"));
        // One ResetGear click changes nothing, and a second one resets progress and goes to
        // MainMenu.
        Click("ResetGear");
        Assert.Equal(10, PlayerPrefs.GetInt("isTrialUnlock"));
        Click("ResetGear");
        Assert.Equal("MainMenu", Scene);
        // After the reset Player Score is 1, not 0, while the best scores and the trial unlock are
        // 0.
        Assert.Equal(1, PlayerPrefs.GetInt("Player Score"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level19BestScore") + PlayerPrefs.GetInt("isTrialUnlock"));
        foreach (string trial in new[] { "Easy", "Normal", "Hard" }) Assert.Equal(0, PlayerPrefs.GetInt("TimeTrial_" + trial + "_BestScore"));

        // Credit pages alternate: credit1 at first, credit2 after 5 more seconds, credit1 again
        // after 15 more.
        Game.Load("Credit");
        Assert.Equal("  Credits [credit1]", Seen("Credits"));
        Game.Wait(5);
        Assert.Equal("  Credits [credit2]", Seen("Credits"));
        Game.Wait(15);
        Assert.Equal("  Credits [credit1]", Seen("Credits"));
    }
}
