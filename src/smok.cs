/*
 * Moves a physics body with random pushes every 0.04 s, biased toward the centre of the box set by
 * lewo, prawo, dol and gora, and clamps it inside that box every frame.
 */
using UnityEngine;
using System.Collections;

public class smok : MonoBehaviour {
	public float lewo;
	public float prawo;
	public float gora;
	public float dol;

	private Giana g;
	
	private IEnumerator ruch() {
		while (true) {
			yield return new WaitForSeconds (0.04f);
			// No pushes are applied until Time.time passes g.zegarStop.
			if(g.zegarStop<Time.time) {
				// x*2 > lewo+prawo means x is right of the midpoint; with lewo 0, prawo 10 and x
				// 6, 12 > 10, so a rightward push is chosen only 30% of the time.
				if(transform.position.x * 2 > lewo + prawo) {
					GetComponent<Rigidbody2D>().AddForce(Random.value * 110 * (Random.value > 0.7f ? Vector3.right : Vector3.left));
				} else {
					GetComponent<Rigidbody2D>().AddForce(Random.value * 110 * (Random.value > 0.3f ? Vector3.right : Vector3.left));
				}
				if(transform.position.y * 2 > gora + dol) {
					GetComponent<Rigidbody2D>().AddForce(Random.value * 80 * (Random.value > 0.7f ? Vector3.up : Vector3.down));
				} else {
					GetComponent<Rigidbody2D>().AddForce(Random.value * 80 * (Random.value > 0.3f ? Vector3.up : Vector3.down));
				}
			}
		}
	}

	void Start() {
		g = FindObjectOfType<Giana> ();
		StartCoroutine (ruch ());
	}
	
	void Update () {
		// Clamping also zeroes velocity along that axis, so the body doesn't keep moving outward
		// and get snapped back each frame.
		if (transform.position.x > prawo) {
			transform.position = new Vector3 (prawo, transform.position.y);
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, GetComponent<Rigidbody2D> ().velocity.y);
		}
		if (transform.position.x < lewo) {
			transform.position = new Vector3(lewo, transform.position.y);
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, GetComponent<Rigidbody2D> ().velocity.y);
		}
		if (transform.position.y > gora) {
			transform.position = new Vector3(transform.position.x, gora);
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, 0);
		}
		if (transform.position.y < dol) {
			transform.position = new Vector3(transform.position.x, dol);
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, 0);
		}
	}
}
