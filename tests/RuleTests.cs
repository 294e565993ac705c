/*
 * Checks the rules behind play through the same Play harness. It covers when a level counts as
 * won, clicks during a fade, how saved progress and best moves are kept, and what the last level
 * unlocks. It also covers how trial puzzles are dealt and how the trial clock is shown and saved.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules that play rests on.
public class RuleTests : Play
{
    [Fact]
    public void LevelIsNotWonWhileAGearIsOffOrStillTurning()
    {
        Game.Load("Level1");
        Click("Gear1", "Gear1");
        Assert.Null(Seen("Next"));
        // Gear3 is still turning when Gear1 is clicked, so although Gear3 ends at 180, Next stays
        // hidden.
        QuickClick("Gear3");
        Click("Gear1");
        Assert.Equal(180, Turn("Gear3"));
        Assert.Null(Seen("Next"));
    }

    [Fact]
    public void ClickDuringAFadeIsIgnored()
    {
        // StartFade drops the TimeTrial click made during the StoryMode fade, so LevelSelection
        // still loads.
        QuickClick("StoryMode");
        Click("TimeTrial");
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void ProgressAndBestMovesKeepTheBetter()
    {
        // A higher saved Player Score is not lowered and a better best is kept, but a best of 5
        // gives way to Solve's 3 moves.
        PlayerPrefs.SetInt("Player Score", 10);
        PlayerPrefs.SetInt("Level1BestScore", 2);
        Game.Load("Level1");
        Assert.Contains("\"Best:2\"", Seen("BestLabel"));
        Solve();
        Assert.Equal(10, PlayerPrefs.GetInt("Player Score"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level1BestScore"));
        PlayerPrefs.SetInt("Level1BestScore", 5);
        Game.Load("Level1");
        Solve();
        Assert.Equal(3, PlayerPrefs.GetInt("Level1BestScore"));
    }

    [Fact]
    public void LastLevelOpensCongratulationsAndUnlocksTheTrial()
    {
        Game.Load("Level45");
        Solve();
        Click("Next");
        Assert.Equal("CongratScene", Scene);
        Assert.Equal(10, PlayerPrefs.GetInt("isTrialUnlock"));
    }

    [Fact]
    public void TrialSetsEveryPuzzleOnceBeforeAnyRepeats()
    {
        // Four runs of three puzzles each, and within a run no gear layout repeats.
        for (int trial = 0; trial < 4; trial++)
        {
            Game.Load("TimeTrial_Easy");
            HashSet<string> puzzles = new HashSet<string>();
            for (int puzzle = 0; puzzle < 3; puzzle++)
            {
                Assert.True(puzzles.Add(Turn("Gear1") + " " + Turn("Gear2") + " " + Turn("Gear3")));
                Solve();
                Click("Next");
            }
        }
    }

    [Fact]
    public void TrialClockShowsMinutesAndSecondsAndKeepsTheBestScore()
    {
        PlayerPrefs.SetInt("TimeTrial_Hard_BestScore", 3);
        Game.Load("TimeTrial_Easy");
        // Easy shows 01:29 one second after loading. Hard shows 00:08 after 21.5 s in all and ends
        // by 30.5 s with a score of 0, keeping the older best of 3.
        Assert.Contains("\"01:29\"", Seen("TimerLabel"));
        Game.Load("TimeTrial_Hard");
        Game.Wait(20.5f);
        Assert.Contains("\"00:08\"", Seen("TimerLabel"));
        Game.Wait(9);
        Assert.Equal("Result", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("tempKey"));
        Assert.Equal(3, PlayerPrefs.GetInt("TimeTrial_Hard_BestScore"));
    }
}
