using UnityEngine;

public class CreditScript : MonoBehaviour {

	/// <summary>
	/// Key-down polled in FixedUpdate can miss presses on frames with no physics step.
	/// </summary>
	void FixedUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		Quit();
	}

	public void Quit()
	{
		Application.LoadLevel(0);
	}
	
}
