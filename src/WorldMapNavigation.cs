/*
 * Runs a level-select map from one saved integer, "Level Progression", read from PlayerPrefs.
 * Start makes sure a music object exists, looks up the buttons, unlock objects, particles and
 * animators for levels 2 to 10 by scene name, and hides or disables all of them. GetLvlProgression
 * then reads the saved value. It shows every level below that value at rest and plays a timed
 * unlock coroutine for the level equal to it. Values 5 and 8 also open a transition popup. The
 * button handlers load scenes by build index, and each is gated by the same progress value.
 */
using UnityEngine;
using System.Collections;

public class WorldMapNavigation : MonoBehaviour
{
	public string TitleScreen;
	public string Level_01;

	public GameObject Options;

	public GameObject[] levels;
	/// <summary>
	/// Level button objects, found by name in Start; each button's Animator is taken from it or its
	/// children.
	/// </summary>
	GameObject L02, L03, L04, L05, L06, L07, L08, L09, L10;
	/// <summary>
	/// Button animators, disabled in Start and enabled only at the end of that level's unlock
	/// coroutine.
	/// </summary>
	Animator l02, l03, l04, l05, l06, l07, l08, l09, l10;

	Animator l02dynam, l03dynam, l04dynam, l05dynam, l06dynam, l07dynam, l08dynam, l09dynam, l10dynam;

	/// <summary>
	/// Objects hidden for every level unlocked on an earlier visit.
	/// </summary>
	GameObject l02anim, l03anim, l04anim, l05anim, l06anim, l07anim, l08anim, l09anim, l10anim;
	/// <summary>
	/// Particle objects, hidden in Start and shown after the unlock delay.
	/// </summary>
	GameObject l02particles, l03particles, l04particles, l05particles, l06particles, l07particles, l08particles, l09particles, l10particles;
	/// <summary>
	/// Per-level unlock objects, hidden in Start and shown once the progress value reaches that
	/// level.
	/// </summary>
	GameObject l02unlock, l03unlock, l04unlock, l05unlock, l06unlock, l07unlock, l08unlock, l09unlock, l10unlock;
	/// <summary>
	/// Animators on the unlock objects, disabled for earlier levels so only the newest unlock
	/// animates.
	/// </summary>
	Animator l02dyn, l03dyn, l04dyn, l05dyn, l06dyn, l07dyn, l08dyn, l09dyn, l10dyn;


	/// <summary>
	/// Popups hidden in Start and by closePopUps, and opened only for progress 5 or 8.
	/// </summary>
	[SerializeField]
	GameObject transitionToEarth, transitionToFire;

	public GameObject unlockParticle;
	/// <summary>
	/// Used only to detect an existing music copy.
	/// </summary>
	GameObject themeSong;
	public GameObject music;

	/// <summary>
	/// Stays 1 only until Start calls GetLvlProgression, which overwrites it with the saved value.
	/// </summary>
	int progress = 1;

