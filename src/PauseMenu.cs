/*
 * Pause-menu buttons: GoToMap loads scene 1, restores normal time and zeroes the static score, and
 * QuitGame closes the application.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	public string WorldMap;

	public GameObject Ball;

	GM gm;

	public void GoToMap(){
		SceneManager.LoadScene(1);
		Time.timeScale = 1;
		GM.score = 0;
	}

	public void QuitGame(){
		Application.Quit();
	}
}
