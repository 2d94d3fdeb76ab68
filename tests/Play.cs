using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example as a player does, and reads the scene it shows.
/// </summary>
static class Play
{
	// A new run.
	public static void New(int progress = 0)
	{
		Game.Start();
		if (progress > 0)
			PlayerPrefs.SetInt("Level Progression", progress);
	}

	// A stage reached from the map, with the progress that unlocks it saved.
	public static void Level(int index)
	{
		New(index - 1);
		Run("press TitleScreenNavigation GoToMap", "press WorldMapNavigation Level" + (index - 1).ToString("00"), "wait 0.02");
	}

	public static void Run(params string[] lines)
	{
		foreach (var line in lines)
			Game.Run(line);
	}

	// Into Aim, the mouse straight above the ball, and launch.
	public static void Launch() { Run("click 0", "mouse 640 700", "click 0"); }

	public static void Break(string kind, int count)
	{
		for (int n = 1; n <= count; n++)
			Run("collide Ball Brick" + kind + n);
	}

	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	public static int Count(string name) { return Engine.objects.Count(o => o.name == name); }

	public static int Clones(string prefix) { return Engine.objects.Count(o => o.name.StartsWith(prefix) && o.name.EndsWith("(Clone)")); }

	public static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }

	public static Ball BallScript { get { return Get<Ball>("Ball"); } }

	public static int Animator(string name, string key) { return Get<Animator>(name).integers[key]; }

	public static string Sprite(string name) { return Shown(name) ? Get<SpriteRenderer>(name).sprite.name : null; }

	public static float Turn(string name)
	{
		Quaternion turn = GameObject.Find(name).transform.rotation;
		return (float)(2 * Math.Atan2(turn.z, turn.w) * 180 / Math.PI);
	}
}
