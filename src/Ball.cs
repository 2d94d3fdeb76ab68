using UnityEngine;
using System.Collections;

/// <summary>
/// Owns the ball's element, its launch/aim/play state machine, lives, camera shake and pause
/// handling.
/// </summary>
public class Ball : MonoBehaviour {
	private GameObject mainCamera;
	private float shakeAmount ;
	private float shakeTime;
	public GameObject Paddle;
	private Rigidbody2D rb ;
	private bool ballInPlay ;
	private bool ballIsMissing;
	
	private Vector3 offset;
	private BoxCollider2D paddlecollider;
	/// <summary>
	/// Speed used for every launch and paddle bounce; the paddle reflection normalises direction so
	/// speed stays 16.
	/// </summary>
	private float thrust = 16f;
	public bool paused;
	/// <summary>
	/// Spawn point used when a life is lost; the ball is then re-parented to the paddle from here.
	/// </summary>
	private Vector3 BallPos = new Vector3 (0f, -7.0f, 0f);
	/// <summary>
	/// Counts down in DestroyBall; at 1 the next loss ends the game instead of respawning.
	/// </summary>
	private int lives = 4;
	public bool readytoshoot;
	public int stateElement = 1;
	public int archyAnim = 1;
	
	public Animator anim;
	public Animator archy;
	
	public GameObject PauseMenu;
	
	public GameObject neutralParticles;
	public GameObject waterParticles;
	public GameObject earthParticles;
	public GameObject fireParticles;
	public GameObject elementChange;
	private GameObject fireWorks;
	
	public GameObject colSound01;
	public GameObject colSound02;
	public GameObject colSound03;
	public GameObject colSound04;
	public GameObject colSound05;
	public GameObject padSound01;
	public GameObject padSound02;
	public GameObject padSound03;
	public GameObject padSound04;
	public GameObject lossSound01;
	public GameObject lossSound02;
	public GameObject lossSound03;
	
	public GameObject winSound01;
	public GameObject winSound02;
	
	private Element element;
	private StateBall state;
	
	/// <summary>
	/// Each assignment swaps the particle set, drives the animator and flashes elementChange for
	/// 0.2 s, so it also restarts those effects when set to the same value.
	/// </summary>
	public Element Element
	{
		get { return element; }
		set {
			switch(value)
			{
			// Neutral does not switch neutralParticles here; Update turns them on or off depending
			// on whether the ball is in play.
			case Element.Neutral:
				element = value;
				anim.SetInteger("stateElement", 1);
				elementChange.SetActive(true);
				fireParticles.SetActive(false);
				waterParticles.SetActive(false);
				earthParticles.SetActive(false);
				StartCoroutine(WaitAndChange(0.2f));
				break;
			case Element.Water:
				element = value;
				anim.SetInteger("stateElement", 2);
				elementChange.SetActive(true);
				waterParticles.SetActive(true);
				neutralParticles.SetActive(false);
				earthParticles.SetActive(false);
				fireParticles.SetActive(false);
				StartCoroutine(WaitAndChange(0.2f));
				break;
			case Element.Earth:
				element = value;
				anim.SetInteger("stateElement", 3);
				fireParticles.SetActive(false);
				elementChange.SetActive(true);
				neutralParticles.SetActive(false);
				waterParticles.SetActive(false);
				earthParticles.SetActive(true);
				fireParticles.SetActive(false);
				StartCoroutine(WaitAndChange(0.2f));
				break;
			case Element.Fire:
				element = value;
				anim.SetInteger("stateElement", 4);
				fireParticles.SetActive(true);
				elementChange.SetActive(true);
				waterParticles.SetActive(false);
				neutralParticles.SetActive(false);
				earthParticles.SetActive(false);
				StartCoroutine(WaitAndChange(0.2f));
				break;
			// Out-of-range values leave the stored element unchanged and only reset the animator.
			default:
				anim.SetInteger("stateElement", 0);
				Debug.Log("Element set value out of acceptable range.");
				break;
			}
		}

	}
	
	/// <summary>
	/// The setter only stores known values; Shoot, DestroyBall and FreezeBall write the field
	/// directly and skip it.
	/// </summary>
	public StateBall State
	{
		get {return state;}
		set {
			switch(value)
			{
			case StateBall.Adjust:
				state = value;
				break;
			case StateBall.Aim:
				state = value;
				break;
			case StateBall.Shoot:
				state = value;
				break;
			case StateBall.InPlay:
				state = value;
				break;
			case StateBall.Win:
				state = value;
				break;
			case StateBall.Lost:
				state = value;
				break;
			default:
				Debug.Log("StateBall set value out of acceptable range.");
				break;
			}
		}
	}
	
