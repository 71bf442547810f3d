using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs of ../shared/jobs.md, played through the example's levels and frames. The stand-in's
// state is static, so the tests of this one class run one at a time, each from a fresh level.
public class JobTests
{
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
        Example.Play("escape");
        Assert.True(Application.quitting);
        Assert.Equal("menu", Example.level);
        Example.Play("space");
        Assert.Equal("game", Example.level);
        Fresh("menu");
        Example.Play("touch");
        Assert.Equal("game", Example.level);
    }
}
