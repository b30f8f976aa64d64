/*
 * Destroys every object it collides with, except one named hero.
 */
using UnityEngine;

public class destoyer : MonoBehaviour {
	
	void OnCollisionEnter2D(Collision2D coll) {
        if (coll.gameObject.name != "hero")
        {
            Destroy(coll.gameObject);
        }
    }
  }