	void Start()
	{
		// Unity names an instantiated copy "Music(Clone)" when the prefab is named Music, so a
		// second copy is made only when this lookup fails.
		themeSong = GameObject.Find ("Music(Clone)");
		if (themeSong == null) 
		{
			Instantiate (music);
		}

		// GameObject.Find skips inactive objects, so every name below must be active in the scene
		// at Start. Any null makes the later GetComponent or SetActive calls throw.
		L02 = GameObject.Find ("Button_LvL_2");
		L03 = GameObject.Find ("Button_LvL_3");
		L04 = GameObject.Find ("Button_LvL_4");
		L05 = GameObject.Find ("Button_LvL_5");
		L06 = GameObject.Find ("Button_LvL_6");
		L07 = GameObject.Find ("Button_LvL_7");
		L08 = GameObject.Find ("Button_LvL_8");
		L09 = GameObject.Find ("Button_LvL_9");
		L10 = GameObject.Find ("Button_LvL_10");

		l02particles = GameObject.Find ("Lvl_Unlock_Particle_02");
		l03particles = GameObject.Find ("Lvl_Unlock_Particle_03");
		l04particles = GameObject.Find ("Lvl_Unlock_Particle_04");
		l05particles = GameObject.Find ("Lvl_Unlock_Particle_05");
		l06particles = GameObject.Find ("Lvl_Unlock_Particle_06");
		l07particles = GameObject.Find ("Lvl_Unlock_Particle_07");
		l08particles = GameObject.Find ("Lvl_Unlock_Particle_08");
		l09particles = GameObject.Find ("Lvl_Unlock_Particle_09");
		l10particles = GameObject.Find ("Lvl_Unlock_Particle_10");

		l02anim = GameObject.Find ("LvL_Unlock_02");
		l03anim = GameObject.Find ("LvL_Unlock_03");
		l04anim = GameObject.Find ("LvL_Unlock_04");
		l05anim = GameObject.Find ("LvL_Unlock_05");
		l06anim = GameObject.Find ("LvL_Unlock_06");
		l07anim = GameObject.Find ("LvL_Unlock_07");
		l08anim = GameObject.Find ("LvL_Unlock_08");
		l09anim = GameObject.Find ("LvL_Unlock_09");
		l10anim = GameObject.Find ("LvL_Unlock_10");




		l02 = L02.GetComponentInChildren<Animator>();
		l03 = L03.GetComponentInChildren<Animator>();
		l04 = L04.GetComponentInChildren<Animator>();
		l05 = L05.GetComponentInChildren<Animator>();
		l06 = L06.GetComponentInChildren<Animator>();
		l07 = L07.GetComponentInChildren<Animator>();
		l08 = L08.GetComponentInChildren<Animator>();
		l09 = L09.GetComponentInChildren<Animator>();
		l10 = L10.GetComponentInChildren<Animator>();

		//dyn
		l02unlock = GameObject.Find ("Lvl_02");
		// These are looked up before the deactivation below, because once inactive they could no
		// longer be found.
		l03unlock = GameObject.Find ("Lvl_03");
		l04unlock = GameObject.Find ("Lvl_04");
		l05unlock = GameObject.Find ("Lvl_05");
		l06unlock = GameObject.Find ("Lvl_06");
		l07unlock = GameObject.Find ("Lvl_07");
		l08unlock = GameObject.Find ("Lvl_08");
		l09unlock = GameObject.Find ("Lvl_09");
		l10unlock = GameObject.Find ("Lvl_10");

		l02dyn = l02unlock.GetComponent<Animator> ();
		l03dyn = l03unlock.GetComponent<Animator> ();
		l04dyn = l04unlock.GetComponent<Animator> ();
		l05dyn = l05unlock.GetComponent<Animator> ();
		l06dyn = l06unlock.GetComponent<Animator> ();
		l07dyn = l07unlock.GetComponent<Animator> ();
		l08dyn = l08unlock.GetComponent<Animator> ();
		l09dyn = l09unlock.GetComponent<Animator> ();
		l10dyn = l10unlock.GetComponent<Animator> ();


		//deactivate Dynamis
		l02unlock.SetActive (false);
		l03unlock.SetActive (false);
		l04unlock.SetActive (false);
		l05unlock.SetActive (false);
		l06unlock.SetActive (false);
		l07unlock.SetActive (false);
		l08unlock.SetActive (false);
		l09unlock.SetActive (false);
		l10unlock.SetActive (false);

		//deactivate Particles
		l02particles.SetActive (false);
		l03particles.SetActive (false);
		l04particles.SetActive (false);
		l05particles.SetActive (false);
		l06particles.SetActive (false);
		l07particles.SetActive (false);
		l08particles.SetActive (false);
		l09particles.SetActive (false);
		l10particles.SetActive (false);

		// Buttons stay still until an unlock coroutine re-enables their animator.
		l02.enabled = false;
		l03.enabled = false;
		l04.enabled = false;
		l05.enabled = false;
		l06.enabled = false;
		l07.enabled = false;
		l08.enabled = false;
		l09.enabled = false;
		l10.enabled = false;

		transitionToEarth.SetActive (false);
		transitionToFire.SetActive (false);

		// Must run last, since it uses every reference gathered above.
		GetLvlProgression();

	}

