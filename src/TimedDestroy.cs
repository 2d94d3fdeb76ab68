/*
 * Destroys its own game object two seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimedDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (Destroy());
	}

	IEnumerator Destroy(){
		yield return new WaitForSeconds(2);
		Destroy (gameObject);
	}
}
