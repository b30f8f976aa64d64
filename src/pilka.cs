/*
 * Ball that calls playGin when it hits the object named hero. Any other collision, if g.zegarStop
 * has expired, squashes it by 8% per frame for 0.12 seconds. It then resets the scale to one and
 * pushes up with a force of 690 (2.3 × 300).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pilka : MonoBehaviour {
    Giana g;
	void Start () {
        g = FindObjectOfType<Giana>();
    }

    IEnumerator odbij()
    {
        float now = Time.time;
        while (now + 0.12 > Time.time)
        {
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * 0.92f);
            yield return null;
        }
        transform.localScale = Vector3.one;
        GetComponent<Rigidbody2D>().AddForce(Vector2.up * 2.3f * 300);
    }

    void OnCollisionEnter2D(Collision2D coll){
        if(coll.gameObject.name =="hero"){
            g.playGin();
        }
        else {
            if (g.zegarStop < Time.time)
            {
                StartCoroutine(odbij());
            }
        }
    }
}
