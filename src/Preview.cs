/*
 * Draws a two-point aiming line from this object to where a 2D ray toward the mouse first hits a
 * collider. Each Update converts the object's position to screen space to get the mouse direction,
 * then casts from the position plus offcast. When nothing is hit, the line keeps the previous hit
 * point.
 */
using UnityEngine;

public class Preview : MonoBehaviour {

	public Vector2 offcast = new Vector2 (0, 1);
	public Color c1 = Color.yellow;
	public Color c2 = Color.red;
	public int lengthOfLineRenderer = 20;
	private Vector2 hitPoint = new Vector2(0,0); 

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		LineRenderer lineRenderer = GetComponent<LineRenderer> ();



		Vector3 playerBallPos = Camera.main.WorldToScreenPoint(transform.position);

		Vector3 mousePos = Input.mousePosition - playerBallPos;

		Vector2 curPos = new Vector2 (transform.position.x, transform.position.y);


		RaycastHit2D hit = Physics2D.Raycast(curPos + offcast, mousePos);


		if(hit.collider != null){
			Debug.Log ("HIT" + hit.collider);
			hitPoint.x = hit.point.x;
			hitPoint.y = hit.point.y;
		}

		// Both points use z = 1; on a miss, hitPoint keeps its last value, which starts at the
		// origin.
		lineRenderer.SetPosition (0, new Vector3 (hitPoint.x, hitPoint.y, 1));
		lineRenderer.SetPosition (1, new Vector3 (transform.position.x, transform.position.y, 1));
	}
}
