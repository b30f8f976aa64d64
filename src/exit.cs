/*
 * On contact with the object named hero, stores the next build index in the static Giana.nextLvl
 * and saves the current score for certain levels. It then loads scene 34 and records the exit time
 * on g.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class exit : MonoBehaviour {
    /// <summary>
    /// Frames that each most segment reads through FindObjectOfType&lt;exit&gt;().
    /// </summary>
    public Sprite[] most;
    float h;
    float w;
    Giana g;

    // Use this for initialization
    void Start () {
        g = FindObjectOfType<Giana>();
    }
	
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.name == "hero")
        {
            Giana.nextLvl = SceneManager.GetActiveScene().buildIndex + 1;
            // Only next indices 5, 13, 21 and 29 save a score, truncated to int. piekloniebo reads
            // the same keys when warping to those levels.
            switch (Giana.nextLvl)
            {
                case 5:
                    PlayerPrefs.SetInt("score5", (int)g.scores);
                    break;
                case 13:
                    PlayerPrefs.SetInt("score13", (int)g.scores);
                    break;
                case 21:
                    PlayerPrefs.SetInt("score21", (int)g.scores);
                    break;
                case 29:
                    PlayerPrefs.SetInt("score29", (int)g.scores);
                    break;
            }
            SceneManager.LoadScene(34);
            g.czasExit = Time.time;
        }
    }
}
