using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FakeBalls : MonoBehaviour {

	public GameObject ball01;
	public GameObject ball02;
	public GameObject ball03;

	int livesAmount;

	void Start () {
		livesAmount = 4;
		ball01.SetActive (false);
		ball02.SetActive (false);
		ball03.SetActive (false);
	}

	public void BallUpdate(){
		livesAmount--;
	}

	public void StandInOne(){
		ball01.SetActive (true);
		ball02.SetActive (true);
		ball03.SetActive (true);
		StartCoroutine (TimedDestroy (3)); 
	}

	public void StandInTwo(){
		ball02.SetActive (true);
		ball01.SetActive (true);
		StartCoroutine (TimedDestroy (2)); 
	}

	public void StandInThree(){
		ball01.SetActive (true);
		StartCoroutine (TimedDestroy (1)); 
	}

	IEnumerator TimedDestroy(int howMany){
		yield return new WaitForSeconds (1.5f);
		if(howMany >= 1){
			// DetachChildren leaves any child objects in the scene, so Destroy removes only the
			// ball itself.
			ball01.transform.DetachChildren ();
			Destroy (ball01);

		}

		yield return new WaitForSeconds (1.2f);
		if(howMany >= 2){
			ball02.transform.DetachChildren ();
			Destroy (ball02);
		}

		yield return new WaitForSeconds (1.3f);
		if(howMany >= 3){
			ball03.transform.DetachChildren ();
			Destroy (ball03);
		}

		yield return new WaitForSeconds (1);
	}
}
