/*
 * Repeatedly resets the object to its starting x at y -6 and launches it upward, flipping its
 * vertical scale to match the direction of travel.
 */
using UnityEngine;
using System.Collections;

public class ryba : MonoBehaviour {
	private Giana g;
	private Vector3 pos;

	private IEnumerator sun() {
		while(true) {
			transform.position = new Vector3 (pos.x, -6);
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			if(g.zegarStop<Time.time)
				GetComponent<Rigidbody2D>().AddForce(Vector2.up*1150);
			// Waits 1.55 to 2.75 s between launches.
			yield return new WaitForSeconds(1.55f+Random.value*1.2f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.localScale = new Vector3 (1, GetComponent<Rigidbody2D>().velocity.y>0? 1 : -1);
	}

	void Start () {
		g = FindObjectOfType<Giana> ();
		pos = transform.position;
		StartCoroutine (sun ());
	}
}
