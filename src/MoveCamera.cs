/*
 * Each frame, copies peg's x onto this object so it follows peg sideways while keeping its own y
 * and z.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveCamera : MonoBehaviour
{

    public GameObject peg;

    public virtual void Start()
    {

    }

    public virtual void Update()
    {

        // The update is skipped once peg is unassigned or destroyed, so the object stays where it
        // last was.
        if (peg)
        {
            var xpos = peg.transform.position.x;
            var tempPos = gameObject.transform.position;

            tempPos.x = xpos;

            gameObject.transform.position = tempPos;
        }


    }

    public virtual void Main() { }
}
