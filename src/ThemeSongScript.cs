/*
 * Keeps one theme music object across scenes. Awake spawns the music prefab only if no object
 * named Music(Clone) exists. The first instance of this script survives scene loads, and later
 * copies destroy themselves.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeSongScript : MonoBehaviour {

	public static ThemeSongScript instance = null;
	GameObject themeSong;
	public GameObject music;

	// Use this for initialization
	void Awake () {
		themeSong = GameObject.Find ("Music(Clone)");
		if (themeSong == null) {
			Instantiate (music);
		}
			

		if(instance == null){
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
		else if(instance != this){
			Destroy (gameObject);
		}
	}
		

}