	public void Update()
	{
	}

	public void GetLvlProgression()
	{
		// GetInt returns 0 for a missing key. On a fresh save no branch matches, every level 2–10
		// object stays hidden, and only Level01 loads.
		progress = PlayerPrefs.GetInt ("Level Progression");

		// Branch N shows levels 2 to N-1 at rest and animates level N. For example, progress 4
		// activates levels 2 and 3 with their dyn animators off and anim objects hidden, then runs
		// UnlockLevel04. Because progress only changes elsewhere, the newest unlock replays on
		// every visit to the map.
		if(progress == 2)
		{
			// Both coroutines run side by side; neither waits for the other.
			StartCoroutine (UnlockLevel02 ());
			StartCoroutine (YouGotWater ());
		}
		else if(progress == 3)
		{
			l02unlock.SetActive (true);
			l02dyn.enabled = false;
			l02anim.SetActive (false);
			StartCoroutine (UnlockLevel03 ());
		}

		else if(progress == 4)
		{
			l02unlock.SetActive (true);
			l03unlock.SetActive (true);
			l02dyn.enabled = false;
			l03dyn.enabled = false;
			l02anim.SetActive (false);
			l03anim.SetActive (false);
			StartCoroutine (UnlockLevel04 ());

		}

		else if(progress == 5)
		{
			l02unlock.SetActive (true);
			l03unlock.SetActive (true);
			l04unlock.SetActive (true);
			l02dyn.enabled = false;
			l03dyn.enabled = false;
			l04dyn.enabled = false;
			l02anim.SetActive (false);
			l03anim.SetActive (false);
			l04anim.SetActive (false);

			StartCoroutine (UnlockLevel05 ());
			// The Earth popup opens at once, alongside the level 5 unlock.
			StartCoroutine (YouGotEarth ());

		}
		else if(progress == 6)
		{
			l02unlock.SetActive (true);
			l03unlock.SetActive (true);
			l04unlock.SetActive (true);
			l05unlock.SetActive (true);
			l02dyn.enabled = false;
			l03dyn.enabled = false;
			l04dyn.enabled = false;
			l05dyn.enabled = false;
			l02anim.SetActive (false);
			l03anim.SetActive (false);
			l04anim.SetActive (false);
			l05anim.SetActive (false);

			StartCoroutine (UnlockLevel06 ());

		}
		else if(progress == 7)
		{
			l02unlock.SetActive (true);
			l03unlock.SetActive (true);
			l04unlock.SetActive (true);
			l05unlock.SetActive (true);
			l06unlock.SetActive (true);
			l02dyn.enabled = false;
			l03dyn.enabled = false;
			l04dyn.enabled = false;
			l05dyn.enabled = false;
			l06dyn.enabled = false;
			l02anim.SetActive (false);
			l03anim.SetActive (false);
			l04anim.SetActive (false);
			l05anim.SetActive (false);
			l06anim.SetActive (false);

			StartCoroutine (UnlockLevel07 ());

		}
		else if(progress == 8)
		{
			l02unlock.SetActive (true);
			l03unlock.SetActive (true);
			l04unlock.SetActive (true);
			l05unlock.SetActive (true);
			l06unlock.SetActive (true);
			l07unlock.SetActive (true);
			l02dyn.enabled = false;
			l03dyn.enabled = false;
			l04dyn.enabled = false;
			l05dyn.enabled = false;
			l06dyn.enabled = false;
			l07dyn.enabled = false;
			l02anim.SetActive (false);
			l03anim.SetActive (false);
			l04anim.SetActive (false);
			l05anim.SetActive (false);
			l06anim.SetActive (false);
			l07anim.SetActive (false);

			StartCoroutine (UnlockLevel08 ());
			// The Fire popup opens alongside the level 8 unlock.
			StartCoroutine (YouGotFire ());

		}
		else if(progress == 9)
		{
			l02unlock.SetActive (true);
			l03unlock.SetActive (true);
			l04unlock.SetActive (true);
			l05unlock.SetActive (true);
			l06unlock.SetActive (true);
			l07unlock.SetActive (true);
			l08unlock.SetActive (true);
			l02dyn.enabled = false;
			l03dyn.enabled = false;
			l04dyn.enabled = false;
			l05dyn.enabled = false;
			l06dyn.enabled = false;
			l07dyn.enabled = false;
			l08dyn.enabled = false;
			l02anim.SetActive (false);
			l03anim.SetActive (false);
			l04anim.SetActive (false);
			l05anim.SetActive (false);
			l06anim.SetActive (false);
			l07anim.SetActive (false);
			l08anim.SetActive (false);

			StartCoroutine (UnlockLevel09 ());

		}
		else if(progress == 10)
		{
			l02unlock.SetActive (true);
			l03unlock.SetActive (true);
			l04unlock.SetActive (true);
			l05unlock.SetActive (true);
			l06unlock.SetActive (true);
			l07unlock.SetActive (true);
			l08unlock.SetActive (true);
			l09unlock.SetActive (true);
			l02dyn.enabled = false;
			l03dyn.enabled = false;
			l04dyn.enabled = false;
			l05dyn.enabled = false;
			l06dyn.enabled = false;
			l07dyn.enabled = false;
			l08dyn.enabled = false;
			l09dyn.enabled = false;
			l02anim.SetActive (false);
			l03anim.SetActive (false);
			l04anim.SetActive (false);
			l05anim.SetActive (false);
			l06anim.SetActive (false);
			l07anim.SetActive (false);
			l08anim.SetActive (false);
			l09anim.SetActive (false);

			StartCoroutine (UnlockLevel10 ());

		}
		else if(progress > 10)
		{
			l02unlock.SetActive (true);
			l03unlock.SetActive (true);
			l04unlock.SetActive (true);
			l05unlock.SetActive (true);
			l06unlock.SetActive (true);
			l07unlock.SetActive (true);
			l08unlock.SetActive (true);
			l09unlock.SetActive (true);
			l10unlock.SetActive (true);
			l02dyn.enabled = false;
			l03dyn.enabled = false;
			l04dyn.enabled = false;
			l05dyn.enabled = false;
			l06dyn.enabled = false;
			l07dyn.enabled = false;
			l08dyn.enabled = false;
			l09dyn.enabled = false;
			l10dyn.enabled = false;
			l02anim.SetActive (false);
			l03anim.SetActive (false);
			l04anim.SetActive (false);
			l05anim.SetActive (false);
			l06anim.SetActive (false);
			l07anim.SetActive (false);
			l08anim.SetActive (false);
			l09anim.SetActive (false);
			l10anim.SetActive (false);

		}

	}

