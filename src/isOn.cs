/*
 * Tracks contact with surfaces below in the static ground flag. When g.buty is set, it also pushes
 * the body upward along side contacts. Stay sets ground from any contact whose normal points up,
 * and exit clears it and damps fast upward velocity by height above g.hPocz.
 */
using UnityEngine;

public class isOn : MonoBehaviour {
    /// <summary>
    /// Static, so every isOn instance reads and writes the same flag.
    /// </summary>
    public static bool ground;         //Var if grounded
    private Rigidbody2D rigid;
    Giana g;    
    void Start () {
        g = FindObjectOfType<Giana>();
        rigid = GetComponent<Rigidbody2D>();
	}
    void OnCollisionEnter2D(Collision2D coll)
    {
        foreach (ContactPoint2D hit in coll.contacts)
        {
            // A side contact is one whose normal has a horizontal part over 0.1, taken only while
            // airborne.
            if (Mathf.Abs(hit.normal.x) > 0.1 && !ground)
            {
                if (rigid.velocity.y > -1f)
                {
                    if (g.buty && !ground)
                    {
                        // The force scales with vertical velocity, which is above -1 here. For
                        // example, velocity.y of -0.5 gives a force of -7.5, a small downward
                        // push.
                        rigid.AddForce(Vector2.up * 15 * rigid.velocity.y);
                    }
                    break;
                }
            }
        }
    }
    void OnCollisionStay2D(Collision2D coll)
    {
        foreach (ContactPoint2D hit in coll.contacts)
        {
            if (hit.normal.y>0f) {
                if (!ground) {
                    GetComponent<Animator>().enabled = true;
                }
                ground = true;
            }
            if (!ground)
            {
                if (Mathf.Abs(hit.normal.x) > 0.1f && g.buty)
                {
                    // While rising with g.giana less than 4.05 above g.hPocz, the upward force is
                    // 7 minus this object's height above hPocz; otherwise it is a tiny downward
                    // force. For example, 2 units up gives a force of 5.
                    rigid.AddForce((rigid.velocity.y>0f&&g.giana.transform.position.y-g.hPocz<4.05f? 7+(-transform.position.y+g.hPocz) : -0.01f)*Vector2.up);
                }
            }
        }
    }
    void OnCollisionExit2D(Collision2D coll)
    {
        if (rigid.velocity.y > 2.4) {
            // Scales upward speed by 1 minus 0.11 per unit above g.hPocz; at 3 units up,
            // velocity.y is multiplied by 0.67.
            rigid.velocity = new Vector2(rigid.velocity.x, rigid.velocity.y*(1f-0.11f* (transform.position.y - g.hPocz)));
        }
        ground = false;
    }

}
