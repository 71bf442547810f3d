/*
 * Plays the set1_pillar0 animation on this object whenever it collides with an object tagged
 * Player.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimateScript : MonoBehaviour
{

    public virtual void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            animation.Play("set1_pillar0");
        }
    }

    public virtual void Main() { }
}
