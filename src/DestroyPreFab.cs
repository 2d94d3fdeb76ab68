/*
 * Destroys its own game object one second after Start, counted in scaled time.
 */
using UnityEngine;
using System.Collections;

public class DestroyPreFab : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(DestroyIt());
	}
	
	private IEnumerator DestroyIt(){
		
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
		
	}
}
