/*
 * Moves the paddle sideways with the mouse and shows side revolver sprites that depend on the
 * ball's element and the level. FixedUpdate reads the ball's state each physics step: Adjust moves
 * the paddle, InPlay moves it and updates the revolvers, and Aim, Shoot and Win stop its
 * Rigidbody2D. Start finds the ball and both revolvers by name before hiding the revolvers,
 * because GameObject.Find does not return inactive objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Paddle : MonoBehaviour {

	Vector3 playerPos = new Vector3 (0, -9.5f, 0); 
	GameObject Ball;
	Ball ball;
	float speed = 0.5f;
	private Rigidbody2D rb;
	GameObject leftRevolver;
	GameObject rightRevolver;
	SpriteRenderer lR;
	SpriteRenderer rR;

	public Sprite leftWater; 
	public Sprite leftEarth;
	public Sprite leftFire; 
	public Sprite leftNeutral;

	public Sprite rightWater;
	public Sprite rightEarth;
	public Sprite rightFire;
	public Sprite rightNeutral;


	// Use this for initialization
	void Start () {
		// PaddleMovement reassigns playerPos on every call, so ResetPaddle puts the paddle back at
		// its most recent moved position.
		playerPos = transform.position;
		Ball =GameObject.Find ("Ball");
		ball = Ball.GetComponent<Ball>();
		rb = GetComponent<Rigidbody2D>();
		leftRevolver = GameObject.Find ("LeftRevolver");
		rightRevolver = GameObject.Find ("RightRevolver");
		lR = leftRevolver.GetComponent<SpriteRenderer>();
		rR = rightRevolver.GetComponent<SpriteRenderer>();
		leftRevolver.SetActive (false);
		rightRevolver.SetActive (false);
	}

	void FixedUpdate () {

		if (ball.State == StateBall.Adjust) {
			PaddleMovement (); 
		} else if (ball.State == StateBall.Aim) {
			rb.velocity = new Vector2 (0, 0); 
		} else if (ball.State == StateBall.InPlay) {
			PaddleMovement (); 
			Revolver ();
		} else if (ball.State == StateBall.Shoot) {
			rb.velocity = new Vector2 (0, 0); 
		} else if (ball.State == StateBall.Win) {
			rb.velocity = new Vector2 (0, 0); 

		}
	}

	void PaddleMovement(){

		// Mouse X is the horizontal mouse delta for this step, scaled by speed 0.5; a delta of 4
		// moves the paddle 2 units.
		float x = transform.position.x + Input.GetAxis ("Mouse X")*speed;

		// x is clamped to -12..12 and y is fixed at -9.5, so the paddle stays on one line inside
		// those bounds.
		playerPos = new Vector3 (Mathf.Clamp(x, -12f, 12f), -9.5f, 0);
		transform.position = playerPos; 

	}

	public void Revolver(){
		int levelIndex = SceneManager.GetActiveScene().buildIndex;

		// Build index 9 and above choose among fire, water and earth; indexes 6 to 8 choose only
		// earth and water, and Fire leaves the sprites unchanged; below 6 the revolvers are hidden
		// and cleared.
		if (levelIndex >= 9) {
			leftRevolver.SetActive (true);
			rightRevolver.SetActive (true);
			// Each element shows two of the other elements, never the ball's current one; for
			// example, Neutral shows fire and water.
			if (ball.Element == Element.Neutral) {
				lR.sprite = leftFire;
				rR.sprite = rightWater;
			} else if (ball.Element == Element.Water) {
				lR.sprite = leftFire;
				rR.sprite = rightEarth;
			} else if (ball.Element == Element.Earth) {
				lR.sprite = leftWater;
				rR.sprite = rightFire;
			} else if (ball.Element == Element.Fire) {
				lR.sprite = leftEarth;
				rR.sprite = rightWater;
			}
		} else if (levelIndex == 6 || levelIndex == 7 || levelIndex == 8) {
			leftRevolver.SetActive (true);
			rightRevolver.SetActive (true);
			if (ball.Element == Element.Neutral) {
				lR.sprite = leftEarth;
				rR.sprite = rightWater;
			} else if (ball.Element == Element.Water) {
				lR.sprite = leftEarth;
				rR.sprite = rightEarth;
			} else if (ball.Element == Element.Earth) {
				lR.sprite = leftWater;
				rR.sprite = rightWater;
			}
		} else if (levelIndex < 6) {
			leftRevolver.SetActive (false);
			rightRevolver.SetActive (false);
			lR.sprite = null;
			rR.sprite = null;
		}

	}

	void OnCollisionEnter2D(Collision2D col){
		// Each contact with the object named Ball pushes the paddle down 0.1 units, and
		// PaddleMovement restores y to -9.5 on its next call.
		Vector3 backup = new Vector3 (0, .1f, 0);
		if (col.gameObject.name == "Ball") {
			transform.position = transform.position - backup;
		}


	}

	public void ResetPaddle(){
		// Hides the revolvers; Revolver shows them again on the next InPlay step for levels at
		// index 6 and above.
		leftRevolver.SetActive (false);
		rightRevolver.SetActive (false);
		transform.position = playerPos;
	}

	public void FreezePaddle(){
		rb.velocity = new Vector2 (0, 0);
	}

}
