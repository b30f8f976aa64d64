/*
 * Starts the kol animation at a random normalized time so that instances don't animate in step.
 */
using UnityEngine;

public class kolec : MonoBehaviour {

	void Start () {
        GetComponent<Animator>().Play("kol", 0, Random.value);
	}
}
