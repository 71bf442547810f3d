/*
 * Plays gameoverfadein when this object starts, and quits the application whenever Escape is
 * pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class gameoverfade : MonoBehaviour
{

    public virtual void Start()
    {
        animation.Play("gameoverfadein");
    }

    public virtual void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();

    }

    public virtual void Main() { }
}