	// Use this for initialization
	void Awake () {
		archy.SetInteger("archyAnim", 1);
		
		State = StateBall.Adjust;
		
		gameObject.SetActive(true);
		// Must run before anything deactivates FireWorks, since Find cannot locate inactive
		// objects; it is hidden until BallExplosion.
		fireWorks = GameObject.Find ("FireWorks");
		fireWorks.SetActive(false);
		
		mainCamera = GameObject.Find("Main Camera");
		Cursor.visible = false;
		// Fixed ball-to-paddle offset used while in Adjust so the ball rides on the paddle.
		offset = transform.position - Paddle.transform.position;
		rb = GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();
		paddlecollider = Paddle.GetComponent<BoxCollider2D>();
		
		// Requires anim to be assigned first, as the Element setter calls anim.SetInteger.
		Element = Element.Neutral;
		
		ballInPlay = false;
		anim.enabled = false;
		readytoshoot = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		// ELEMENT PARTICLE HANDLERS -- CHANGES THE PARTICLE SYSTEMS W/ ELEMENT CHANGES
		if(Element == Element.Neutral && State == StateBall.InPlay) {
			neutralParticles.SetActive(true);
		}
		
		if(Element == Element.Neutral && State != StateBall.InPlay){
			neutralParticles.SetActive(false); 
		}
		
		// FIX FOR BALL TAKING OFF INTO SPACE
		if(transform.position.y < -8f){
			paddlecollider.enabled = false; 
		}
		if(transform.position.y > -8f && paddlecollider.enabled == false){
			paddlecollider.enabled = true; 
		}
		// END BALL FIX 
		
		// CAMERA SHAKE IS CALLED IN MAIN UPDATE FUNCTION
		ScreenShake();
		
		// THIS IS THE STATE MACHINE
		if(State == StateBall.InPlay && paused == false){
			
			Screen.lockCursor = true;
			ChangeElements();
			PauseFunction ();
			
		}
		else if(State == StateBall.Adjust && paused == false) {
				
			Screen.lockCursor = true;
			transform.position = Paddle.transform.position + offset;
			PauseFunction();
			
			// The same click that enters Aim is not consumed; Shoot runs next frame, so launching
			// needs a second click.
			if(Input.GetMouseButtonDown(0))
				State = StateBall.Aim;
				
			PauseFunction ();	
		}
		else if(State == StateBall.Aim && paused == false) {
			
			Screen.lockCursor = false;
			Cursor.visible = false;
			Shoot ();
			PauseFunction();
			
		
		}
		else if(paused == true) {
			
			Screen.lockCursor = false;
			
			UnPauseFunction();
			
		}
		else if(State == StateBall.Win) {
			
			Screen.lockCursor = false;
			
		}
		else if(State == StateBall.Lost) {
			
			Cursor.visible = true;
			Screen.lockCursor = false;
			
		}
	}//UPDATE END
	
	
	// FUNCTION THAT CHANGES ELEMENTS--- SOME ELEMENTS CHECK FOR THE
	// MOST RECENT ELEMENT 
	void ChangeElements() {
		
	
		// Levels 3–5 allow only water, 6–8 water and earth, 9 and up all three; lower levels
		// ignore clicks.
		int levelLoad = Application.loadedLevel;

		if(levelLoad >= 9) {

		 	if(Input.GetMouseButtonDown(1)){ //RIGHT(LAST LVL)
		 
		 		if(Element == Element.Neutral){
					
		 			Element = Element.Water;
		 			WaitForFrame();
						
		 			}
		 				else if(Element == Element.Water){
						
		 					Element = Element.Earth;
		 					WaitForFrame();
						
		 				}
		 					else if(Element == Element.Earth){
							
		 						Element = Element.Fire;
		 						WaitForFrame();
						
		 					}
		 						else if(Element == Element.Fire){ //CHECK LATEST
							
		 							Element = Element.Water;
		 							WaitForFrame();
						
		 						}
		 	}
		 	else if(Input.GetMouseButtonDown(0)) { // LEFT/* (CHECK MOST RECENT OR DEFAULT TO OLD)*/
		
		 		if(Element == Element.Neutral){
					
		 			Element = Element.Fire;
		 			WaitForFrame();
		 			}
		 				else if(Element == Element.Water) { //WORKS WELL
					
		 					Element = Element.Fire;
		 					WaitForFrame();
						
		 				}
		 					else if(Element == Element.Earth){
							
		 						Element = Element.Water;
		 						WaitForFrame();

		 					}
		 						else if(Element == Element.Fire) { //WORKS WELL
							
		 							Element = Element.Earth;
		 							WaitForFrame();

		 						}
		}
	}// END LVL 9-...
	else if(levelLoad ==6 || levelLoad ==7 ||levelLoad ==8) {
			
				if(Input.GetMouseButtonDown(1)){ //RIGHT (3)
					
					if(Element == Element.Neutral){
						
						Element = Element.Water;
						WaitForFrame();
						
					}
					else if(Element == Element.Water){
						
						Element = Element.Earth;
						WaitForFrame();
						
						}
						else if(Element == Element.Earth){
							
							Element = Element.Water;
							WaitForFrame();

						}
				}
				else if(Input.GetMouseButtonDown(0)) { // LEFT/* (CHECK MOST RECENT OR DEFAULT TO OLD)*/

					if(Element == Element.Neutral){
						
						Element = Element.Earth;
						WaitForFrame();
					}
						else if(Element == Element.Water) { //WORKS WELL
						
							Element = Element.Earth;
							WaitForFrame();
						
						}
							else if(Element == Element.Earth) { //WORKS WELL
							
							Element = Element.Water;
							WaitForFrame();

						}
		}

	}//END LVL 6,7,8
	else if(levelLoad ==3 || levelLoad ==4 || levelLoad ==5) {
			
		if(Input.GetMouseButtonDown(1)){
			
				if(Element == Element.Neutral){
					
						Element = Element.Water;
						WaitForFrame();

				}
				else if(Element == Element.Water) {
						
						// Water stays Water but the setter still replays the change flash.
						Element = Element.Water;
						WaitForFrame();
				
				}
		}
		else if(Input.GetMouseButtonDown(0)) {

				if(Element == Element.Neutral){
					
						Element = Element.Water;
						WaitForFrame();

				}
				else if(Element == Element.Water) {
	
						Element = Element.Water;
						WaitForFrame();
				}
		}
	}//END LVL 3,4,5				
	
}//***END CHANGE ELEMENTS
	
	
	// FUNCTION THAT ALLOWS THE PLAYER TO SHOOT THE BALL INTO PLAY
	void Shoot() {
		
		Vector3 ScreenworldPos = Camera.main.WorldToScreenPoint(transform.position);
		Vector3 difference = Input.mousePosition - ScreenworldPos;
		
		float rotationZ = Mathf.Atan2(difference.y,difference.x) * Mathf.Rad2Deg;
       
		// Atan2 returns -180..180, so the second branch never applies and angles below 30°
		// (including downward aims) clamp to 30°.
		if(rotationZ < 180) {
		
			rotationZ = Mathf.Clamp(rotationZ, 30f, 140f);//FIX TO LVL 8/9
  		} 
		if(rotationZ > 180) {
      	
			rotationZ = Mathf.Clamp(rotationZ, 350f, 360f);
  		}
		// Turns the clamped angle into a unit launch vector, e.g. 90° gives (0, 1), straight up.
		Vector3 rot = Quaternion.AngleAxis(rotationZ, Vector3.forward)  * new Vector3(1,0,0);
       	
		
		if(Input.GetMouseButtonDown(0)){
			
			archy.SetInteger("archyAnim", 2);
			StartCoroutine(ReturnToIdle(2f));
			
			// Written directly to the field so the State setter is bypassed; the ball unparents
			// from the paddle before flying.
			state = StateBall.InPlay;
			rb.velocity = rot * thrust;
			anim.enabled = true;
			transform.parent = null;
			StartCoroutine(SetBallInPlay(0.2f));
			readytoshoot = false;
					
		}
	}
	
