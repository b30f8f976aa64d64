/*
 * Pickup trigger: when the object named hero enters, it calls playDiament on the scene's Giana and
 * destroys itself.
 */
using UnityEngine;

public class diament : MonoBehaviour {
    Giana g;
	// Use this for initialization
	void Start () {
        g = FindObjectOfType<Giana>();
	}
	    private void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.name == "hero")
        {
            g.playDiament();
            Destroy(gameObject);
        }
    }
}
