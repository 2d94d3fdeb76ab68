/*
 * Plays a short firework sequence by spawning sound prefabs after Start: a plop at 2 s, then a
 * cluster sound at 3 s and another at 4 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireWorkSound : MonoBehaviour {

	public GameObject clusterSound;
	public GameObject plopSound;

	void Start () {
		StartCoroutine (FireWorks ());
	}

	IEnumerator FireWorks(){
		yield return new WaitForSeconds (2);
		Instantiate (plopSound);
		yield return new WaitForSeconds (1);
		Instantiate (clusterSound);
		yield return new WaitForSeconds (1);
		Instantiate (clusterSound);
	}
}
