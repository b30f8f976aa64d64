/*
 * Block with a limited number of hits. Each hero entry decrements ile, fades the sprite in,
 * bounces kid and calls playDiament; once ile reaches zero the sprite becomes an end sprite. A
 * negative ile set in the Inspector starts the block used up; otherwise Start replaces ile with a
 * random count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class murek2 : MonoBehaviour {
    public int ile;
    Giana g;
    public Transform kid;
    public Sprite koniec;
    public Sprite ten;
    Sprite koniecWBonusie;
    float speed;
	void Start () {
        // Keeps the Inspector's koniec for bonus areas before replacing it with piekloniebo's.
        koniecWBonusie = koniec;
        g = FindObjectOfType<Giana>();
        GetComponent<SpriteRenderer>().sprite = ten;
        koniec = FindObjectOfType<piekloniebo>().koniec;
        if (ile < 0)
        {
            GetComponent<SpriteRenderer>().sprite = koniec;
        }
        else
        {
            // Random.value times 3 truncates to 0 to 2, or to 3 only at exactly 1, so ile becomes
            // 3 to 5 and rarely 6.
            ile = (int)(Random.value * 3) + 3;
        }
    }

    IEnumerator kidUp()
    {
        kid.localPosition = Vector3.zero;
        speed = 18f;
        // kid rises at 18 units per second, slowing by 70 per second squared, until it drops back
        // to its start after about 0.5 seconds.
        do
        {
            kid.position += Vector3.up * speed * Time.deltaTime;
            speed -= 70 * Time.deltaTime;
            yield return null;
        } while (kid.localPosition.y > 0f);
        kid.localPosition = Vector3.zero;
        if (ile <= 0)
        {
            GetComponent<SpriteRenderer>().sprite = g.wBonusie ? koniecWBonusie : koniec;
        }
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Pre-decrement: once ile reaches 0, further entries leave it negative and do nothing.
        if (coll.gameObject.name == "hero" && --ile >= 0)
        {
            StartCoroutine(swiec());
            StartCoroutine(kidUp());
            g.playDiament();
        }
    }

    /// <summary>
    /// Raises alpha from 0 to 1 over about a third of a second.
    /// </summary>
    IEnumerator swiec() {
        float a = 0f;
        while (a<1f)
        {
            a += 3*Time.deltaTime;
            GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,a);
            yield return null;
        }
    }
}
