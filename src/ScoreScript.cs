/*
 * Adds a point and shows it each time this object hits something tagged base. Touching water
 * destroys the penguin, saves the scores and loads the gameover scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ScoreScript : MonoBehaviour
{

    public int points;

    public Text buttonText;

    public virtual void Start()
    {

    }

    public virtual void Update()
    {

    }

    public virtual void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "base")
        {
            this.points ++;
            this.buttonText.text = Convert.ToString(this.points);
        }
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "water")
        {

            UnityEngine.Object.Destroy(GameObject.Find("penguin"));

            // The best score changes only on a strict improvement. prevscore is written every
            // time, and the gameover screens compare the two.
            if (points > PlayerPrefs.GetInt("highscore"))
                PlayerPrefs.SetInt("highscore", points);

            PlayerPrefs.SetInt("prevscore", points);
            Application.LoadLevel("gameover");

        }
    }

    public virtual void Main() { }
}
