/*
 * Block that bounces kid on each hero hit and runs kidUp. In kidUp, toLvl selects an action. A
 * positive toLvl warps to that scene for a coin price, -100 calls showVideo, and any other
 * negative grants a daily coin reward tracked in PlayerPrefs. With special set, the first hit
 * instead spawns prefabs[obecny] above the block. powerUpy advances the static obecny through
 * addObecny.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class piekloniebo : MonoBehaviour {
    public Sprite[] all;
    public Transform kid;
    public Sprite koniec;
    float speed;
    public int toLvl;
    public GameObject[] prefabs;
    public int special = -1;
    /// <summary>
    /// Hits left; starting at 1 gives a plain block one bounce.
    /// </summary>
    int ile = 1;
    public static int obecny = 0;
    Giana g;
    private void Awake()
    {
        g = FindObjectOfType<Giana>();
        if (koniec == null)
        {
            // Defaults the end sprite by build index, as murek does.
            koniec = all[(SceneManager.GetActiveScene().buildIndex - 1)];
        }
    }

    IEnumerator kidUp()
    {
        // The price uses integer division: toLvl 13 costs (1+2)*100 = 300 coins.
        if (toLvl > 0 && PlayerPrefs.GetInt("coins", 0) >= (toLvl/8+2)*100) {
            g.addCoins(-((toLvl / 8 + 2) * 100));
            switch (toLvl)
            {
                case 5:
                    // Restores the score that exit saved for that level.
                    g.scores = PlayerPrefs.GetInt("score5", 0);
                    break;
                case 13:
                    g.scores = PlayerPrefs.GetInt("score13", 0);
                    break;
                case 21:
                    g.scores = PlayerPrefs.GetInt("score21", 0);
                    break;
                case 29:
                    g.scores = PlayerPrefs.GetInt("score29", 0);
                    break;
            }
            SceneManager.LoadScene(toLvl);
        }
        if (toLvl == -100)
        {
            g.showVideo();
        }
        else
        if (toLvl < 0) {
            
            // The last claim time defaults to four days ago, so a first claim takes the reset
            // branch.
            System.DateTime dt = System.DateTime.Parse(PlayerPrefs.GetString("data", System.DateTime.Now.AddDays(-4).ToString()));
            // More than two days since the last claim resets the streak to 1 and pays 300.
            if (dt.AddDays(2) < System.DateTime.Now)
            {

                PlayerPrefs.SetInt("daily", 1);
                PlayerPrefs.SetString("data", System.DateTime.Now.ToString());
                g.addCoins(300);
            }
            else if (dt.AddDays(1).Day == System.DateTime.Now.Day)
            {
                g.addCoins((PlayerPrefs.GetInt("daily", 0) + 2) * 100);
                PlayerPrefs.SetInt("daily", 1 + PlayerPrefs.GetInt("daily", 0));

                PlayerPrefs.SetString("data", System.DateTime.Now.ToString());



            }
        }

        // kid starts 0.2 up and rises at 18 units per second, slowing by 60 per second squared.
        // Once its local y reaches 0 or below, it returns to 0.2.
        kid.localPosition = Vector3.up * 0.2f;
        speed = 18f;
        do
        {
            kid.position += Vector3.up * speed * Time.deltaTime;
            speed -= 60 * Time.deltaTime;
            yield return null;
        } while (kid.localPosition.y > 0f);
        kid.localPosition = Vector3.up * 0.2f;
    }

    /// <summary>
    /// Cycles 1 to 7, so prefabs[0] is used only before the first call.
    /// </summary>
    public static void addObecny() {
        obecny++;
        if (obecny > 7) {
            obecny = 1;
        }
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.name == "hero")
        {
            if (special > -1)
            {
                GetComponent<Animator>().enabled = false;
                GetComponent<SpriteRenderer>().sprite = koniec;
                Instantiate(prefabs[obecny],transform.position+Vector3.up, Quaternion.identity);
                // With ile at -1, later hits only reapply the end sprite and do not bounce.
                ile = special = -1;
                GetComponent<Animator>().enabled = false;
                GetComponent<SpriteRenderer>().sprite = koniec;
            }
            else { 
                ile--;
                if (ile <= 0)
                {
                    GetComponent<Animator>().enabled = false;
                    GetComponent<SpriteRenderer>().sprite = koniec;
                }
                if (ile >= 0)
                {
                    StartCoroutine(kidUp());
                    g.playDiament();
                }
            }
        }
    }
}
