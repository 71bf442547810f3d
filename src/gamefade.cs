/*
 * Plays the fadein animation on this object when it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class gamefade : MonoBehaviour
{

    public virtual void Start()
    {
        animation.Play("fadein");
    }

    public virtual void Update()
    {
    }

    public virtual void Main() { }
}