	// FUNCTION THAT ALLOWS THE PLAYER TO PAUSE THE GAME
	void PauseFunction(){
		if (Input.GetKeyDown(KeyCode.Escape)) {
			
			Cursor.visible = true;
			Time.timeScale = 0.0f;
			PauseMenu.SetActive(true);
			paused = true;					
		}
		
	}
	
	// FUNCTION THAT ALLOWS THE PLAYER TO UNPAUSE THE GAME
	void UnPauseFunction() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			
			Cursor.visible = false;
			Time.timeScale = 1f;
			PauseMenu.SetActive(false);
			paused = false;
			
		}
	}
	
	
	
	// FUNCTION SIMPLE LINEAR REFLECTION
	float Reflection(Vector2 ballPos, Vector2 PaddlePos, float PaddleWidth) {
		
		return (ballPos.x - PaddlePos.x)/ PaddleWidth;
		
	}
	
	// COLLISION FUNCTION FOR BALL COLLIDERS -> BALL PADDLE, BALL BRICK, BALL WALL
	private void OnCollisionEnter2D(Collision2D col){
		// HANDLER FOR PADDLE ON BALL COLLISION
		if (col.gameObject.name == "Paddle")
		{
		
			archy.SetInteger("archyAnim", 2);
			StartCoroutine(ReturnToIdle(2f));
			
			// Random.Range with ints excludes the maximum, so this yields 1–4, one for each pad sound.
			int getSound = Random.Range(1, 5);
			if(getSound == 1) 
				Instantiate(padSound01);
	
			else if(getSound == 2) 
				Instantiate(padSound02);
	
			else if(getSound == 3) 
				Instantiate(padSound03);

			else if(getSound == 4) 
				Instantiate(padSound04);

			var ballPos = (Vector2)transform.position;
			var padPos = (Vector2)col.transform.position;
			var padWidth = ((BoxCollider2D)col.collider).size.x;
			var direction = Reflection(ballPos,padPos, padWidth);
			// Horizontal part from the hit offset with a fixed upward part of 1; e.g. 0.25 gives
			// (0.24, 0.97) before scaling by thrust.
			var ballDir = new Vector2(direction,1).normalized;
			GetComponent<Rigidbody2D>().velocity = ballDir * thrust;
		}
		// HANDLER FOR BALL BRICK COLLISION -> SOUND
		else if (col.gameObject.name != "Atlas_Bricks_02_1"){
		
			// Yields 1–5, one for each collision sound.
			int getSound = Random.Range(1, 6);
			if(getSound == 1)
				Instantiate(colSound01);
	
			else if(getSound == 2) 
				Instantiate(colSound02);
	
			else if(getSound == 3) 
				Instantiate(colSound03);

			else if(getSound == 4) 
				Instantiate(colSound04); 
			
			else if(getSound == 5) 
				Instantiate(colSound05);
							
		}//END OF IF/ELSE
	}//*END OF COLLISION FUNCTION
	
	// CAMERA SHAKE FUNCTIONS START HERE
	// FUNCTION THAT ASSISTS IN SCREEN SHAKING
	public void ScreenShakeValues(float shakeDegree, float shakeDuration) {
		
		shakeAmount = shakeDegree;
		shakeTime = shakeDuration;	
	}
	
	// FUNCTION THAT TAKES THE NUMBERS FROM ABOVE FUNCT AND SHAKES THE CAMERA
	private void ScreenShake() {
		
		// Displaces the camera from its current position each frame, so offsets accumulate until
		// ResetCamera snaps it back.
		if(shakeTime > 0) {
			
 			Vector3 ShakeAmnt = Random.insideUnitCircle * shakeAmount;
			Vector3 camPos = mainCamera.transform.position;
			
			mainCamera.transform.position = new Vector3(camPos.x + ShakeAmnt.x, camPos.y + ShakeAmnt.y, camPos.z);
			shakeTime -= Time.deltaTime;
			// Started every shaking frame; only coroutines started once shakeTime has dropped to 0
			// or below actually reset the camera.
			StartCoroutine(ResetCamera(1));
		}
	}
	// CAMERA SHAKE FUNCTIONS END HERE

	// FUNCTION THAT HANDLES LOSING THE BALL
	public void DestroyBall() {
		
		Element = Element.Neutral;
		// On the last life the ball is not reset or stopped; only the state and animation change.
		if(lives == 1) {
			
			archy.SetInteger("archyAnim", 3);
			
			state = StateBall.Lost;
			
		}
		else {
			
			archy.SetInteger("archyAnim", 3);
			Instantiate(lossSound01);
			// Yields 1 or 2, so lossSound02 or lossSound03 follows lossSound01.
			int getSound = Random.Range (1,3);
			if(getSound == 1) 
				Instantiate(lossSound02);
			else if(getSound == 2)
				Instantiate(lossSound03);
			
			StartCoroutine(ReturnToIdle(1f));
			ScreenShakeValues(0.1f, 0.1f);
			ballIsMissing = true;
			ballInPlay = false;
			rb.velocity = Vector3.zero;
			ResetBall();
			// Decremented after ResetBall, whose lives >= 1 check therefore sees the value before
			// this loss.
			lives--;
			
		}
		
	}//END DESTROY BALL HANDLER
	
	// FUNCTION THAT RESETS THE BALL POSITION
	private void ResetBall(){
		
		if(ballIsMissing && lives >= 1){
			
			paddlecollider.enabled = true;
			transform.position = BallPos;
			transform.parent = Paddle.transform;
			ballIsMissing = false;
			State = StateBall.Adjust;
			// The ball animation keeps running 30 frames after respawn, then stops until the next
			// launch.
			StartCoroutine(ShutDownAnim(30));
		}
	}//END BALL RESET HANDLER
	
	// FUNCTION THAT FREEZES BALL MOTION
	public void FreezeBall () {
		
		state = StateBall.Win;
		Cursor.visible = true;
		rb.velocity = Vector3.zero;
		// Yields 1 or 2, one for each win sound.
		int getSound = Random.Range (1,3);
		if(getSound == 1) 
				Instantiate(winSound01);
		if(getSound == 2)
				Instantiate(winSound02);
		
	}
	// FUNCTION THAT RESTARTS BALL MOTION -> FOR LEVELS, PAUSE AND RESUME FUNCTION ABOVE
	public void UnFreeze () {
		
		var UBallDir = new Vector2(1,1).normalized;
		rb.velocity = UBallDir * thrust;
		
	}
	
	//CALLING FUNCTION THAT STARTS BALL EXPLOSION ON LVL COMPLETION
	public void StartExplosion () {
		archy.SetInteger("archyAnim", 4);
		StartCoroutine(BallExplosion());
	}
	
	// FUNCTION THAT STARTS BALL EXPLOSION ON LVL COMPLETION
	private IEnumerator BallExplosion(){
		yield return new WaitForSeconds(0.2f);
		fireWorks.transform.position = transform.position;
		fireWorks.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		gameObject.SetActive(false);
		
	}
	
	// CAMERA SHAKE COROUTINES START HERE
	// FUNCTION THAT RESETS THE CAMERA AFTER SHAKE TIME ENDS
	private IEnumerator ResetCamera(int amountFrames){
		
		if(shakeTime <= 0) {
		
			while(amountFrames > 0) {
		
				amountFrames--;
				yield return null;
		
				if(amountFrames == 0) {
					
					// Hard-coded home position of the camera; moving the camera in the scene
					// requires changing this.
					mainCamera.transform.position = new Vector3(0, 0, -18);
				}
			}
		}
	}
	// CAMERA SHAKE COROUTINES END HERE
	
	// FUNCTION THAT ENSURES THAT ELEMENT CHANGES ARE SYNCED UP PROPERLY
	private IEnumerator WaitAndChange(float waitingTime) {
	
	yield return new WaitForSeconds(waitingTime);
	elementChange.SetActive(false);
	}
	
	// FUNCTION THAT SETS THE BALL STATE TO INPLAY
	private IEnumerator SetBallInPlay(float waitingTime) {
	
	// The waitingTime argument is ignored; ballInPlay is set at the end of the current frame.
	yield return new WaitForEndOfFrame();
		ballInPlay = true;
	}
	// FUNCTION THAT WAITS FOR FRAME ON ELEMENT CHANGE
	private IEnumerator WaitForFrame(){
	
		// Calls to this from ChangeElements are not started as coroutines, so they have no effect.
		yield return new WaitForEndOfFrame();
	}
	
	// FUNCTION THAT SHUTS DOWN THE BALL ANIMATION AFTER A NUMBER OF FRAMES
	private IEnumerator ShutDownAnim(int amountFrames){
		while(amountFrames > 0) {
		
				amountFrames--;
				yield return null;
		
				if(amountFrames == 0) {
					
					anim.enabled = false;
				}
			}
	}
	
	private IEnumerator ReturnToIdle(float seconds){
		yield return new WaitForSeconds(seconds);
		archy.SetInteger("archyAnim", 1);
	}
	
}