	/// <summary>
	/// Hides both popups that YouGotEarth and YouGotFire leave open.
	/// </summary>
	public void closePopUps()
	{
		transitionToEarth.SetActive (false);
		transitionToFire.SetActive (false);
	}

	/// <summary>
	/// Each unlock shows its object immediately, waits, then starts the particles and button
	/// animation. The delays range from 1.5 s to 5.3 s. If the scene is left before the wait ends,
	/// the coroutine stops with this object and the last two steps never run.
	/// </summary>
	IEnumerator UnlockLevel02()
	{
		l02unlock.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		l02particles.SetActive (true);
		l02.enabled = true;
	
	}

	IEnumerator UnlockLevel03()
	{
		l03unlock.SetActive (true);
		yield return new WaitForSeconds (2.5f);
		l03particles.SetActive (true);
		l03.enabled = true;
	}

	IEnumerator UnlockLevel04()
	{
		l04unlock.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		l04particles.SetActive (true);
		l04.enabled = true;
	}

	IEnumerator UnlockLevel05()
	{
		l05unlock.SetActive (true);
		yield return new WaitForSeconds (2.5f);
		l05particles.SetActive (true);
		l05.enabled = true;
	}

	IEnumerator UnlockLevel06()
	{
		l06unlock.SetActive (true);
		yield return new WaitForSeconds (3.4f);
		l06particles.SetActive (true);
		l06.enabled = true;
	}

