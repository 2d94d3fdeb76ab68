/*
 * For any collider entering this trigger, not only the ball, calls the life-loss handlers of GM,
 * LooseLife, Paddle, Ball and UiSlider, in that order.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour {

	public LooseLife _LooseLife;
	public Paddle _Paddle;
	public Ball _Ball;
	public UiSlider _UiSlider;
	public void OnTriggerEnter2D(Collider2D other) {
		
		GM.instance.LoseLife();
		_LooseLife.LoseLivesFunction();
		_Paddle.ResetPaddle();
		_Ball.DestroyBall();
		_UiSlider.ResetUiSlider();
	
	}
}
