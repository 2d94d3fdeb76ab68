/*
 * Tracks a level's bricks, lives and score, and runs the end-of-level sequence. Awake resets the
 * static score, picks this scene's brick counts from two arrays, and derives the score range used
 * by the fill bar and the star thresholds. DestroyBrick and LoseLife both go through
 * CheckGameOver. When no bricks remain, CheckBalls grants a bonus based on the remaining lives.
 * Five seconds later GetStars shows the star menu and saves progress and the level's best score to
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class GM : MonoBehaviour {

	public int bricks;
	public int extrapoints;
	public Text livesText;
	public GameObject gameOver;
	[SerializeField]
	private LooseLife ballSlotBalls;
	private GameObject credits;
	public Ball ball;
	public GameObject StarMenu;
	public GameObject Stars;
	public GameObject StarOne, StarTwo, StarThree;
	public GameObject smallStar01, smallStar02, bigFatStar;
	public int[] elementBricks, neutralBricks;
	public int minScore;
	public int maxScore;
	private int lives = 4;
	public float resetDelay = 1f;

	/// <summary>
	/// Static singleton that FixedUpdate reads through instance.maxScore; Awake claims it when it
	/// is unset and destroys any second GM's object.
	/// </summary>
	public static GM instance = null;

	/// <summary>
	/// Both are static, so other scripts such as PauseMenu can reset score directly; Awake zeroes
	/// both each time a scene with a GM loads.
	/// </summary>
	public static float score = 0;
	public static float highscore = 0;

	public Text Score;
	public Text ScoreStarMenu;
	public Text Highscore;

	string levelName;

	public float tenPercent;

	GameObject themeSong;


	public Image ScoreBar;

	[SerializeField]
	private GameObject oneBallReward;
	[SerializeField]
	private GameObject twoBallReward;
	[SerializeField]
	private GameObject threeBallReward;

	void Awake () {

		score = 0;
		highscore = 0;
		
		// Destroys the object named Music(Clone), the same name ThemeSongScript checks before
		// spawning music, so the theme stops inside a level.
		themeSong = GameObject.Find ("Music(Clone)");
		Destroy (themeSong);

		smallStar01.SetActive (false);
		smallStar02.SetActive (false);
		bigFatStar.SetActive (false);

		oneBallReward.SetActive (false);
		twoBallReward.SetActive (false);
		threeBallReward.SetActive (false);

		int levelIndex = SceneManager.GetActiveScene().buildIndex;

		// Level scenes start at build index 2, so that scene reads element 0; both arrays need an
		// entry for every level scene.
		bricks = elementBricks [levelIndex - 2];
		extrapoints = neutralBricks [levelIndex - 2];

		minScore = bricks * 200;
		// Example: 20 bricks and 4 neutral bricks give minScore 4000 and maxScore 4000 + 2000 +
		// 3000 = 9000; the 3000 equals the largest life bonus in CheckBalls.
		maxScore = (bricks * 200) + (extrapoints*500) + 3000;

		levelName = SceneManager.GetActiveScene().buildIndex.ToString();

		ScoreBar.fillAmount = 0;
		// The high-score key is the build index as a string, the same key that GetStars writes.
		if(PlayerPrefs.HasKey(levelName)){
			highscore = PlayerPrefs.GetFloat (levelName);
			Highscore.text = "High Score: \n" + highscore; 
		}


		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

	}

	void FixedUpdate () {
		// Adds 0.002 per physics step while the bar is at or below score/maxScore, so it animates
		// toward the score; nothing here shrinks it.
		if (ScoreBar.fillAmount <= GM.score/instance.maxScore) {
			ScoreBar.fillAmount += 0.002f;

		}



	}

	/// <summary>
	/// Thresholds are 33%, 66% and 100% of maxScore; with maxScore 9000, a score of 3000 passes
	/// 2970 but not 5940, so only the first small star shows.
	/// </summary>
	void CheckIfStar(){
		if (score >= (0.33f*maxScore)) {
			smallStar01.SetActive (true);
		}

		if (score >= (0.66f*maxScore)) {
			smallStar02.SetActive (true);
		}

		if (score >= (maxScore)) {
			bigFatStar.SetActive (true);
		}
	}

	public void ScoreUpdate(float tempScore){
		score += tempScore;
		// This raises only the in-memory high score; GetStars writes it to PlayerPrefs.
		if (score >= highscore) {
			highscore = score;
		}
		Score.text = "Score:\n" + score;
		ScoreStarMenu.text = "" + score;
		Highscore.text = "" + highscore;
		CheckIfStar ();
	}

	void CheckGameOver(){
		// With the last brick gone, the remaining ball slots are turned into rewards and the ball
		// is frozen.
		if (bricks  < 1) {
			CheckBalls ();
			ball.FreezeBall ();
		}

		if (lives == 0) {
			Debug.Log (lives);
			gameOver.SetActive (true);
		}
	}

	void CheckBalls(){
		ballSlotBalls.FreezeWhenLevelOver ();
		// Bonus by lives left: 4 gives 3000 and three reward icons, 3 gives 2000 and two, 2 gives
		// 1000 and one; any other count gets none.
		if (lives == 4) {
			StartCoroutine (ExtraRewards (3));
			ScoreUpdate (3000);
		} else if (lives == 3) {
			StartCoroutine (ExtraRewards (2));
			ScoreUpdate (2000);
		} else if (lives == 2) {
			StartCoroutine (ExtraRewards (1));
			ScoreUpdate (1000);
		}
		ball.StartExplosion ();
		// The star menu opens five seconds later, after ExtraRewards has shown its last icon at
		// 3.5 s.
		StartCoroutine (WaitForStars (5));
	}

	void GetStars(){

		StarMenu.SetActive (true);

		if (score >= (0.33f*maxScore)) {
			StarOne.SetActive (true);
		} 
		if (score >= (0.66f* maxScore)) {
			StarTwo.SetActive (true);
		}
		if (score >= maxScore){
			StarThree.SetActive (true);
		}

		//for saving which levels are unlocked
		int levelIndex = SceneManager.GetActiveScene().buildIndex;
		// Stores the highest finished build index; GetInt returns 0 when the key is missing, so
		// the first finished level is written.
		int unlocked = PlayerPrefs.GetInt ("Level Progression"); 
		if (unlocked < levelIndex) {
			PlayerPrefs.SetInt ("Level Progression", levelIndex);
		}

		// GetFloat returns 0 for a missing key, so the first finish saves any non-negative score.
		if (score >= PlayerPrefs.GetFloat (levelName)) {
			PlayerPrefs.SetFloat (levelName, score);
		}

	}

	void MoveOnToMap(){
		SceneManager.LoadScene(1);
	}

	public void LevelRestart(){
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	public void LoseLife(){
		lives--;
		livesText.text = "Lives: " + lives;
		CheckGameOver ();
	}

	public void DestroyBrick(){
		bricks--;
		CheckGameOver();
	}

	IEnumerator WaitForStars(float waitingTime){
		yield return new WaitForSeconds (waitingTime);
		GetStars ();
	}

	/// <summary>
	/// Icons appear in reverse name order: threeBallReward at 1 s, twoBallReward at 2 s and
	/// oneBallReward at 3.5 s, each only if howMany reaches it.
	/// </summary>
	IEnumerator ExtraRewards(int howMany){
		yield return new WaitForSeconds (1);
		if(howMany >= 1){
			threeBallReward.SetActive (true);
		}
		yield return new WaitForSeconds (1);
		if(howMany >= 2){
			twoBallReward.SetActive (true);
		}
		yield return new WaitForSeconds (1.5f);
		if(howMany >= 3){
			oneBallReward.SetActive (true);
		}
		yield return new WaitForSeconds (1);
	}

	public void Continue(){

		int levelIndex = SceneManager.GetActiveScene().buildIndex;
		// Build index 11 goes straight to scene 12; every other level returns to the map scene at
		// index 1 after resetDelay seconds.
		if (levelIndex == 11) {
			SceneManager.LoadScene(12);
		} else {
			Invoke ("MoveOnToMap", resetDelay);
		}
	}

	public void RestartButton(){
		// Time.timeScale carries over across scene loads, so it is set back to 1 before the
		// reload.
		Cursor.visible = false;
		Time.timeScale = 1;
		LevelRestart ();
	}

}
