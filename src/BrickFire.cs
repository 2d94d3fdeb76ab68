/*
 * Breaks the brick on a hit from the object named Ball only while that ball's Element is Fire,
 * refreshed into destroyable each frame. A breaking hit turns off the collider, plays the
 * animation, spawns particles and points, adds 200 score, reports the brick to GM, picks one of
 * three sounds and destroys the object after 60 frames. A hit under any other element just plays
 * sound00.
 */
using UnityEngine;
using System.Collections;

public class BrickFire : MonoBehaviour {

	private GameObject Ball;
	public bool destroyable;
	public GameObject FireBrick;
	
	private Ball ball;
	private BoxCollider2D col;
	private Animator anim;
	public GameObject fireParticles;
	public GameObject sound00;
	public GameObject sound01;
	public GameObject sound02;
	public GameObject sound03;
	
	public GameObject points;
	
	// Use this for initialization
	void Start (){
	
		Ball = GameObject.Find("Ball");
		// Start needs an object named Ball carrying a Ball component, or this line throws.
		ball = Ball.GetComponent<Ball>();
		col = GetComponent<BoxCollider2D> ();
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(ball.Element == Element.Fire)
			destroyable = true;
		else destroyable = false;
	
	}
	// FUNCTION THAT CHECKS TO SEE IF BRICK CAN BE DESTROYED ABOVE
	void OnCollisionEnter2D(Collision2D other) {
		
		if(destroyable){
			
			if(other.gameObject.name == "Ball") {
			
			// Disabling the collider here keeps further contacts from scoring the same brick
			// twice.
			col.enabled = false;				
			anim.enabled = true;
			Instantiate(fireParticles, transform.position, transform.rotation);
			Instantiate(points, transform.position, transform.rotation);
			GM.instance.ScoreUpdate(200);
			GM.instance.DestroyBrick();
			// The wait is in frames, so at 30 fps the brick lingers about two seconds.
			StartCoroutine(TimedDestroy(60));
			
			// Yields 1, 2 or 3, one for each break sound.
			int getSound = Random.Range (1,4);
			
			if(getSound == 1)
				Instantiate(sound01);
			else if(getSound == 2)
				Instantiate(sound02);
	        else if(getSound == 3)
				Instantiate(sound03);	
			}
		}
		else if(other.gameObject.name == "Ball") {
			
			Instantiate(sound00);
	
		}
	}

	// BRICK DESTROY
	private IEnumerator TimedDestroy(int amountFrames){
		
		while(amountFrames > 0) {
		
			amountFrames--;
			yield return null;
		
			if(amountFrames == 0) {
			
				Destroy(gameObject);
			}
		}
	}
}
