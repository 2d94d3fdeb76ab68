/*
 * Spawns the sparkle sound when Start runs and the crash sound three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StarSound : MonoBehaviour {

	public GameObject sparkle_sound;
	public GameObject crash_sound;

	// Use this for initialization
	void Start () {
		Instantiate (sparkle_sound);
		StartCoroutine (CrashInStone ());
	}

	IEnumerator CrashInStone(){
		yield return new WaitForSeconds (3);
		Instantiate (crash_sound);
	}
}
