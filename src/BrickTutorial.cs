/*
 * Breaks on any hit from the object named Ball, whatever its element: it plays the animation,
 * spawns particles and points, disables its collider, adds 200 score, reports the brick to GM,
 * plays one of three sounds and destroys itself 60 frames later.
 */
using UnityEngine;
using System.Collections;

public class BrickTutorial : MonoBehaviour {

	private GameObject Ball;
	private Ball ball;
	private BoxCollider2D col;
	private Animator anim;
	
	public GameObject neutralParticles;
	public GameObject sound01;
	public GameObject sound02;
	public GameObject sound03;
	public GameObject points;
	
	
	// Use this for initialization
	void Start (){
	
		Ball = GameObject.Find("Ball");
		ball = Ball.GetComponent<Ball>();
		col = GetComponent<BoxCollider2D> ();
		anim = GetComponent<Animator>();
	}
	
	void OnCollisionEnter2D(Collision2D other) {
	
		if(other.gameObject.name == "Ball") {
			
			anim.enabled = true;
			Instantiate(neutralParticles, transform.position, transform.rotation);
			Instantiate(points, transform.position, transform.rotation);
			// With the collider off, the brick can't be hit again while its animation runs.
			col.enabled = false;				
			GM.instance.ScoreUpdate(200);
			GM.instance.DestroyBrick();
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
	// BRICK DESTROY
	private IEnumerator TimedDestroy(int amountFrames){
		
		while(amountFrames > 0) {
		
			// Decrementing before the yield means Destroy runs on the frame where the count
			// reaches 0.
			amountFrames--;
			yield return null;
		
			if(amountFrames == 0) {
			
				Destroy(gameObject);
			}
		}
	}
}
