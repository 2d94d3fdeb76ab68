/*
 * Runs the first level's hint pop-ups based on the ball's state. TutorialLoop waits two seconds
 * and then shows the hint for the ball's current state, with a random voice sound. A click during
 * Adjust or Aim hides the current hint and starts another loop, and InPlay hides every hint six
 * seconds later. On Win, the water-element pop-up appears once, guarded by notcalledyet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialScriptLevel01 : MonoBehaviour {

	GameObject archytut01;
	GameObject archytut02;
	GameObject archytut03;
	[SerializeField]
	private GameObject newElement;
	[SerializeField]
	private GameObject newElementText;
	bool notcalledyet;
	public Ball ball;

	public GameObject tutSound01, tutSound02, tutSound03, tutSound04, tutSound05;

	// Use this for initialization
	void Start () {
		// The hints are found by name while still active and only then hidden, because
		// GameObject.Find skips inactive objects.
		archytut01 = GameObject.Find ("Tutorial01");
		archytut02 = GameObject.Find ("Tutorial02"); 
		archytut03 = GameObject.Find ("Tutorial03"); 
		archytut01.SetActive (false);
		archytut02.SetActive (false);
		archytut03.SetActive (false);

		StartCoroutine (TutorialLoop());
		notcalledyet = true;
	}
	
	void FixedUpdate () {

		// A click during Adjust or Aim hides the current hint and starts a new one that checks the
		// state two seconds later.
		if (Input.GetMouseButtonDown (0)) {
			if (ball.State == StateBall.Adjust) {
				archytut01.SetActive (false);
				StartCoroutine (TutorialLoop ());
			} else if (ball.State == StateBall.Aim) {
				archytut01.SetActive (false);
				archytut02.SetActive (false);
				StartCoroutine(TutorialLoop ());
			}
		}

		// Runs on every physics step while InPlay, so a new QuitTutorial starts each step; the
		// first one to finish hides the hints six seconds after play began.
		if(ball.State == StateBall.InPlay){
			StartCoroutine (QuitTutorial ());
		}

		if (ball.State == StateBall.Win && notcalledyet) {
			StartCoroutine (YouGotWater());
		}	
	}

	IEnumerator TutorialLoop(){
		yield return new WaitForSeconds (2);
		// Only the state after the wait matters; if the ball is in none of these three states,
		// nothing is shown.
		if (ball.State == StateBall.Adjust) {
			archytut01.SetActive (true);
			PlaySound ();
		} else if (ball.State == StateBall.Aim) {
			archytut02.SetActive (true);
			PlaySound ();
		} else if (ball.State == StateBall.InPlay) {
			archytut03.SetActive (true);
			PlaySound ();
		}
	}

	void PlaySound(){
		// The integer Random.Range excludes its upper bound, so soundGen is 1 to 5 and one of the
		// five sounds always plays.
		int soundGen = Random.Range (1, 6);
		if(soundGen == 1){
			Instantiate (tutSound01);
		} else if (soundGen == 2) {
			Instantiate (tutSound02);
		} else if (soundGen == 3) {
			Instantiate (tutSound03);
		} else if (soundGen == 4) {
			Instantiate (tutSound04);
		} else if (soundGen == 5) {
			Instantiate (tutSound05);
		}
	}

	IEnumerator QuitTutorial(){
		yield return new WaitForSeconds (6);
		archytut01.SetActive (false);
		archytut02.SetActive (false);
		archytut03.SetActive (false);
	}


	IEnumerator YouGotWater(){

		// Cleared before the first yield, so FixedUpdate cannot start a second pop-up while this
		// one waits.
		notcalledyet = false;

		newElement.SetActive (true);

		yield return new WaitForSeconds (2.5f);

		newElementText.SetActive (true);
	}

	public void ClosePopUps(){
		newElement.SetActive (false);
		newElementText.SetActive (false);
	}
}
