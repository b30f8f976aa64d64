/*
 * Makes an object squashable by the object named "hero": contact from above flattens it and lets
 * it drop, while other contact calls giana.playGin.
 */
using UnityEngine;

public class pszczola : MonoBehaviour
{
	public Sprite one;
	public Sprite two;

	private SpriteRenderer sr;
	private bool ubity;
	private Giana giana;
	
	void Start ()
	{
		giana = FindObjectOfType<Giana> ();
		sr = GetComponent<SpriteRenderer> ();
	}
	
	void OnTriggerEnter2D (Collider2D coll)
	{
		if (!ubity && coll.gameObject.name == "hero") {
			// Stomp test with a 0.1 tolerance: hero y 1.95 against this object's y 2.0 still
			// counts.
			if (coll.transform.position.y + 0.1f > transform.position.y) {
				giana.playUbij();
				gameObject.AddComponent<Rigidbody2D> ();
				GetComponent<Rigidbody2D> ().AddForce (-100 * Vector2.up);
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				transform.localScale = new Vector2 (transform.localScale.x, transform.localScale.y * 0.4f);
				ubity = true;
			} else {
				giana.playGin ();
			}
		}
	}
	
	void Update ()
	{
		if (!ubity && giana.zegarStop<Time.time) {
			// Alternates sprites every 0.75 s; for example, Time.time 2.0 gives 0.5, which shows
			// two.
			sr.sprite = Time.time % 1.5f > 0.75f ? one : two;
		}
	}
}
