/*
 * Builds in code each scene that Engine.Load asks for: index 0 is the title, 1 the world map, 12
 * the credits, and every other index a level. The helpers share two fields that are reset on each
 * build. One is prefabs, the holder that templates sit under. The other is made, a name-keyed
 * cache, so each prefab is created once per scene and shared by every script that asks for it.
 * Creation order matters, because Engine sends messages to behaviours in the order their objects
 * were made.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each build index's scene with the objects its scripts find by name or are handed, the
/// fields set as the Unity editor would. Art is left out: sprites are blank placeholders.
/// </summary>
public static class Scenes
{
	static Transform prefabs;
	static Dictionary<string, GameObject> made;

	public static void Build(int index)
	{
		// Prefabs live under one inactive holder, so that they are neither found nor run until cloned.
		prefabs = Hidden("Prefabs").transform;
		// made must be new on each build: the load has just killed the old scene's root objects,
		// the old Prefabs holder among them, so old entries would point at destroyed objects.
		made = new Dictionary<string, GameObject>();
		if (index == 0)
			Title();
		else if (index == 1)
			Map();
		else if (index == 12)
			Make("CreditScript").AddComponent<CreditScript>();
		else
			Level(index);
	}

	static void Title()
	{
		Make("Main Camera", new Vector3(0, 0, -18)).AddComponent<Camera>();
		var navigation = Make("TitleScreenNavigation").AddComponent<TitleScreenNavigation>();
		navigation.Options = Hidden("Options");
		navigation.Intro = Hidden("Intro");
		navigation.archy = Make("archy");
		navigation.credits = Hidden("credits");
		Make("IntroScript").AddComponent<IntroScript>().Intro = navigation.Intro;
		Make("AudioControlScript").AddComponent<AudioControlScript>();
		Make("ThemeSongScript").AddComponent<ThemeSongScript>().music = Music();
	}

	// The music prefab carries ThemeSongScript itself, so its clone keeps itself across loads.
	static GameObject Music()
	{
		var music = Prefab("Music");
		music.AddComponent<ThemeSongScript>().music = music;
		return music;
	}

	static void Map()
	{
		var navigation = Make("WorldMapNavigation").AddComponent<WorldMapNavigation>();
		navigation.Options = Hidden("Options");
		navigation.music = Music();
		navigation.unlockParticle = Prefab<TimedDestroy>("unlockParticle");
		Set(navigation, "transitionToEarth", Make("transitionToEarth"));
		Set(navigation, "transitionToFire", Make("transitionToFire"));
		// Only the button name uses the plain number; the other three pad it to two digits, so
		// stage 2 makes Button_LvL_2 alongside Lvl_Unlock_Particle_02, LvL_Unlock_02 and Lvl_02.
		for (int stage = 2; stage <= 10; stage++)
		{
			Make("Button_LvL_" + stage).AddComponent<Animator>();
			Make("Lvl_Unlock_Particle_" + stage.ToString("00"));
			Make("LvL_Unlock_" + stage.ToString("00"));
			Make("Lvl_" + stage.ToString("00")).AddComponent<Animator>();
		}
		Make("AudioControlScript").AddComponent<AudioControlScript>();
	}

	/// <summary>
	/// The element bricks a level holds: tutorial bricks at 2, water from 3, earth from 6, fire from 9.
	/// </summary>
	public static string[] ElementBricks(int index)
	{
		// Index 2 gets three Tutorial bricks, 3 to 5 get three Water, 6 to 8 get two Water and two
		// Earth, and 9 upward get six, two of each element; any other index below 6 gets the water
		// set.
		if (index == 2)
			return new[] { "Tutorial", "Tutorial", "Tutorial" };
		if (index < 6)
			return new[] { "Water", "Water", "Water" };
		if (index < 9)
			return new[] { "Water", "Water", "Earth", "Earth" };
		return new[] { "Water", "Earth", "Fire", "Water", "Earth", "Fire" };
	}

	const int NeutralBricks = 2;

	static void Level(int index)
	{
		Make("Main Camera", new Vector3(0, 0, -18)).AddComponent<Camera>();

		// Made first, so that the ball's Update runs before the bricks read its element.
		var ballObject = Make("Ball", new Vector3(0, -7, 0));
		var ball = ballObject.AddComponent<Ball>();
		ballObject.AddComponent<Rigidbody2D>();
		ballObject.AddComponent<Animator>();
		ballObject.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		ballObject.AddComponent<LineRenderer>();
		ballObject.AddComponent<Preview>();
		// These children start at the ball's position, and because a Transform moves its children
		// with it, they follow the ball.
		ball.neutralParticles = Make("neutralParticles", ballObject.transform);
		ball.waterParticles = Make("waterParticles", ballObject.transform);
		ball.earthParticles = Make("earthParticles", ballObject.transform);
		ball.fireParticles = Make("fireParticles", ballObject.transform);
		ball.elementChange = Make("elementChange", ballObject.transform);
		// Sounds fills only Ball's public GameObject fields whose names contain "sound"; the
		// particle fields above are set by hand.
		Sounds(ball);
		ball.archy = Make("archy").AddComponent<Animator>();

		ball.Paddle = Make("Paddle", new Vector3(0, -9.5f, 0));
		var paddle = ball.Paddle.AddComponent<Paddle>();
		ball.Paddle.AddComponent<Rigidbody2D>();
		ball.Paddle.AddComponent<BoxCollider2D>().size = new Vector2(3, 0.5f);
		// Parented after both are placed, the ball keeps its 2.5 offset above the paddle (-7
		// against -9.5) and moves whenever the paddle moves.
		ballObject.transform.parent = ball.Paddle.transform;
		// Each public Sprite field of Paddle gets a blank sprite named after the field, so a
		// sprite that Paddle puts on a renderer shows up in Show under that name.
		foreach (var field in typeof(Paddle).GetFields())
			if (field.FieldType == typeof(Sprite))
				field.SetValue(paddle, new Sprite { name = field.Name });
		Make("LeftRevolver").AddComponent<SpriteRenderer>();
		Make("RightRevolver").AddComponent<SpriteRenderer>();

		Sounds(Make("FireWorks").AddComponent<FireWorkSound>());
		ball.PauseMenu = Hidden("PauseMenu");
		// The menu is inactive, so its PauseMenu is not awoken until the menu is shown; it holds
		// the ball's object, not its Ball script.
		ball.PauseMenu.AddComponent<PauseMenu>().Ball = ballObject;
		var slider = Make("UiSlider", ballObject.transform).AddComponent<UiSlider>();
		Make("Aim_Ball", slider.transform);
		Make("Aim_Particle", slider.transform);

		var looseLife = Make("LooseLife").AddComponent<LooseLife>();
		looseLife.lives = new[] { Make("Life01"), Make("Life02"), Make("Life03"), Make("Life04") };
		looseLife.fakeBalls = Make("FakeBalls").AddComponent<FakeBalls>();
		looseLife.fakeBalls.ball01 = Make("ball01");
		looseLife.fakeBalls.ball02 = Make("ball02");
		looseLife.fakeBalls.ball03 = Make("ball03");
		var deadZone = Box("DeadZone", 0, -13, 30, 1).AddComponent<DeadZone>();
		deadZone._LooseLife = looseLife;
		deadZone._Paddle = paddle;
		deadZone._Ball = ball;
		deadZone._UiSlider = slider;

		var gm = Make("GM").AddComponent<GM>();
		gm.ball = ball;
		gm.livesText = Make("LivesText").AddComponent<Text>();
		gm.Score = Make("Score").AddComponent<Text>();
		gm.ScoreStarMenu = Make("ScoreStarMenu").AddComponent<Text>();
		gm.Highscore = Make("Highscore").AddComponent<Text>();
		gm.ScoreBar = Make("ScoreBar").AddComponent<Image>();
		gm.gameOver = Hidden("gameOver");
		gm.StarMenu = Hidden("StarMenu");
		gm.StarOne = Star("StarOne", gm.StarMenu);
		gm.StarTwo = Star("StarTwo", gm.StarMenu);
		gm.StarThree = Star("StarThree", gm.StarMenu);
		gm.smallStar01 = Make("smallStar01");
		gm.smallStar02 = Make("smallStar02");
		gm.bigFatStar = Make("bigFatStar");
		Set(gm, "ballSlotBalls", looseLife);
		Set(gm, "oneBallReward", Make("oneBallReward"));
		Set(gm, "twoBallReward", Make("twoBallReward"));
		Set(gm, "threeBallReward", Make("threeBallReward"));
		// Both tables are indexed by level minus 2: slot 0 is level 2 with 3 element bricks, slots
		// 7 to 9 are levels 9 to 11 with 6 each, and every slot holds 2 neutral bricks.
		gm.elementBricks = new int[10];
		gm.neutralBricks = new int[10];
		for (int level = 2; level <= 11; level++)
		{
			gm.elementBricks[level - 2] = ElementBricks(level).Length;
			gm.neutralBricks[level - 2] = NeutralBricks;
		}

		string[] kinds = ElementBricks(index);
		for (int i = 0; i < kinds.Length; i++)
			Brick(kinds[i], kinds.Take(i + 1).Count(k => k == kinds[i]), -7.5f + 3 * i, 5);
		for (int i = 0; i < NeutralBricks; i++)
			Brick("", i + 1, -3 + 6 * i, 8);

		Box("Atlas_Bricks_02_1", -10, 2, 2, 1);
		Box("Obstacle", 10, 2, 2, 1);
		Box("LevelBounds", 0, 11, 30, 1);
		Box("ParticleKiller", 0, 12, 30, 1);
		Sounds(Make("ShellSound").AddComponent<ShellSound>());

		// Each tutorial script runs at one index above its number: Level01 at index 2, Level02 at
		// 3 and Level05 at 6; each one shares the level's Ball.
		if (index == 2)
		{
			var tutorial = Make("TutorialScriptLevel01").AddComponent<TutorialScriptLevel01>();
			tutorial.ball = ball;
			Sounds(tutorial);
			Make("Tutorial01");
			Make("Tutorial02");
			Make("Tutorial03");
			Set(tutorial, "newElement", Hidden("newElement"));
			Set(tutorial, "newElementText", Hidden("newElementText"));
		}
		else if (index == 3)
		{
			var tutorial = Make("TutorialScriptLevel02").AddComponent<TutorialScriptLevel02>();
			tutorial.ball = ball;
			Sounds(tutorial);
			Set(tutorial, "archytut04", Make("archytut04"));
			Set(tutorial, "archytut05", Make("archytut05"));
		}
		else if (index == 6)
		{
			var tutorial = Make("TutorialScriptLevel05").AddComponent<TutorialScriptLevel05>();
			tutorial.ball = ball;
			Sounds(tutorial);
			Make("Tutorial06");
			Make("Tutorial07");
		}
		// Stages 5 and 8 win a new element: earth, then fire.
		if (index == 5 || index == 8)
		{
			var popup = Make("NewElementScript").AddComponent<NewElementScript>();
			popup.ball = ball;
			Set(popup, "newElement", Hidden("newElement"));
			Set(popup, "newElementText", Hidden("newElementText"));
		}
	}

	static GameObject Star(string name, GameObject menu)
	{
		var star = Make(name, menu.transform);
		// The star is switched off itself as well as sitting under the inactive StarMenu, so
		// showing the menu does not show it; each star must also be set active on its own.
		star.SetActive(false);
		Sounds(star.AddComponent<StarSound>());
		star.AddComponent<ScreenShakeStars>();
		return star;
	}

	// An element brick (kind Water, Earth, Fire or Tutorial), or with no kind a neutral one.
	static void Brick(string kind, int number, float x, float y)
	{
		var brick = Box("Brick" + (kind == "" ? "s" : kind) + number, x, y, 2, 1);
		brick.AddComponent<Animator>().enabled = false;
		MonoBehaviour script;
		// Points is called before the kind is checked, so even a neutral brick creates the shared
		// Points prefab before taking the PointPopup prefab instead.
		GameObject points = Points();
		if (kind == "Water")
			script = brick.AddComponent<BrickWater>();
		else if (kind == "Earth")
			script = brick.AddComponent<BrickEarth>();
		else if (kind == "Fire")
			script = brick.AddComponent<BrickFire>();
		else if (kind == "Tutorial")
			script = brick.AddComponent<BrickTutorial>();
		else
		{
			script = brick.AddComponent<Bricks>();
			points = Popup();
		}
		// Water, Earth and Fire bricks get the matching waterParticles, earthParticles or
		// fireParticles prefab, while Tutorial and neutral bricks get neutralParticles; the script
		// must have a field of that name and one called points, or Set throws.
		string particles = (kind == "Water" || kind == "Earth" || kind == "Fire" ? kind.ToLower() : "neutral") + "Particles";
		Set(script, particles, Prefab<TimedDestroy>(particles));
		Set(script, "points", points);
		Sounds(script);
	}

	// Points with PointScript on a child; the neutral bricks' popup carries PointScript02.
	static GameObject Points()
	{
		if (!made.ContainsKey("Points"))
		{
			var text = Make("PointText", Prefab("Points").transform);
			text.AddComponent<BoxCollider2D>();
			text.AddComponent<PointScript>();
		}
		return made["Points"];
	}

	static GameObject Popup()
	{
		if (!made.ContainsKey("PointPopup"))
			Prefab<PointScript02>("PointPopup").AddComponent<BoxCollider2D>();
		return made["PointPopup"];
	}

	// Every public field named for a sound gets a one-shot sound prefab of that name.
	static void Sounds(MonoBehaviour script)
	{
		// Matching ignores case and sees public fields only; the field name is also the prefab
		// name, so scripts with a sound field of the same name share one prefab.
		foreach (var field in script.GetType().GetFields())
			if (field.FieldType == typeof(GameObject) && field.Name.ToLower().Contains("sound"))
				field.SetValue(script, Prefab<DestroyPreFab>(field.Name));
	}

	static GameObject Prefab<T>(string name) where T : Component, new()
	{
		// A name already in made is returned as it is, without adding T, so the first request
		// decides a prefab's components.
		if (!made.ContainsKey(name))
			Prefab(name).AddComponent<T>();
		return made[name];
	}

	static GameObject Prefab(string name)
	{
		if (!made.ContainsKey(name))
			made[name] = Make(name, prefabs);
		return made[name];
	}

	static GameObject Box(string name, float x, float y, float width, float height)
	{
		var box = Make(name, new Vector3(x, y, 0));
		box.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return box;
	}

	// A child starts where its parent stands.
	static GameObject Make(string name, Transform parent = null)
	{
		var created = Make(name, parent == null ? Vector3.zero : parent.position);
		created.transform.parent = parent;
		return created;
	}

	static GameObject Make(string name, Vector3 position)
	{
		var created = new GameObject(name);
		created.transform.position = position;
		return created;
	}

	static GameObject Hidden(string name)
	{
		var hidden = Make(name);
		hidden.SetActive(false);
		return hidden;
	}

	// Sets a field the Unity editor would set, [SerializeField] private ones included.
	static void Set(object target, string field, object value)
	{
		// GetField searches the target type's public and non-public instance fields; a wrong name,
		// or a private field declared on a base class, gives null, and the call then throws.
		target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}
}
