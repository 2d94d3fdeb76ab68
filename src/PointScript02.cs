/*
 * Removes its game object after two seconds, or sooner if it enters a trigger on an object named
 * ParticleKiller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PointScript02 : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(TimedDestroy());
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name == "ParticleKiller")
			Destroy(gameObject);
	}
	
	private IEnumerator TimedDestroy()
	{
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	
	}

}
