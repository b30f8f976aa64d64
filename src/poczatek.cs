/*
 * Component whose Start and Update are both empty, so it does nothing at runtime.
 */
using UnityEngine;

public class poczatek : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
