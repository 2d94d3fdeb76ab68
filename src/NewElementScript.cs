/*
 * Shows a new-element pop-up once the ball reaches the Win state. Update polls the ball every
 * frame, and YouGotElement clears notcalledyet before its first yield, so the coroutine starts
 * only once. The text appears 2.5 s after the image, and ClosePopUp hides both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewElementScript : MonoBehaviour {

	[SerializeField]
	private GameObject newElement;
	[SerializeField]
	private GameObject newElementText;
	public Ball ball;
	bool notcalledyet;

	// Use this for initialization
	void Start () {
		notcalledyet = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (ball.State == StateBall.Win && notcalledyet) {
			StartCoroutine (YouGotElement());
		}
	}


	IEnumerator YouGotElement(){

		notcalledyet = false;

		newElement.SetActive (true);

		yield return new WaitForSeconds (2.5f);

		newElementText.SetActive (true);
	}

	public void ClosePopUp(){
		newElement.SetActive (false);
		newElementText.SetActive (false);
	}
}
