/*
 * Restores the saved listener volume at start and saves each new volume passed to MusicVolume.
 */
using UnityEngine;

public class AudioControlScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AudioListener.volume = PlayerPrefs.GetFloat("Music Volume");
		// A missing key reads as 0, so full volume 1.0 replaces it.
		if(PlayerPrefs.HasKey("Music Volume"))
			AudioListener.volume = AudioListener.volume;
		else AudioListener.volume = 1.0f;
	
	}
	public void MusicVolume(float curVolume)
	{
		AudioListener.volume = curVolume;
		PlayerPrefs.SetFloat("Music Volume", curVolume);
	}

}
