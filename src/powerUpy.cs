/*
 * Moving pickup that slides along dir, reverses at walls, and can spin and flicker. On hero
 * contact, a rotate pickup sets Giana.changed and starts the hero's change animation. Other
 * pickups set g.powerUp to ktory; ktory 7 instead adds 100 to diamenty and resets powerUp to -1.
 * Every pickup then advances piekloniebo.obecny and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class powerUpy : MonoBehaviour {
    public float speed;
    public bool rotate;
	SpriteRenderer sr;
    public int ktory;
    Giana g;
    /// <summary>
    /// Fourth flicker color, alongside blue, white and black.
    /// </summary>
    Color back = new Color(0.4862745f , 0.4392157f , 0.854902f);
    IEnumerator mrug()
    {
        while (true) {
            // Changes color every 20 to 35 milliseconds.
            yield return new WaitForSeconds(Random.value * 0.015f + 0.02f);
			int los = (int)(Random.value*100);
            // los%4 picks one of four colors; ktory 5 uses orange instead of blue.
            switch (los%4) {
			case 0:
				sr.color = ktory==5?new Color(1, 0.7f, 0.2f):Color.blue;
				break;
			case 1:
				sr.color = Color.white;
				break;
			case 2:
				sr.color = Color.black;
				break;
			case 3:
				sr.color = back;
				break;
			}
        }
    }

    public Vector2 dir = -Vector2.right;
	public bool mrugaj = true;
    // Use this for initialization
    void Start () {
        g = FindObjectOfType<Giana>();
        sr = GetComponent<SpriteRenderer>();
        if (mrugaj) {
            StartCoroutine(mrug());
        }
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "wall")
        {
            dir = -dir;
        }
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.name == "hero")
        {
            if (rotate)
            {
				coll.gameObject.GetComponent<Animator>().SetBool("change",true);
                g.playKolo();
				g.gianaA.enabled = true;
                // changed is static and read by every murek to allow breaking it; changeTime
                // records when the change began.
                Giana.changed = true;
                Giana.changeTime = Time.time;
            }
            else
            {
                g.powerUp = ktory;
                if (ktory == 7) {
                    g.playZycie();
                    g.diamenty += 100;
                    g.powerUp = -1;
                }
                else
                g.playStrzala();
            }
            piekloniebo.addObecny();
            Destroy(gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
		transform.Translate(1.2f*speed * Time.deltaTime * dir, Space.World);
        if (rotate) {
            // Spins at 80 degrees per second per unit of speed. The sign is opposite to dir.x, so
            // the pickup rolls the way it moves.
            transform.Rotate(0,0,speed*80 * Time.deltaTime*Mathf.Sign(-dir.x));
        }
    }
}