	IEnumerator UnlockLevel07()
	{
		l07unlock.SetActive (true);
		yield return new WaitForSeconds (2.5f);
		l07particles.SetActive (true);
		l07.enabled = true;
	}
	
	IEnumerator UnlockLevel08()
	{
		l08unlock.SetActive (true);
		yield return new WaitForSeconds (3.4f);
		l08particles.SetActive (true);
		l08.enabled = true;
	}
	
	IEnumerator UnlockLevel09()
	{
		l09unlock.SetActive (true);
		yield return new WaitForSeconds (2.5f);
		l09particles.SetActive (true);
		l09.enabled = true;
	}

	IEnumerator UnlockLevel10()
	{
		l10unlock.SetActive (true);
		yield return new WaitForSeconds (5.3f);
		l10particles.SetActive (true);
		l10.enabled = true;
	}

	/// <summary>
	/// Only waits 2.5 s; it changes nothing in the scene.
	/// </summary>
	IEnumerator YouGotWater()
	{
		yield return new WaitForSeconds (2.5f);
	}
	
	IEnumerator YouGotEarth()
	{
		// The popup stays open after the wait until closePopUps or the next Start hides it.
		transitionToEarth.SetActive (true);
		yield return new WaitForSeconds (2.5f);
	}

	IEnumerator YouGotFire()
	{
		transitionToFire.SetActive (true);
		yield return new WaitForSeconds (2.5f);
	}



	/// <summary>
	/// Shows the options panel; OptionsOff hides it again.
	/// </summary>
	public void OptionMenu()
	{
		Options.SetActive (true);
	}

	public void OptionsOff()
	{
		Options.SetActive (false);
	}

	public void ResetButton()
	{
		// Clears every PlayerPrefs key, including "Level Progression", so the next map visit reads
		// 0, then loads build index 0.
		PlayerPrefs.DeleteAll ();
		Application.LoadLevel (0);
	}

	public void BackToTitle()
	{
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Not gated. Level N loads build index N+1, so this loads 2 and Level05 loads 6.
	/// </summary>
	public void Level01()
	{
		Application.LoadLevel(2);
	}
	
	public void Level02()
	{
		// Each gate compares the saved progress with the level number. With progress 4, Level02 to
		// Level04 load while Level05 and above do nothing.
		if (progress >= 2) 
		{
			Application.LoadLevel(3);
		}
	}
	public void Level03()
	{
		if (progress >= 3) 
		{ 
			Application.LoadLevel (4); 
		}
	}
	public void Level04()
	{
		if (progress >= 4) 
		{
			Application.LoadLevel (5); 
		}
	}
	
	public void Level05()
	{
		if (progress >= 5) 
		{
			Application.LoadLevel(6);
		}
	}
	
	public void Level06()
	{
		if (progress >= 6) 
		{
			Application.LoadLevel(7);
		}
		
	}	
	
	public void Level07()
	{
		if (progress >= 7) 
		{
			Application.LoadLevel(8);
		}
	
	}	
	public void Level08()
	{
		if (progress >= 8) 
		{
			Application.LoadLevel(9);
		}
	}
	public void Level09()
	{
		if (progress >= 9) 
		{
			Application.LoadLevel(10);
		}
	}
	public void Level10()
	{
		if (progress >= 10) 
		{
			Application.LoadLevel(11);
		}
	}
	
	
}
