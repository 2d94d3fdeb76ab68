/*
 * Spawns the shell sound prefab 4.6 s after Start and then every 16 s; each coroutine starts the
 * next one as its last step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShellSound : MonoBehaviour {

	public GameObject shellSound;

	// Use this for initialization
	void Start () {
		StartCoroutine (StartSound ());
	}

	IEnumerator StartSound(){
		yield return new WaitForSeconds (4.6f);
		Instantiate (shellSound);
		yield return new WaitForSeconds (11.4f);
		StartCoroutine (StartSound ());
	}

}
