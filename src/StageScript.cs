/*
 * Places and recycles the objects tagged set. Start moves one random set to 23.3 units right of
 * this object. Each frame, once this object passes set t, set k is moved to 50 units beyond t and
 * a new distinct pair of indices is drawn.
 */
using System;
using UnityEngine;

[Serializable]
public class StageScript : MonoBehaviour
{

    public GameObject[] sets;

    /// <summary>
    /// t and k index the sets array and are 0 unless set in the inspector.
    /// </summary>
    public int t;

    public int k;

    public virtual void Start()
    {

        sets = GameObject.FindGameObjectsWithTag("set");

        var rand1 = UnityEngine.Random.Range(0, sets.Length);
        var rand2 = UnityEngine.Random.Range(0, sets.Length);

        while (rand2 == rand1)
            rand2 = UnityEngine.Random.Range(0, sets.Length);

        // For example, with this object at x = 10, the chosen set moves to x = 33.3.
        var xpos = (gameObject.transform.position.x + 23.3f);
        var tempPos = sets[rand1].transform.position;

        tempPos.x = xpos;

        sets[rand1].transform.position = tempPos;
    }

    public virtual void Update()
    {

        sets = GameObject.FindGameObjectsWithTag("set");

        if (gameObject.transform.position.x > sets[this.t].transform.position.x)
        {

            // For example, with set t at x = 100, set k goes to x = 150 and keeps its y and z.
            var xpos = (sets[this.t].transform.position.x + 50);
            var tempPos = sets[this.k].transform.position;

            tempPos.x = xpos;

            sets[this.k].transform.position = tempPos;

            this.t = UnityEngine.Random.Range(0, sets.Length);
            this.k = UnityEngine.Random.Range(0, sets.Length);

            // The int overload of Random.Range excludes its upper bound, so picks run from 0 to
            // Length-1. Two distinct picks need at least two sets.
            while (this.k == this.t)
                this.k = UnityEngine.Random.Range(0, sets.Length);

        }

    }

    public virtual void Main() { }
}
