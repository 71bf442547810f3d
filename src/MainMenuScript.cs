/*
 * Runs the main menu: it fades in, shows the saved high score, quits on Escape, and loads the game
 * scene on a space press or any touch.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MainMenuScript : MonoBehaviour
{

    public Text highScoreText;

    public virtual void Start()
    {
        animation.Play("menufadein");
        // GetInt returns 0 when no high score has been saved yet.
        highScoreText.text = Convert.ToString(PlayerPrefs.GetInt("highscore"));
    }

    public virtual void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();

        if (Input.GetKeyDown("space"))
            Application.LoadLevel("game");

        if (Input.touchCount != 0)
            Application.LoadLevel("game");

    }

    public virtual void Main() { }
}
