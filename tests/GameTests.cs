/*
 * xUnit tests that drive the game only through Game's entry points and check what the scripts
 * leave behind. xUnit builds a new instance per test, so the constructor gives each test its own
 * log of console output, where Debug.Log lands, and a new start at scene 0. Most tests then enter
 * scene 2 with ChangeScene. Keys are pressed with Do or Input.Press, and time passes through Pass
 * or empty commands. The checks read positions, whether objects are shown, Text contents and the
 * log. Parallel runs are off because Engine, Input and Time keep static state.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Console.SetOut(log);
        Game.Begin();
    }

    static bool Shown(string name) { return Game.Find(name).activeSelf; }
    static string Text(string name) { return Game.Find(name).GetComponent<Text>().text; }

    static void Keys(string keys)
    {
        // Each character is one command, and a space trims to the empty command, so "d   " is one
        // press followed by three idle seconds.
        foreach (char k in keys) Game.Do(k.ToString().Trim());
    }

    [Fact]
    public void KeyMovesTileOneCellOverItsTimeAndNotPastTheEdge()
    {
        Game.Do("ChangeScene");
        GameObject tile = Game.Find("Tile");
        int moves = 0;
        tile.GetComponent<GridMovement>().OnMoveMade += () => moves++;
        Input.Press(KeyCode.D);
        // Three frames, 0.06 s in all, leave the tile part way from -5 to -4 with no move reported
        // yet.
        Game.Pass(0.06f);
        Assert.InRange(tile.transform.position.x, -4.9f, -4.1f);
        Assert.Equal(0, moves);
        Game.Pass(0.5f);
        Assert.Equal(-4f, tile.transform.position.x);
        Assert.Equal(1, moves);
        // The first "a" returns the tile to -5. The second is at the edge and neither moves the
        // tile nor counts, so moves stays 2.
        Keys("aa");
        Assert.Equal(-5f, tile.transform.position.x);
        Assert.Equal(2, moves);
    }

    [Fact]
    public void MovesCounterCountsAndStopsTheTileAtTheLossAt120()
    {
        Game.Do("ChangeScene");
        Assert.Equal("Moves made : 0", Text("MovesText"));
        Game.Do("d");
        Assert.Equal("Moves made : 1", Text("MovesText"));
        Assert.DoesNotContain("max moves", log.ToString());
        // One "d" and 119 alternating commands make 120 moves. The last, at i = 118, is an "a", so
        // RayC04 ends at x -5 and the refused "d" leaves it there.
        for (int i = 0; i < 119; i++) Game.Do(i % 2 == 0 ? "a" : "d");
        Assert.Equal("Moves made : 120", Text("MovesText"));
        Assert.Contains("max moves have been reached", log.ToString());
        Game.Do("d");
        Assert.Equal("Moves made : 120", Text("MovesText"));
        Assert.Equal(-5f, Game.Find("RayC04").transform.position.x);
    }

    [Fact]
    public void MatchHidesSquareScoresAndShowsStarsFor3Seconds()
    {
        Game.Do("ChangeScene");
        Game.Do("d");
        Assert.False(Shown("RaycastingPartner"));
        Assert.Equal("Perfect Square Score : 2", Text("ScoreText"));
        Assert.True(Shown("Stars"));
        // The shown time runs from the match, which lands within the half second after the press.
        // Two more idle seconds keep the stars, and a third ends them.
        Keys("  ");
        Assert.True(Shown("Stars"));
        Game.Do("");
        Assert.False(Shown("Stars"));
    }

    [Fact]
    public void TileWithAnotherTagChangesNothing()
    {
        Game.Do("ChangeScene");
        // The partner stays on the mask's layer, so only its tag differs.
        Game.Find("RaycastingPartner").tag = "number3";
        Game.Do("d");
        Assert.True(Shown("RaycastingPartner"));
        Assert.Equal("Perfect Square Score : 0", Text("ScoreText"));
        Assert.False(Shown("Stars"));
    }

    [Fact]
    public void SixSquaresSpawnTheNextTilesAndWin()
    {
        Game.Do("ChangeScene");
        Keys("ddddd");
        Assert.False(Shown("Win"));
        Game.Do("d");
        // Six matches at 2 points each make 12.
        Assert.Equal("Perfect Square Score : 12", Text("ScoreText"));
        Assert.True(Shown("Win"));
        Assert.Contains("Congratulations", log.ToString());
        Assert.False(Shown("RayCasting1Partner"));
        Assert.False(Shown("RayC07Partner"));
        // These are x, y pairs for NewTile1(Clone) to NewTile8(Clone) in turn, compared as exact
        // floats.
        float[] at = { -2.42f, 3.04f, 1.3f, -1.97f, 3.24f, 3.05f, -4.30f, -3.67f, 3.23f, -1.94f, -0.53f, 1.25f, -2.45f, -3.64f, 1.3211f, -3.6323f };
        for (int i = 0; i < 8; i++)
        {
            GameObject clone = Game.Find("NewTile" + (i + 1) + "(Clone)");
            Assert.True(clone.activeSelf);
            Assert.NotNull(clone.GetComponent<Rigidbody2D>());
            Assert.Equal(new[] { at[2 * i], at[2 * i + 1] }, new[] { clone.transform.position.x, clone.transform.position.y });
        }
        Assert.Null(Game.Find("NewTile1"));
    }

    [Fact]
    public void WithNoInstantiatorTheMatchStillCounts()
    {
        Game.Do("ChangeScene");
        // With the Spawner hidden, its instantiators get no frames and FindObjectOfType passes
        // them over.
        Game.Find("Spawner").SetActive(false);
        Game.Do("d");
        Assert.Equal("Perfect Square Score : 2", Text("ScoreText"));
        Assert.Null(Game.Find("NewTile1(Clone)"));
        Assert.True(Shown("Raycasting"));
    }

    [Fact]
    public void RiskyMoveCostsTwoAndShowsPunishmentFor3Point4Seconds()
    {
        Game.Do("ChangeScene");
        Keys("ddddddd");
        // Six squares give 12, and the risky match at distance 7 takes 2, leaving 10.
        Assert.Equal("Perfect Square Score : 10", Text("ScoreText"));
        Assert.False(Shown("RiskyMovesPartner"));
        Assert.True(Shown("Punishment"));
        // As with the stars, two idle seconds after the press keep the sign, and a third ends it.
        Keys("  ");
        Assert.True(Shown("Punishment"));
        Game.Do("");
        Assert.False(Shown("Punishment"));
    }

    [Fact]
    public void HintShownAtStartThenHiddenAfterShowTime()
    {
        Game.Do("ChangeScene");
        // showTime is 1.5 s, so one idle second keeps the hint and a second one hides it.
        Assert.True(Shown("Hint"));
        Game.Do("");
        Assert.True(Shown("Hint"));
        Game.Do("");
        Assert.False(Shown("Hint"));
    }

    [Fact]
    public void ButtonsLoadTheirScenesAndQuitGameEnds()
    {
        StringWriter screen = new StringWriter();
        Game.Run(new StringReader("ChangeScene\nNextChallenge\nBacktoHomeScreen\nRulesScene\nPreviousChallenge\njump\nQuitGame\nNextChallenge\n"), screen);
        string[] scenes = Array.FindAll(screen.ToString().Split('\n'), l => l.StartsWith("scene "));
        // There are eight screens: the first one plus one for each of the seven lines read, jump
        // included. The line after QuitGame is never read.
        Assert.Equal(new[] { "scene 0", "scene 2", "scene 3", "scene 0", "scene 1", "scene 2", "scene 2", "scene 0" }, scenes);
        Assert.Contains("not understood: jump", screen.ToString());
        Assert.True(Engine.quitAsked);
        Assert.Null(Game.Find("Tile"));
    }

    [Fact]
    public void PauseFreezesMovesAndTimedEffects()
    {
        Game.Do("ChangeScene");
        // With timeScale 0, Time.deltaTime is 0 in every frame, so coroutine waits in Engine never
        // count down.
        Game.Do("UpdateSceneStatus");
        Assert.Equal(0f, Time.timeScale);
        Keys("d   ");
        Assert.Equal(-5f, Game.Find("Tile").transform.position.x);
        Assert.True(Shown("Hint"));
        Game.Do("BacktoHomeScreen");
        Game.Do("ChangeScene");
        Game.Do("d");
        Assert.Equal(-4f, Game.Find("Tile").transform.position.x);
    }

    [Fact]
    public void RayMatchesOnlyATileOnTheMaskLayer()
    {
        // This loads scene 2 directly. RayC04Partner leaves the mask's layer, and RayC05Partner
        // drops out of the active bodies that Raycast scans; one frame then runs Start and Update.
        SceneManager.LoadScene(2);
        Game.Find("RayC04Partner").layer = 0;
        Game.Find("RayC05Partner").SetActive(false);
        Engine.Frame(Game.FrameTime);
        Assert.True(Matched<Raycasting>("Raycasting"));
        Assert.False(Matched<RayC04>("RayC04"));
        Assert.False(Matched<RayC05>("RayC05"));
    }

    static bool Matched<T>(string tile)
    {
        object script = Game.Find(tile).GetComponent<T>();
        return (bool)typeof(T).GetField("areNumbersMatched", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
    }
}
