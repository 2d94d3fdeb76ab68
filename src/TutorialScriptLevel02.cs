/*
 * Shows the second level's two hints: the first appears two seconds after Start, and the second
 * replaces it once the ball turns Water. FixedUpdate starts a new Tutorial02 on every physics step
 * until tutcomplete is set. The first run sets it 2.5 s in, so many runs overlap, but only the
 * first plays a sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialScriptLevel02 : MonoBehaviour {

	[SerializeField]
	private GameObject archytut04;
	[SerializeField]
	private GameObject archytut05;
	public Ball ball;
	bool tutcomplete;

	public GameObject tutSound01, tutSound02, tutSound03, tutSound04, tutSound05;

	// Use this for initialization
	void Start () {
		archytut04.SetActive (false);
		archytut05.SetActive (false);
		StartCoroutine (Tutorial01 ());
	}
	
	void FixedUpdate () {
		// tutcomplete starts false by default, so this fires on every step the ball is Water until
		// the first Tutorial02 reaches its flag.
		if (ball.Element == Element.Water && tutcomplete == false) {
			StartCoroutine (Tutorial02 ());
		}
	}

	void PlaySound(){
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

	IEnumerator Tutorial01(){
		yield return new WaitForSeconds (2);
		archytut04.SetActive (true);
		PlaySound ();
	}

	IEnumerator Tutorial02(){
		yield return new WaitForSeconds (0.5f);
		archytut04.SetActive (false);
		yield return new WaitForSeconds (2);
		archytut05.SetActive (true);
		// Later runs reach this check after the first run has already set tutcomplete, so the
		// sound plays once.
		if (tutcomplete == false) {
			PlaySound ();
		}
		tutcomplete = true;
		yield return new WaitForSeconds (6);
		archytut05.SetActive (false);
	}
}
