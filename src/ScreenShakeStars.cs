/*
 * Shakes the main camera briefly three seconds after Start. ScreenShakeValues sets a strength and
 * a duration. Update then jitters the camera every frame while the duration lasts. ResetCamera
 * snaps the camera back to (0, 0, -18) one frame after the time runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenShakeStars : MonoBehaviour {

	GameObject mainCamera;
	float shakeAmount;
	float shakeTime;

	// Use this for initialization
	void Start () {
		mainCamera = GameObject.Find ("Main Camera");
		StartCoroutine (ShakeShake ());
	}
	
	// Update is called once per frame
	void Update () {
		ScreenShake ();
	}

	public void ScreenShakeValues(float shakeDegree, float shakeDuration){
		shakeAmount = shakeDegree;
		shakeTime = shakeDuration;

	}

	void ScreenShake(){
		if (shakeTime > 0) {
			// The jitter is added to the current position, so offsets pile up over the shake
			// instead of circling a fixed centre.
			Vector3 jitter = Random.insideUnitCircle * shakeAmount;
			Vector3 here = mainCamera.transform.position;
			mainCamera.transform.position = new Vector3 (here.x + jitter.x, here.y + jitter.y, here.z);
			shakeTime -= Time.deltaTime;

			// Started on every shaking frame, but only the call made after shakeTime drops to zero
			// or below waits a frame and resets; earlier calls end at once.
			StartCoroutine (ResetCamera (1));
		}
	}

	IEnumerator ShakeShake(){
		yield return new WaitForSeconds (3);
		ScreenShakeValues (0.05f, 0.05f);
	}

	IEnumerator ResetCamera(int amountFrames){
		if (shakeTime <= 0) {
			while (amountFrames > 0) {
				amountFrames--;
				yield return null;
				if (amountFrames == 0) {
					mainCamera.transform.position = new Vector3 (0, 0, -18);
				}
			}
		}
	}
}
