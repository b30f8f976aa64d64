/*
 * Bridge segment that steps through the exit.most frames while the hero touches it from above, and
 * destroys itself once the frames run out. Enter removes 4 frames, stay removes 2 and exit removes
 * 3, at most once every 0.01 seconds.
 */
using UnityEngine;

public class most : MonoBehaviour {
	/// <summary>
	/// Static and reassigned in each Start from the scene's exit, so all segments share one array.
	/// </summary>
	private static Sprite[] klatki;
	int klatka;
    SpriteRenderer sr;
    float ti;
	// Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();
		klatki = FindObjectOfType<exit>().most;
		klatka = klatki.Length;
	}
	
	void znikaj(Collision2D coll,int oile = 1){
		if(coll.gameObject.name =="hero" && Time.time>ti){
            if(coll.gameObject.transform.position.y>transform.position.y){
            ti = Time.time + 0.01f;
			klatka -= oile;
			if(klatka<0) klatka=0;
			// The frame index rises as klatka falls: with 8 frames and klatka 4, sprite 3 is
			// shown.
			sr.sprite = klatki[klatki.Length-1-klatka];
			if(klatka<1){
				Destroy(gameObject,0.1f);
			}
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		znikaj(coll,4);
	}
	void OnCollisionExit2D(Collision2D coll){
		znikaj(coll,3);
	}
	void OnCollisionStay2D(Collision2D coll){
		znikaj(coll,2);
	}
}
