/*
 * When the player enters this set's trigger, picks another object tagged set at random and moves
 * it 38 units ahead of this one along x.
 */
using System;
using UnityEngine;

[Serializable]
public class SetScript : MonoBehaviour
{

    public GameObject[] sets;

    public virtual void Start()
    {

    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {

        sets = GameObject.FindGameObjectsWithTag("set");

        if (other.gameObject.tag == "Player")
        {

            var nr = UnityEngine.Random.Range(0, sets.Length);

            // The pick is redrawn until it differs from this object, so a set never moves in front
            // of itself.
            while (sets[nr] == gameObject)
                nr = UnityEngine.Random.Range(0, sets.Length);

            var xpos = (gameObject.transform.position.x + 38);
            var tempPos = sets[nr].transform.position;

            tempPos.x = xpos;

            sets[nr].transform.position = tempPos;

        }
    }

    public virtual void Main() { }
}
