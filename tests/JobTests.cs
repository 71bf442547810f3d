/*
 * Each test seeds the stored scores and loads a level through Fresh, feeds words to Example.Play
 * as a player's input, then checks what the level's scripts left behind: clips playing, label
 * texts, positions, velocities, stored scores and the level name. Lookups go by the object names
 * Example.Load gives. Expected velocities count each frame's gravity through Fall, which is 9.81 ×
 * 10 × 0.02 = 1.962. A test that needs a second start calls Fresh again partway through.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs of ../shared/jobs.md, played through the example's levels and frames. The stand-in's
// state is static, so the tests of this one class run one at a time, each from a fresh level.
public class JobTests
{
    /// <summary>
    /// Load replaces only objects, so the stored scores and the quit flag, which an earlier test
    /// may have changed, are reset first.
    /// </summary>
    private static void Fresh(string level, int highscore = 0, int prevscore = 0)
    {
        PlayerPrefs.SetInt("highscore", highscore);
        PlayerPrefs.SetInt("prevscore", prevscore);
        Application.quitting = false;
        Example.Load(level);
    }

    private static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>
    /// Throws in a level without a penguin, since Find then returns null.
    /// </summary>
    private static Rigidbody2D Penguin => Find("penguin").GetComponent<Rigidbody2D>();

    // One frame's fall at gravityScale 10.
    private const float Fall = 9.81f * 10 * 0.02f;

    private static string Playing(string name)
    {
        return Find(name).GetComponent<Animation>().playing;
    }

    private static string Shown(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    [Fact]
    public void MenuShowsTheHighscoreQuitsOnEscapeAndStartsOnSpaceOrTouch()
    {
        Fresh("menu", highscore: 7);
        Assert.Equal("menufadein", Playing("menu"));
        Assert.Equal("7", Shown("highscore"));
        // Play does not stop for quitting, so the space below still loads the game.
        Example.Play("escape");
        Assert.True(Application.quitting);
        Assert.Equal("menu", Example.level);
        Example.Play("space");
        Assert.Equal("game", Example.level);
        // A new menu is needed because the space above left the game level loaded.
        Fresh("menu");
        Example.Play("touch");
        Assert.Equal("game", Example.level);
    }

    [Fact]
    public void DiveFadesInAndEachSpaceOrNewTouchPushesDown()
    {
        Fresh("game");
        Assert.Equal("fadein", Playing("fade"));
        Assert.Equal(10, Penguin.gravityScale);
        Example.Play("space");
        // The push and one frame of gravity come in the same frame: -1000 - 1.962 = -1001.962.
        Assert.Equal(-1000 - Fall, Penguin.velocity.y, 0.01);
        Example.Play("touch");
        Assert.Equal(-2000 - 2 * Fall, Penguin.velocity.y, 0.01);
        // A held touch adds no push, only a third frame of fall.
        Example.Play("hold");
        Assert.Equal(-2000 - 3 * Fall, Penguin.velocity.y, 0.01);
    }

    [Fact]
    public void BounceOnABaseLiftsKeepingTheFallAndSetsTheSpeedAPillarPlaysItsClip()
    {
        Fresh("game");
        Example.Play("space");
        Example.Play("base");
        Assert.Equal("final", Playing("penguin"));
        Assert.Equal(20, Penguin.velocity.x);
        // Read as -1000 + 100 - 2 × Fall: the earlier push stays, the bounce adds 100, and two
        // frames have fallen.
        Assert.Equal(-900 - 2 * Fall, Penguin.velocity.y, 0.01);
        Example.Play("pillar");
        Assert.Equal("set1_pillar0", Playing("pillar0"));
    }

    [Fact]
    public void BounceOnAPillarNeitherScoresNorChangesTheSpeedAndPlaysOnlyForThePlayer()
    {
        Fresh("game");
        Example.Play("pillar");
        Assert.Equal("final", Playing("penguin"));
        Assert.Equal(0, Penguin.velocity.x);
        // Only the one frame of fall shows, and the score label was never written.
        Assert.Equal(-Fall, Penguin.velocity.y, 0.01);
        Assert.Null(Shown("score"));
        Fresh("game");
        // Without the Player tag the pillar is expected to start no clip.
        Find("penguin").tag = "Untagged";
        Example.Play("pillar");
        Assert.Null(Playing("pillar0"));
    }

    [Fact]
    public void ScoreShowsOnePointABase()
    {
        Fresh("game");
        Example.Play("base");
        Example.Play("base");
        Assert.Equal("2", Shown("score"));
    }

    [Fact]
    public void RunEndInTheWaterStoresTheScoresAndLoadsGameOver()
    {
        Fresh("game", highscore: 1);
        Example.Play("base");
        Example.Play("base");
        Example.Play("water");
        Assert.Equal(2, PlayerPrefs.GetInt("highscore"));
        Assert.Equal(2, PlayerPrefs.GetInt("prevscore"));
        Assert.Equal("gameover", Example.level);
        // With a best of 5, one point raises nothing; only prevscore takes the new score.
        Fresh("game", highscore: 5);
        Example.Play("base");
        Example.Play("water");
        Assert.Equal(5, PlayerPrefs.GetInt("highscore"));
        Assert.Equal(1, PlayerPrefs.GetInt("prevscore"));
    }

    [Fact]
    public void FollowAndScrollWhileThePenguinLives()
    {
        Fresh("game");
        var camera = Find("main camera").transform;
        var water = Find("water").transform;
        Example.Play("base");
        var x = Penguin.transform.position.x;
        // "1" runs a single frame with no input.
        Example.Play("1");
        Assert.Equal(x, camera.position.x);
        // 57.6 is back2's start of 28.8 plus another 28.8.
        Assert.Equal(57.6, Find("back2").transform.position.x, 0.001);
        Example.Play("water");
        Assert.Equal(x, camera.position.x);
        Assert.Equal(-0.8, water.position.x, 0.001);
    }

    [Fact]
    public void FollowABackdropPieceOutsideItsRangeMovesNothing()
    {
        // -5 lies left of the start and 519 far to the right; in both cases back2 must stay at its
        // starting 28.8.
        foreach (var x in new[] { -5f, 519f })
        {
            Fresh("game");
            Find("back1").transform.position.x = x;
            Penguin.transform.position.x = x + 1;
            Example.Play("1");
            Assert.Equal(28.8, Find("back2").transform.position.x, 0.001);
        }
    }

    [Fact]
    public void SetsOneGoesAheadAtTheStartAndPassingSetTSendsSetK()
    {
        Fresh("game");
        var sets = GameObject.FindGameObjectsWithTag("set");
        // The camera starts at x 0, so one set is expected 23.3 ahead of it once Start has run.
        Assert.Contains(sets, s => s.transform.position.x == 23.3f);
        var stage = Find("main camera").GetComponent<StageScript>();
        var last = false;
        // Each of twenty passes puts the penguin 1 past the set at index stage.t and expects the
        // set at stage.k to end 50 past it; last records whether index 2 came up on either side,
        // so the third set takes part.
        for (var i = 0; i < 20; i++)
        {
            var t = sets[stage.t].transform.position.x;
            var k = sets[stage.k].transform;
            Penguin.transform.position.x = t + 1;
            Example.Play("1");
            Assert.Equal(t + 50, k.position.x, 0.001);
            Assert.NotEqual(stage.t, stage.k);
            last |= stage.t == 2 || stage.k == 2;
        }
        Assert.True(last);
        var ahead = stage.transform.position.x + 23.3f;
        // Forty calls to Start are expected to leave every set at the same x, 23.3 ahead of the
        // camera.
        for (var i = 0; i < 40; i++)
            stage.Start();
        Assert.All(sets, s => Assert.Equal(ahead, s.transform.position.x));
    }

    [Fact]
    public void SetsTriggerSendsAnotherSetNeverItself()
    {
        Fresh("game");
        var sets = GameObject.FindGameObjectsWithTag("set");
        // The set with the lowest x is taken as the one the trigger reaches; it must stay put
        // while others are sent 38 past it.
        var entered = sets.OrderBy(s => s.transform.position.x).First().transform;
        var x = entered.position.x;
        for (var i = 0; i < 20; i++)
        {
            Example.Play("set");
            Assert.Equal(x, entered.position.x);
            Assert.Contains(sets, s => s.transform != entered && s.transform.position.x == x + 38);
        }
        // After twenty entries both other sets are expected to stand 38 past the entered one.
        Assert.Equal(2, sets.Count(s => s.transform.position.x == x + 38));
    }

    [Fact]
    public void GameOverShowsTheBestQuitsOnEscapeAndRestartsTheMenu()
    {
        Fresh("gameover", highscore: 3, prevscore: 3);
        Assert.Equal("gameoverfadein", Playing("fade"));
        Assert.Equal("3", Shown("score"));
        Assert.Equal("HIGHSCORE", Shown("best"));
        // When the last score equals the best, the best label is expected to read HIGHSCORE and
        // move to x 3.8.
        Assert.Equal(3.8f, Find("best").transform.position.x);
        Example.Play("escape");
        Assert.True(Application.quitting);
        Example.Play("restart");
        Assert.Equal("menu", Example.level);
    }

    [Fact]
    public void GameOverAfterALowerScoreLeavesTheBestAsItWas()
    {
        Fresh("gameover", highscore: 3, prevscore: 2);
        Assert.Equal("2", Shown("score"));
        Assert.Null(Shown("best"));
        // A lower score leaves the label unwritten and at its starting x of 0.
        Assert.Equal(0, Find("best").transform.position.x);
    }
}
