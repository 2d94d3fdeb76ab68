/*
 * Tests the rules under the jobs as theories, one stage per row: the element each click gives and
 * what the revolvers show, which brick breaks under which element, how losses and score turn into
 * rewards and stars, which map buttons open, the launch angle clamp, the paddle bound and the loss
 * that ends the game.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// The rules and branches the jobs rest on, related cases grouped.
/// </summary>
public class RuleTests
{
	[Theory]
	[InlineData(2, "1", Element.Neutral, null, null)]
	[InlineData(4, "1 0", Element.Water, null, null)]
	[InlineData(6, "", Element.Neutral, "leftEarth", "rightWater")]
	[InlineData(7, "1", Element.Water, "leftEarth", "rightEarth")]
	[InlineData(8, "1 1", Element.Earth, "leftWater", "rightWater")]
	[InlineData(9, "", Element.Neutral, "leftFire", "rightWater")]
	[InlineData(10, "1 0", Element.Fire, "leftEarth", "rightWater")]
	[InlineData(11, "0 0", Element.Earth, "leftWater", "rightFire")]
	[InlineData(11, "1 1 1 1", Element.Water, "leftFire", "rightEarth")]
	public void ClicksCycleTheElementsTheLevelAllowsAndTheRevolversShowTheNext(int index, string clicks, Element element, string left, string right)
	{
		// Clicks are space-separated button numbers, none for an empty string; Sprite reads null
		// for a hidden revolver, as on stages 2 and 4.
		Level(index);
		Launch();
		foreach (var button in clicks.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
			Run("click " + button);
		Run("wait 0.02");
		Assert.Equal(element, BallScript.Element);
		Assert.Equal(left, Sprite("LeftRevolver"));
		Assert.Equal(right, Sprite("RightRevolver"));
	}

	[Theory]
	[InlineData(3, "BrickWater1", "1", true)]
	[InlineData(3, "BrickWater1", "", false)]
	[InlineData(6, "BrickEarth1", "0", true)]
	[InlineData(6, "BrickEarth1", "1", false)]
	[InlineData(6, "BrickEarth1", "", false)]
	[InlineData(9, "BrickFire1", "0", true)]
	[InlineData(9, "BrickFire1", "1", false)]
	public void ElementBricksBreakOnlyUnderTheirOwnElement(int index, string brick, string click, bool breaks)
	{
		Level(index);
		Launch();
		if (click != "")
			Run("click " + click);
		Run("collide Ball " + brick);
		// A broken brick has its collider off, scores 200 and plays no sound00; a whole one keeps
		// its collider, scores nothing and plays sound00 once.
		Assert.Equal(!breaks, Get<BoxCollider2D>(brick).enabled);
		Assert.Equal(breaks ? 200f : 0f, GM.score);
		Assert.Equal(breaks ? 0 : 1, Count("sound00(Clone)"));
	}

	// Stage 1 scores 600 for its bricks, 500 a neutral brick, and a lives bonus; maxScore is 4600.
	[Theory]
	[InlineData(0, 0, 3600, 3, 2)]
	[InlineData(1, 1, 3100, 2, 2)]
	[InlineData(2, 0, 1600, 1, 1)]
	[InlineData(3, 0, 600, 0, 0)]
	[InlineData(0, 2, 4600, 3, 3)]
	public void LivesLeftBuyABonusAndTheScoreBuysStars(int lost, int neutral, float score, int rewards, int stars)
	{
		// The rows fit 600 for the three tutorial bricks, 500 a neutral brick and 1000 a remaining
		// reward, rewards being 3 minus losses: one loss and one neutral give 600 + 500 + 2000 =
		// 3100.
		Level(2);
		for (int n = 0; n < lost; n++)
			Run("trigger DeadZone Ball");
		// Break("s", n) hits Bricks1 to Bricksn, the neutral bricks.
		Break("s", neutral);
		Break("Tutorial", 3);
		Assert.Equal(rewards, new[] { "ball01", "ball02", "ball03" }.Count(Shown));
		Run("wait 5.02");
		Assert.Equal(score, GM.score);
		Assert.Equal(rewards, new[] { "oneBallReward", "twoBallReward", "threeBallReward" }.Count(Shown));
		Assert.True(Shown("StarMenu"));
		Assert.Equal(stars, new[] { "StarOne", "StarTwo", "StarThree" }.Count(Shown));
		Assert.Equal(stars, new[] { "smallStar01", "smallStar02", "bigFatStar" }.Count(Shown));
	}

	// Stage N's button loads build index N+1 once progress reaches N; stage 1 always loads.
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	[InlineData(8)]
	[InlineData(9)]
	[InlineData(10)]
	public void MapOpensAStageOnlyWhenProgressHasReachedIt(int stage)
	{
		for (int progress = stage - 1; progress <= stage; progress++)
		{
			New(progress);
			Run("press TitleScreenNavigation GoToMap", "press WorldMapNavigation Level" + stage.ToString("00"));
			// For stage 4, progress 3 leaves the map at build index 1, and progress 4 loads 5.
			Assert.Equal(progress == stage || stage == 1 ? stage + 1 : 1, Scene);
		}
	}

	[Theory]
	[InlineData(640, 0, 30)]
	[InlineData(900, 500, 54.462)]
	[InlineData(0, 150, 140)]
	public void LaunchAngleIsClampedTo30To140Degrees(int x, int y, float angle)
	{
		Level(2);
		Run("click 0", "mouse " + x + " " + y, "click 0");
		// With the ball at screen (640, 136): (640, 0) points straight down and clamps to 30;
		// (900, 500) is offset (260, 364), so atan2 gives 54.462; (0, 150) is offset (-640, 14),
		// about 178.7, clamped to 140.
		Assert.Equal(angle, Turn("UiSlider"), 2);
		Vector2 velocity = Get<Rigidbody2D>("Ball").velocity;
		Assert.Equal(16 * System.Math.Cos(angle * System.Math.PI / 180), velocity.x, 2);
		Assert.Equal(16 * System.Math.Sin(angle * System.Math.PI / 180), velocity.y, 2);
	}

	[Theory]
	[InlineData(100, 12)]
	[InlineData(-100, -12)]
	public void PaddleStaysWithin12OfTheMiddle(float move, float x)
	{
		Level(2);
		// At the half rate seen with move 4, 100 would put the paddle at 50, so it stops at 12;
		// -100 stops at -12.
		Run("move " + move);
		Assert.Equal(new Vector3(x, -9.5f, 0), At("Paddle"));
	}

	[Theory]
	[InlineData(3, false)]
	[InlineData(4, true)]
	public void TheFourthLossEndsTheGame(int losses, bool over)
	{
		Level(2);
		for (int n = 0; n < losses; n++)
			Run("trigger DeadZone Ball");
		// Lives start at 4; a fourth loss shows gameOver, sets Lost and shows the cursor, while
		// three leave Adjust with the cursor hidden.
		Assert.Equal("Lives: " + (4 - losses), Get<Text>("LivesText").text);
		Assert.Equal(over, Shown("gameOver"));
		Assert.Equal(over ? StateBall.Lost : StateBall.Adjust, BallScript.State);
		Assert.Equal(over, Cursor.visible);
	}
}
