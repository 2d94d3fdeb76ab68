/*
 * Removes a point object together with its parent after 2 s, or sooner when it touches
 * ParticleKiller or LevelBounds. Hitting the brick named Atlas_Bricks_02_1 or an Obstacle moves it
 * to a random nearby spot instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PointScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (TimedDestroy ());
	}
	
	void OnTriggerEnter2D (Collider2D col){
		if(col.gameObject.name == "ParticleKiller"){
			Destroy (transform.parent.gameObject);
			Destroy (gameObject);
		}
	}

	void OnCollisionEnter2D (Collision2D col){
		if (col.gameObject.name == "LevelBounds") {
			Destroy (transform.parent.gameObject);
			Destroy (gameObject);
		}
		if (col.gameObject.name == "Atlas_Bricks_02_1") {
			// Random.insideUnitCircle has length at most 1, so the jump is at most 5 units in the
			// x-y plane; z does not change.
			transform.position += (Vector3)Random.insideUnitCircle * 5;
		}
		if (col.gameObject.name == "Obstacle") {
			transform.position += (Vector3)Random.insideUnitCircle * 5;
		}
	}

	IEnumerator TimedDestroy(){
		yield return new WaitForSeconds (2);
		Destroy (transform.parent.gameObject);
		Destroy (gameObject);
	}
}
