/*
 * Drives the player body. Start sets the gravity scale to 10, and a space press or a new touch
 * applies a downward impulse. Landing on an object tagged base adds an upward impulse and sets the
 * horizontal speed back to 20.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerScript : MonoBehaviour
{

    public Vector2 startspeed;

    public Vector2 hit;

    public Vector2 keyforce;

    public Vector2 baseforce;

    public ForceMode2D mode;

    public PlayerScript()
    {
        this.startspeed = new Vector2(20, 0);
        this.hit = new Vector2(0, 0);
        // A negative y pushes the player downward, adding to gravity instead of jumping.
        this.keyforce = new Vector2(0, -1000);
        this.baseforce = new Vector2(0, 100);
        this.mode = ForceMode2D.Impulse;
    }

    public virtual void Start()
    {
        rigidbody2D.gravityScale = 10;
    }

    public virtual void Update()
    {

        if (Input.GetKeyDown("space"))
            rigidbody2D.AddForce(this.keyforce, this.mode);

        if (Input.touchCount > 0)
        {
            // Only a touch that began this frame counts, so holding a finger down gives a single
            // push.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
                rigidbody2D.AddForce(this.keyforce, this.mode);
        }

    }

    public virtual void OnCollisionEnter2D(Collision2D other)
    {

        animation.Play("final");

        if (other.gameObject.tag == "base")
        {
            rigidbody2D.AddForce(this.baseforce, this.mode);

            var velocity = rigidbody2D.velocity;

            // Only x is overwritten; the vertical part of the velocity is left as it is.
            velocity.x = this.startspeed.x;

            rigidbody2D.velocity = velocity;
        }


    }

    public virtual void Main() { }
}
