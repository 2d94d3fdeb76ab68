/*
 * Plays the example through Play's scripted lines and checks each job by what the scene then
 * shows, where objects sit and what the static game state holds. Each test begins with Play.New or
 * Play.Level, then alternates Run steps with assertions. Waits often come in pairs, such as 4.58
 * then 0.04, so one check falls just before the moment an event is expected and the next just
 * after it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// One test for each job the scripts do, through the example's scenes.
/// </summary>
public class JobTests
{
	[Fact]
	public void TitleMenuShowsItsPanelsAndLeaves()
	{
		New(3);
		// A saved float under the key "2" gives ResetEverything something to clear, which the
		// Assert.Empty on PlayerPrefs.saved checks later.
		PlayerPrefs.SetFloat("2", 3600);
		Run("wait 0.02", "press TitleScreenNavigation OptionMenu");
		Assert.True(Shown("Options"));
		Run("press TitleScreenNavigation OptionsOff", "press TitleScreenNavigation PlayIntro");
		Assert.False(Shown("Options"));
		Assert.True(Shown("Intro"));
		Run("press TitleScreenNavigation Skip", "press TitleScreenNavigation CreditsOn");
		Assert.False(Shown("Intro"));
		// "archy" is hidden while the credits are up and returns when they close.
		Assert.False(Shown("archy"));
		Assert.True(Shown("credits"));
		Run("press TitleScreenNavigation CreditsOff", "press TitleScreenNavigation ResetEverything");
		Assert.True(Shown("archy"));
		Assert.False(Shown("credits"));
		Assert.Empty(PlayerPrefs.saved);
		Run("press TitleScreenNavigation QuitGame");
		// Application.Quit only sets Engine.quit and prints a line, so the test can keep pressing
		// buttons and still load the map.
		Assert.True(Game.Quit);
		Run("press TitleScreenNavigation GoToMap");
		Assert.Equal(1, Scene);
	}

	[Fact]
	public void MusicPlaysOnceAndTheVolumeCarriesOver()
	{
		New();
		// Set away from 1 before the first frame; the next assertion shows the title puts the
		// listener back at 1 on a new run.
		AudioListener.volume = 0.3f;
		Run("wait 0.02");
		Assert.Equal(1f, AudioListener.volume);
		var music = GameObject.Find("Music(Clone)");
		Run("press AudioControlScript MusicVolume 0.25");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("Music Volume"));
		// Reset to 1 so that the 0.25 read on the map can only come from the saved "Music Volume"
		// value.
		AudioListener.volume = 1;
		Run("press TitleScreenNavigation GoToMap", "wait 0.02");
		Assert.Equal(0.25f, AudioListener.volume);
		// The map keeps the very object made on the title, and the count shows no second copy.
		Assert.Same(music, GameObject.Find("Music(Clone)"));
		Assert.Equal(1, Count("Music(Clone)"));
		Run("press WorldMapNavigation Level01", "wait 0.02");
		// A stage runs with no Music clone; the map makes one again on return, and the title keeps
		// it single.
		Assert.Equal(0, Count("Music(Clone)"));
		Run("key escape", "press PauseMenu GoToMap", "wait 0.02");
		Assert.Equal(1, Count("Music(Clone)"));
		Run("press WorldMapNavigation BackToTitle", "wait 0.02");
		Assert.Equal(0, Scene);
		Assert.Equal(1, Count("Music(Clone)"));
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(2, false)]
	public void IntroPlaysForANewPlayer(int progress, bool shown)
	{
		// With progress 1 the intro opens on its own; with 2 it stays shut until PlayIntro is
		// pressed.
		New(progress);
		Run("wait 0.02");
		Assert.Equal(shown, Shown("Intro"));
		Run("press IntroScript PlayIntro");
		Assert.True(Shown("Intro"));
		Run("press IntroScript Skip");
		Assert.False(Shown("Intro"));
	}

	[Theory]
	[InlineData(5, "transitionToEarth")]
	[InlineData(8, "transitionToFire")]
	public void MapShowsTheSavedProgress(int progress, string popup)
	{
		New(progress);
		Run("press TitleScreenNavigation GoToMap", "wait 0.02");
		// Every stage below the saved one has its animator and unlock object off; stage numbers
		// are zero-padded in the names, e.g. Lvl_05.
		for (int stage = 2; stage < progress; stage++)
		{
			Assert.False(Get<Animator>("Lvl_" + stage.ToString("00")).enabled);
			Assert.False(Shown("LvL_Unlock_" + stage.ToString("00")));
		}
		string newest = progress.ToString("00");
		Assert.True(Shown("Lvl_" + newest));
		// The newest stage shows at once, but its unlock particle and button animator only start
		// later, as the check after the 3.5 second wait shows.
		Assert.False(Shown("Lvl_Unlock_Particle_" + newest));
		Assert.False(Get<Animator>("Button_LvL_" + progress).enabled);
		Assert.False(Shown("Lvl_" + (progress + 1).ToString("00")));
		Assert.True(Shown(popup));
		Run("wait 3.5");
		Assert.True(Shown("Lvl_Unlock_Particle_" + newest));
		Assert.True(Get<Animator>("Button_LvL_" + progress).enabled);
		Run("press WorldMapNavigation closePopUps", "press WorldMapNavigation OptionMenu");
		Assert.False(Shown(popup));
		Assert.True(Shown("Options"));
		Run("press WorldMapNavigation OptionsOff");
		Assert.False(Shown("Options"));
		Run("press WorldMapNavigation ResetButton");
		Assert.Empty(PlayerPrefs.saved);
		Assert.Equal(0, Scene);
	}

	[Fact]
	public void BallRidesAimsAndLaunches()
	{
		Level(2);
		// With the camera at (0, 0) in x and y, the Camera's fixed mapping of 32 pixels a unit
		// around (640, 360) puts this mouse at world (-1.5, 5).
		Run("click 0", "mouse 592 520", "wait 0.02");
		Assert.Equal(StateBall.Aim, BallScript.State);
		Assert.True(Shown("Aim_Ball"));
		Assert.True(Shown("Aim_Particle"));
		// The aim ray from just above the ball meets the bottom of BrickTutorial3 first.
		Vector3[] line = Get<LineRenderer>("Ball").points;
		Assert.Equal(-1.3125f, line[0].x, 3);
		Assert.Equal(4.5f, line[0].y, 3);
		Assert.Equal(new Vector3(0, -7, 1), line[1]);
		// If the ball sits at (0, -7), the same mapping shows it at screen (640, 136), so x 640 is
		// straight above it: 90 degrees, and speed 16 gives velocity (0, 16).
		Run("mouse 640 700", "click 0");
		Assert.Equal(90f, Turn("UiSlider"), 3);
		Assert.Equal(StateBall.InPlay, BallScript.State);
		Assert.Equal(0f, Get<Rigidbody2D>("Ball").velocity.x, 3);
		Assert.Equal(16f, Get<Rigidbody2D>("Ball").velocity.y, 3);
		// archyAnim is 2 right after the launch and falls back to 1 within two seconds.
		Assert.Equal(2, Animator("archy", "archyAnim"));
		Run("wait 0.02");
		Assert.False(Shown("Aim_Ball"));
		Assert.False(Shown("Aim_Particle"));
		Run("wait 2");
		Assert.Equal(1, Animator("archy", "archyAnim"));
	}

	[Fact]
	public void PaddleFollowsTheMouseAndSendsTheBallBack()
	{
		Level(2);
		// Four units of mouse X move the paddle two world units, and the ball rides 2.5 above it.
		Run("move 4");
		Assert.Equal(new Vector3(2, -9.5f, 0), At("Paddle"));
		Assert.Equal(new Vector3(2, -7, 0), At("Ball"));
		// In Aim the paddle ignores the mouse; after the launch click it follows again: 2 + 2 ×
		// 0.5 = 3.
		Run("click 0", "move 4");
		Assert.Equal(2f, At("Paddle").x);
		Run("click 0", "move 2");
		Assert.Equal(3f, At("Paddle").x);
		Run("collide Ball Paddle");
		// ((2 - 3) / 3, 1) normalised, at speed 16
		Assert.Equal(-16 / Math.Sqrt(10), Get<Rigidbody2D>("Ball").velocity.x, 3);
		Assert.Equal(48 / Math.Sqrt(10), Get<Rigidbody2D>("Ball").velocity.y, 3);
		Assert.Equal(1, Clones("padSound"));
		// The hit leaves the paddle 0.1 below its resting y of -9.5.
		Assert.Equal(-9.6f, At("Paddle").y, 3);
	}

	[Fact]
	public void ClicksInPlaySwitchTheElement()
	{
		// Here button 1 gives Water and button 0 Fire, each with its own particle object and
		// stateElement value.
		Level(9);
		Launch();
		Run("click 1");
		Assert.Equal(Element.Water, BallScript.Element);
		Assert.True(Shown("waterParticles"));
		Assert.True(Shown("elementChange"));
		Assert.Equal(2, Animator("Ball", "stateElement"));
		Run("wait 0.22");
		Assert.False(Shown("elementChange"));
		Run("click 0");
		Assert.Equal(Element.Fire, BallScript.Element);
		Assert.True(Shown("fireParticles"));
		Assert.False(Shown("waterParticles"));
		Assert.Equal(4, Animator("Ball", "stateElement"));
	}

	[Fact]
	public void BricksBreakAndScore()
	{
		Level(3);
		// Before the launch the water brick stays whole and only sound00 plays.
		Run("collide Ball BrickWater1");
		Assert.Equal(1, Count("sound00(Clone)"));
		Assert.True(Get<BoxCollider2D>("BrickWater1").enabled);
		Launch();
		Run("click 1", "collide Ball BrickWater1");
		Assert.False(Get<BoxCollider2D>("BrickWater1").enabled);
		// The water brick is worth 200 and brings the counted bricks from 3 to 2.
		Assert.Equal(200f, GM.score);
		Assert.Equal(2, Get<GM>("GM").bricks);
		Assert.Equal("Score:\n200", Get<Text>("Score").text);
		Assert.Equal("200", Get<Text>("Highscore").text);
		Assert.Equal(1, Count("waterParticles(Clone)"));
		Assert.Equal(1, Count("Points(Clone)"));
		Assert.Equal(1, Count("sound01(Clone)") + Count("sound02(Clone)") + Count("sound03(Clone)"));
		// Hitting the disabled collider again adds nothing; the neutral Bricks1 adds 500 for 700
		// in all and leaves the count at 2, so it is not a counted brick.
		Run("collide Ball BrickWater1", "collide Ball Bricks1");
		Assert.Equal(700f, GM.score);
		Assert.Equal(2, Get<GM>("GM").bricks);
		Assert.Equal(1, Count("PointPopup(Clone)"));
		// The broken brick lingers until between 1.14 and 1.16 seconds after the hit.
		Run("wait 1.14");
		Assert.True(Shown("BrickWater1"));
		Run("wait 0.02");
		Assert.False(Shown("BrickWater1"));
		// 0.002 a step until the bar passes 700 / maxScore 4600
		Run("wait 2");
		Assert.InRange(Get<Image>("ScoreBar").fillAmount, 700 / 4600f, 700 / 4600f + 0.002f);
		// another stage with no saved high score shows this run's score, not the last stage's
		Run("key escape", "press PauseMenu GoToMap", "press WorldMapNavigation Level01", "collide Ball Bricks1");
		Assert.Equal("500", Get<Text>("Highscore").text);
	}

	[Fact]
	public void DeadZoneTakesALife()
	{
		Level(6);
		Launch();
		// Moving the paddle to x 2 first shows the ball's reset position follows the paddle.
		Run("click 1", "move 4", "wait 0.02");
		Assert.True(Shown("LeftRevolver"));
		Run("trigger DeadZone Ball");
		// One loss takes lives from 4 to 3, hides the first life icon and the revolvers, and sets
		// the ball back at rest in Adjust and Neutral.
		Assert.Equal("Lives: 3", Get<Text>("LivesText").text);
		Assert.False(Shown("Life01"));
		Assert.True(Shown("Life02"));
		Assert.False(Shown("LeftRevolver"));
		Assert.False(Shown("RightRevolver"));
		Assert.Equal(StateBall.Adjust, BallScript.State);
		Assert.Equal(Element.Neutral, BallScript.Element);
		Assert.Equal(new Vector2(0, 0), Get<Rigidbody2D>("Ball").velocity);
		Assert.Equal(new Vector3(2, -7, 0), At("Ball"));
		Assert.Equal(1, Count("lossSound01(Clone)"));
		Assert.Equal(1, Count("lossSound02(Clone)") + Count("lossSound03(Clone)"));
		// The camera is shaken off its rest point (0, 0, -18) and settles within 0.2 seconds.
		Assert.NotEqual(new Vector3(0, 0, -18), At("Main Camera"));
		Run("wait 0.2");
		Assert.Equal(new Vector3(0, 0, -18), At("Main Camera"));
		Run("click 0", "wait 0.02");
		Assert.True(Shown("Aim_Ball"));
		// A loss during Aim also removes the aim helpers.
		Run("trigger DeadZone Ball");
		Assert.False(Shown("Aim_Ball") || Shown("Aim_Particle"));
	}

	[Fact]
	public void ClearingTheLastCountedBrickCompletesTheLevel()
	{
		Level(2);
		Launch();
		Break("Tutorial", 3);
		Assert.Equal(StateBall.Win, BallScript.State);
		Assert.Equal(new Vector2(0, 0), Get<Rigidbody2D>("Ball").velocity);
		Assert.Equal(1, Count("winSound01(Clone)") + Count("winSound02(Clone)"));
		Assert.Equal(3600f, GM.score);
		Assert.True(Shown("ball01") && Shown("ball02") && Shown("ball03"));
		Assert.False(Shown("Life01") || Shown("Life02") || Shown("Life03"));
		// After the win the paddle returns to x 0 and ignores the mouse; fireworks stand at (0,
		// -7) and the ball is removed.
		Run("move 4", "wait 0.4");
		Assert.Equal(0f, At("Paddle").x);
		Assert.Equal(new Vector3(0, -7, 0), At("FireWorks"));
		Assert.False(Shown("Ball"));
		// The rewards count down from three to one, one ball icon at a time, with the plop and
		// cluster sounds between, and the star menu follows.
		Run("wait 0.6");
		Assert.True(Shown("threeBallReward"));
		Assert.False(Shown("twoBallReward"));
		Run("wait 1");
		Assert.True(Shown("twoBallReward"));
		Assert.False(Shown("ball01"));
		Run("wait 0.5");
		Assert.Equal(1, Count("plopSound(Clone)"));
		Run("wait 1");
		Assert.Equal(1, Count("clusterSound(Clone)"));
		Assert.True(Shown("oneBallReward"));
		Assert.False(Shown("StarMenu"));
		Run("wait 1.5");
		Assert.True(Shown("StarMenu"));
		// Progress holds the stage's build index, 2, and its score is saved under the key "2".
		Assert.Equal(2, PlayerPrefs.GetInt("Level Progression"));
		Assert.Equal(3600f, PlayerPrefs.GetFloat("2"));
		// Continue loads the map between 0.96 and 1.0 seconds later.
		Run("press GM Continue", "wait 0.96");
		Assert.Equal(2, Scene);
		Run("wait 0.04");
		Assert.Equal(1, Scene);
	}

	[Fact]
	public void EscapePausesAndTheMenuLeaves()
	{
		Level(2);
		// A click during the pause does not launch: the ball stays in Aim.
		Run("click 0", "key escape", "click 0");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Cursor.visible);
		Assert.Equal(StateBall.Aim, BallScript.State);
		Run("key escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("PauseMenu"));
		// Once in play, escape pauses with the menu and shows the cursor; a second escape resumes
		// and hides it.
		Run("mouse 640 700", "click 0", "collide Ball BrickTutorial1", "key escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("PauseMenu"));
		Assert.True(Cursor.visible);
		Run("key escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("PauseMenu"));
		Assert.False(Cursor.visible);
		// Restart puts time back to 1 and the counted bricks back to 3.
		Run("key escape", "press GM RestartButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(3, Get<GM>("GM").bricks);
		// After QuitGame the run goes on; GoToMap then loads the map, unpauses and sets GM.score
		// to 0.
		Run("wait 0.02", "collide Ball BrickTutorial1", "key escape", "press PauseMenu QuitGame");
		Assert.True(Game.Quit);
		Run("press PauseMenu GoToMap");
		Assert.Equal(1, Scene);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, GM.score);
	}

	[Fact]
	public void FirstStageTutorialFollowsTheBall()
	{
		Level(2);
		// Each tutorial card follows about two seconds after the step before it; the third closes
		// on its own.
		Run("wait 2");
		Assert.True(Shown("Tutorial01"));
		Assert.Equal(1, Clones("tutSound"));
		Run("click 0", "wait 2");
		Assert.False(Shown("Tutorial01"));
		Assert.True(Shown("Tutorial02"));
		Run("click 0", "wait 2");
		Assert.False(Shown("Tutorial02"));
		Assert.True(Shown("Tutorial03"));
		Run("wait 4.02");
		Assert.False(Shown("Tutorial03"));
		Break("Tutorial", 3);
		Run("wait 0.02");
		// The newElement popup opens at once and its text 2.5 seconds later; ClosePopUps hides
		// both.
		Assert.True(Shown("newElement"));
		Assert.False(Shown("newElementText"));
		Run("wait 2.5");
		Assert.True(Shown("newElementText"));
		Run("press TutorialScriptLevel01 ClosePopUps");
		Assert.False(Shown("newElement") || Shown("newElementText"));
	}

	[Fact]
	public void ElementTutorialsAnswerTheFirstSwitch()
	{
		Level(3);
		Run("wait 2");
		Assert.True(Shown("archytut04"));
		Launch();
		// The first switch closes archytut04 and opens archytut05 two seconds later, which closes
		// itself within six more.
		Run("click 1", "wait 0.6");
		Assert.False(Shown("archytut04"));
		Run("wait 2");
		Assert.True(Shown("archytut05"));
		Run("wait 6");
		Assert.False(Shown("archytut05"));

		Level(6);
		Run("wait 2");
		Assert.True(Shown("Tutorial06"));
		Launch();
		// On this stage the first switch hides Tutorial06 and shows Tutorial07 at once.
		Run("click 0", "wait 0.02");
		Assert.False(Shown("Tutorial06"));
		Assert.True(Shown("Tutorial07"));
		Run("wait 8");
		Assert.False(Shown("Tutorial07"));
	}

	[Fact]
	public void NewElementPopupOpensOnTheWin()
	{
		Level(5);
		Launch();
		Run("click 1");
		Break("Water", 3);
		Assert.True(Shown("newElement"));
		// The popup text appears between 2.48 and 2.52 seconds after the win.
		Run("wait 2.48");
		Assert.False(Shown("newElementText"));
		Run("wait 0.04");
		Assert.True(Shown("newElementText"));
		Run("press NewElementScript ClosePopUp");
		Assert.False(Shown("newElement") || Shown("newElementText"));
	}

	[Fact]
	public void LastStageLeadsToTheCreditsAndEscapeToTheTitle()
	{
		Level(11);
		// Continue on the last stage loads build index 12, and escape there returns to the title.
		Run("press GM Continue");
		Assert.Equal(12, Scene);
		Run("key escape");
		Assert.Equal(0, Scene);
	}

	[Fact]
	public void PointsAndSoundsGoAway()
	{
		Level(2);
		// Two neutral bricks leave two popups, and the ParticleKiller trigger removes one.
		Run("collide Ball Bricks1", "collide Ball Bricks2", "trigger PointPopup(Clone) ParticleKiller");
		Assert.Equal(1, Count("PointPopup(Clone)"));
		// While paused the popup outlives three seconds; after resuming it is gone within two.
		Run("key escape", "wait 3");
		Assert.Equal(1, Count("PointPopup(Clone)"));
		Run("key escape", "wait 2");
		Assert.Equal(0, Count("PointPopup(Clone)"));
		Run("collide Ball BrickTutorial1", "wait 1");
		// The collision sound goes between 1.0 and 1.04 seconds; the particles and Points go
		// within another second.
		Assert.Equal(1, Clones("colSound"));
		Run("wait 0.04");
		Assert.Equal(0, Clones("colSound"));
		Assert.Equal(1, Count("neutralParticles(Clone)"));
		Assert.Equal(1, Count("Points(Clone)"));
		Run("wait 1");
		Assert.Equal(0, Count("neutralParticles(Clone)"));
		Assert.Equal(0, Count("Points(Clone)"));
		Run("collide Ball BrickTutorial2", "trigger PointText ParticleKiller");
		Assert.Equal(0, Count("Points(Clone)"));
		Run("collide Ball BrickTutorial3");
		// Each collision, alternating an obstacle and a brick, moves PointText by more than zero
		// and at most 5; LevelBounds then removes it.
		for (int jump = 0; jump < 20; jump++)
		{
			Vector3 from = At("PointText");
			Run("collide PointText " + (jump % 2 == 0 ? "Obstacle" : "Atlas_Bricks_02_1"));
			Vector3 jumped = At("PointText") - from;
			Assert.InRange(Math.Sqrt(jumped.x * jumped.x + jumped.y * jumped.y), 1e-6, 5);
		}
		Run("collide PointText LevelBounds");
		Assert.Equal(0, Count("Points(Clone)"));
	}

	[Fact]
	public void ShellAndStarSoundsPlayOnTime()
	{
		Level(2);
		// The shell sound first plays between 4.58 and 4.62 seconds, has gone by 20.58, and plays
		// again by 20.62.
		Run("wait 4.58");
		Assert.Equal(0, Count("shellSound(Clone)"));
		Run("wait 0.04");
		Assert.Equal(1, Count("shellSound(Clone)"));
		Run("wait 15.96");
		Assert.Equal(0, Count("shellSound(Clone)"));
		Run("wait 0.04");
		Assert.Equal(1, Count("shellSound(Clone)"));
		Launch();
		Break("Tutorial", 3);
		// About 5 seconds after the win the second star shows with two sparkle sounds; two crash
		// sounds and a camera shake come at about 8 seconds, the shake over within 0.1.
		Run("wait 5.02");
		Assert.True(Shown("StarTwo"));
		Assert.Equal(2, Count("sparkle_sound(Clone)"));
		Run("wait 2.98");
		Assert.Equal(0, Count("crash_sound(Clone)"));
		Assert.Equal(new Vector3(0, 0, -18), At("Main Camera"));
		Run("wait 0.04");
		Assert.Equal(2, Count("crash_sound(Clone)"));
		Assert.NotEqual(new Vector3(0, 0, -18), At("Main Camera"));
		Run("wait 0.1");
		Assert.Equal(new Vector3(0, 0, -18), At("Main Camera"));
	}
}
