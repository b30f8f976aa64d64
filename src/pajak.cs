/*
 * Random walker confined to x between lewo and prawo. About 30 times a second, a coroutine applies
 * a random horizontal force, but only while the body is not moving vertically and g.zegarStop has
 * expired. The force is biased back toward the midpoint, and there is a rare upward hop. Update
 * clamps the position to the bounds and zeroes the velocity whenever it crosses one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pajak : MonoBehaviour {
	
    public float lewo,prawo;

    Giana g;
    IEnumerator ruch()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.033f);
            if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.y) < 0.1f && g.zegarStop<Time.time)
            {
                // Being right of the midpoint makes x*2 exceed lewo+prawo. Rightward is then
                // chosen 30% of the time, and 70% when left of it.
                if (transform.position.x * 2 > lewo + prawo)
                {
                    GetComponent<Rigidbody2D>().AddForce(Random.value * 125 * (Random.value > 0.7f ? Vector3.right : Vector3.left));
                }
                else
                {
                    GetComponent<Rigidbody2D>().AddForce(Random.value * 125 * (Random.value > 0.3f ? Vector3.right : Vector3.left));
                }
                // About a 1% chance per tick of an upward impulse of up to 400.
                if (Random.value < 0.01f)
                {
                    GetComponent<Rigidbody2D>().AddForce(Random.value * 400 * Vector3.up);
                }
            }
        }
    }

	// Use this for initialization
	void Start () {
        // The coroutine first yields on its wait, so g is set below before the coroutine reads it.
        StartCoroutine(ruch());
        g = FindObjectOfType<Giana>();
    }
	
	// Update is called once per frame
	void Update () {
        if (transform.position.x > prawo)
        {
            transform.position = new Vector3(prawo, transform.position.y);
            GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        }
        if (transform.position.x < lewo)
        {
            transform.position = new Vector3(lewo, transform.position.y);
            GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        }
    }
}
