using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;

public class LooseLife : MonoBehaviour {

	public GameObject[] lives;
	int livesAmount;
	public FakeBalls fakeBalls;

	void Start(){
		livesAmount = lives.Length; 
	}

	public void LoseLivesFunction(){
		// With 4 icons, livesAmount 4 removes index 0, then livesAmount 3 removes index 1, and so
		// on.
		Destroy(lives [lives.Length - livesAmount]);
		livesAmount--;
		fakeBalls.BallUpdate ();
	}

	public void FreezeWhenLevelOver(){

		// The blocks run in sequence. The first leaves livesAmount at 1, and the second also
		// leaves it at 1, so at most one block runs.
		if(livesAmount == 4) {
			fakeBalls.StandInOne ();
			Destroy(lives [lives.Length - livesAmount]);
			livesAmount--;
			Destroy(lives [lives.Length - livesAmount]);
			livesAmount--;
			Destroy(lives [lives.Length - livesAmount]);
			livesAmount--;
		}

		if (livesAmount == 3) {
			fakeBalls.StandInTwo();
			Destroy(lives [lives.Length - livesAmount]);
			livesAmount--;
			Destroy(lives [lives.Length - livesAmount]);
			livesAmount--;
			Destroy(lives [lives.Length - 2]);
		}

		if (livesAmount == 2) {
			fakeBalls.StandInThree();
			Destroy(lives [lives.Length - livesAmount]);
			livesAmount--;
			Destroy(lives [lives.Length - 1]);
		}
	}
}
