/*
 * Each frame, this background checks whether it lies between x = -4 and x = 518.4 and the camera
 * has passed its x. If so, it places back2 57.6 units to its right, so two background pieces can
 * leapfrog each other.
 */
using System;
using UnityEngine;

[Serializable]
public class InfiniteScroll : MonoBehaviour
{

    public GameObject back2;

    public Vector2 min_dist;

    public Vector2 max_dist;

    public InfiniteScroll()
    {
        this.min_dist = new Vector2(- 4, 0);
        this.max_dist = new Vector2(518.4f, 0);
    }

    public virtual void Start()
    {

    }

    public virtual void Update()
    {

        if (gameObject.transform.position.x >= this.min_dist.x)
        {
            if (gameObject.transform.position.x <= this.max_dist.x)
            {
                if (GameObject.Find("main camera").transform.position.x > gameObject.transform.position.x)
                {

                    // For example, with this piece at x = 0 and the camera at x = 1, back2 goes to
                    // x = 57.6 and keeps its y and z.
                    var xpos = gameObject.transform.position.x + 57.6f;
                    var tempPos = back2.transform.position;

                    tempPos.x = xpos;

                    back2.transform.position = tempPos;
                }

            }

        }

    }

    public virtual void Main() { }
}
