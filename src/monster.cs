/*
 * Patrolling enemy that moves only after g passes aktywacja, while g stays above y -5 and
 * g.zegarStop has expired. It turns at the lewo and prawo bounds and at walls, mirroring its
 * sprite to face dir. A zolty enemy never slides; it only steps 0.8 units when turning. When the
 * object named hero touches it, the enemy is either squashed (hit from above) or calls playGin.
 * The exception is ogien with powerUp 4, which disables its collider instead.
 */
using UnityEngine;

public class monster : MonoBehaviour {
	/// <summary>
	/// Once set, the enemy ignores collisions and Update skips all movement.
	/// </summary>
	bool ubity =false;

    public bool sowa;
    public bool zolty;

    public bool ogien;
    public float aktywacja;
    /// <summary>
    /// A bound of 0 or less turns off that side's check in Update.
    /// </summary>
    public float lewo, prawo;
    Giana g;
    /// <summary>
    /// Unit direction of travel; it starts leftward.
    /// </summary>
    public Vector2 dir = -Vector2.right;
	
	void Start () {
        g = FindObjectOfType<Giana>();
        
    }
	
	void OnCollisionEnter2D(Collision2D coll){
        if (!ubity)
        {
                if (coll.gameObject.name == "hero")
                {
                    // Counts as a stomp when the hero is above a point 0.15 below this object's
                    // center, g.wGore() returns false and moznaUbic is set.
                    if (coll.transform.position.y > transform.position.y - 0.15f
                        && !g.wGore()
                        && moznaUbic)
                    {
                        ubity = true;
                        g.playUbij();
                    Animator a = GetComponentInChildren<Animator>();
                    if (a != null) {
                        a.enabled = false;
                    }

                        // Flattens to 30% of its height as the squashed look.
                        transform.localScale = new Vector2(transform.localScale.x,transform.localScale.y * 0.3f);
                    }
                    else
                    {
                    if (ogien) {
                        // With ogien, powerUp 4 turns off the box collider so the hero passes
                        // through instead of triggering playGin.
                        if (g.powerUp == 4) {
                            GetComponent<BoxCollider2D>().enabled = false;
                        }
                        else {
                            g.playGin();
                        }
                    }
                    else {
                        g.playGin();
                    }
                    }
                }
                else if(coll.gameObject.tag == "wall")
                {
                    // Reverses direction and mirrors the sprite; a zolty enemy also steps 0.8
                    // units in the new direction.
                    dir = -dir;
                transform.localScale = new Vector2(-transform.localScale.x, transform.localScale.y);
                if (zolty) {
                    transform.Translate(dir * 0.8f);
                }
                }
            
        }
	}
	
    public float speed = 1f;
    public bool moznaUbic = true;
	void Update () {
        if (!ubity)
        {
            // Dormant until g's x passes aktywacja, and frozen while g is below y -5.
            if (g.transform.position.x > aktywacja)
            {
                if (g.transform.position.y > -5f)
                {
                    if (lewo > 0)
                    {
                        if (transform.position.x < lewo)
                        {
                            dir = Vector2.right;
                            // Negative x scale faces right and positive faces left, matching dir.
                            transform.localScale = new Vector2(-Mathf.Abs(transform.localScale.x), transform.localScale.y);
                            if (zolty)
                            {
                                transform.Translate(Vector2.right * 0.8f);
                            }
                        }
                    }
                    if (prawo > 0)
                    {
                        if (transform.position.x > prawo)
                        {
                            transform.localScale = new Vector2(Mathf.Abs(transform.localScale.x), transform.localScale.y);
                            dir = -Vector2.right;
                            if (zolty)
                            {
                                transform.Translate(-Vector2.right * 0.8f);
                            }
                        }
                    }
                    // g.zegarStop holds a time, and movement resumes only once Time.time passes
                    // it.
                    if (g.zegarStop < Time.time)
                    {
                        if (!zolty)
                        {
                            transform.Translate(speed * Time.deltaTime * dir);
                        }
                        if (sowa)
                        {
                            // Flips facing every 0.4 seconds, regardless of dir. At Time.time 1.0,
                            // 1.0 mod 0.8 is 0.2, which gives negative scale.
                            transform.localScale = new Vector2((Time.time % .8 > .4 ? 1 : -1) * Mathf.Abs(transform.localScale.x), transform.localScale.y);
                        }
                    }
                }
            }
        }
	}
}
