/*
 * Button handlers for the title screen: loading the map scene at index 1, quitting, toggling the
 * options and intro panels, and wiping saved data. CreditsOn and CreditsOff swap archy and credits
 * so only one of them shows.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class TitleScreenNavigation : MonoBehaviour {

	public string WorldMap;

	public string Exit;

	public GameObject Options;
	public GameObject Intro;
	public GameObject archy, credits;

	public void GoToMap(){
		SceneManager.LoadScene(1);
	}

	public void QuitGame(){
		Application.Quit();
	}

	public void OptionMenu(){
		Options.SetActive (true);
	}

	public void OptionsOff(){
		Options.SetActive (false);
	}

	public void PlayIntro(){
		Intro.SetActive (true);
	}

	public void Skip(){
		Intro.SetActive (false);
	}

	public void ResetEverything(){
		// Deletes every PlayerPrefs key, including the level progression and the per-level high
		// scores that GM saves.
		PlayerPrefs.DeleteAll ();
	}

	public void CreditsOn(){
		archy.SetActive (false);
		credits.SetActive (true);
	}

	public void CreditsOff(){
		archy.SetActive (true);
		credits.SetActive (false);
	}
		

}
