/*
 * Moves this object each frame by speed times direction, component by component, as long as an
 * object named penguin exists.
 */
using System;
using UnityEngine;

[Serializable]
public class ScrollingScript : MonoBehaviour
{

    public Vector2 speed;

    public Vector2 direction;

    public ScrollingScript()
    {
        this.speed = new Vector2(20, 20);
        this.direction = new Vector2( - 1, 0);
    }

    public virtual void Start()
    {

    }

    public virtual void Update()
    {

        if (GameObject.Find("penguin"))
        {

            // With the defaults this is (20 * -1, 20 * 0), which is 20 units per second to the
            // left.
            var movement = new Vector3(this.speed.x * this.direction.x, this.speed.y * this.direction.y, 0);
            // Scaling by deltaTime keeps the distance per second the same at any frame rate.
            movement = (movement * Time.deltaTime);
            transform.Translate(movement);

        }

    }

    public virtual void Main() { }
}
