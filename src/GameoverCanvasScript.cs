/*
 * Fills the game-over screen from saved preferences: the last score is always shown, and a
 * HIGHSCORE label appears when that score reached the stored best. restartfunc loads the menu
 * scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GameoverCanvasScript : MonoBehaviour
{

    public Text headScoreText;

    public Text highScoreText;

    public virtual void restartfunc()
    {
        Application.LoadLevel("menu");
    }

    public virtual void Start()
    {
        headScoreText.text = Convert.ToString(PlayerPrefs.GetInt("prevscore"));
        // The check uses >= because ScoreScript writes a new record into highscore before
        // prevscore, so after a record the two values are equal.
        if (PlayerPrefs.GetInt("prevscore") >= PlayerPrefs.GetInt("highscore"))
            highScoreText.text = "HIGHSCORE";
    }

    public virtual void Update() { }

    public virtual void Main() { }
}
