/*
 * On start, moves this object to x = 3.8 if the last score matched or beat the saved high score.
 */
using System;
using UnityEngine;

[Serializable]
public class GameoverHighscore : MonoBehaviour
{

    public virtual void Start()
    {

        if (PlayerPrefs.GetInt("prevscore") >= PlayerPrefs.GetInt("highscore"))
        {

            var xpos = 3.8f;
            // The position is a struct, so it is copied, edited and then assigned back.
            var tempPos = gameObject.transform.position;

            tempPos.x = xpos;

            gameObject.transform.position = tempPos;

        }
    }

    public virtual void Update() { }

    public virtual void Main() { }
}
