/*
 * Scrolls the object left at 18 units per second. Once x drops below -80 it jumps 313 units right,
 * so the scroll loops.
 */
using UnityEngine;

public class intro : MonoBehaviour {
	void Update () {
        transform.Translate(Vector3.left * 18 * Time.deltaTime);
        if (transform.position.x < -80)
        {
            transform.Translate(Vector3.right * 313);
        }
	}
}
