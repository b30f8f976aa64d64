/*
 * Sprite comes from alls by build index, or index 1 when wBonusie. Once Giana.changed is set, the
 * hero touching it plays a sound, runs its animation and destroys it after 0.45 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class murek : MonoBehaviour {
    public Sprite[] alls;
    public bool wBonusie;
    public static Giana g;
    private void Awake()
    {
        // Runs in Awake, before the first frame. Build index 1 maps to alls[0].
        GetComponent<SpriteRenderer>().sprite = alls[wBonusie ? 1 : (SceneManager.GetActiveScene().buildIndex - 1)];
    }
    // Use this for initialization
    void Start () {
        g = FindObjectOfType<Giana>();
	}
	

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (Giana.changed && coll.gameObject.name == "hero")
        {
            g.playMurek();
            GetComponent<Animator>().enabled = true;
            Destroy(gameObject, 0.45f);
        }
    }
}
