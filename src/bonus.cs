/*
 * Trigger that shows winda when anything enters. For the object named hero it moves maska to a
 * fixed point and calls enterToBonus; any other entering object is destroyed. setMask restores
 * maska to the position saved in Start and then removes this trigger.
 */
using UnityEngine;

public class bonus : MonoBehaviour {
	public Transform maska;
	public GameObject winda;
    Vector3 maskPosition;
    Giana g;
    private void OnTriggerEnter2D(Collider2D coll)
    {
        winda.SetActive(true);
        if (coll.gameObject.name == "hero") {
            maska.position = new Vector3(22.27f, 4.39f);
            g.enterToBonus();
        }
        else {
            Destroy(coll.gameObject);
        }
    }
    public void setMask()
    {
        maska.transform.position = maskPosition;
        Destroy(gameObject);
    }
    private void Start()
    {
        maskPosition = maska.transform.position;
        g = FindObjectOfType<Giana>();
    }
}
