/*
 * Loads scene index 0 when Escape is pressed or Quit is called.
 */
using UnityEngine;

public class CreditScript : MonoBehaviour {

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		Quit();
	}

	public void Quit()
	{
		Application.LoadLevel(0);
	}
	
}
