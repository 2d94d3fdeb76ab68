// A plain stand-in for the Unity engine: input, time, saved settings, the application and the
// console, as the scripts in src/ call them. Input comes from the example, not from a device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }

		public static bool GetMouseButtonDown(int button) { return Engine.click == button; }

		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && Engine.escape; }

		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? Engine.mouseX : 0; }
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
	}

	// Kept for the run; a missing key reads as 0.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

		public static float GetFloat(string key) { return saved.TryGetValue(key, out object v) && v is float f ? f : 0; }

		public static void SetFloat(string key, float value) { saved[key] = value; }

		public static int GetInt(string key) { return saved.TryGetValue(key, out object v) && v is int i ? i : 0; }

		public static void SetInt(string key, int value) { saved[key] = value; }

		public static bool HasKey(string key) { return saved.ContainsKey(key); }

		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.buildIndex; } }

		public static void LoadLevel(int index) { Engine.pendingLoad = index; }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Screen
	{
		public static bool lockCursor;
	}

	public static class Debug
	{
		// A message equal to the one before it is collapsed, as Unity's console can.
		public static void Log(object message)
		{
			string line = "Debug.Log: " + message;
			if (line != Engine.lastLog)
				Console.WriteLine(line);
			Engine.lastLog = line;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return GameObject.Find("Main Camera")?.GetComponent<Camera>(); } }

		// A fixed orthographic mapping: 32 pixels a unit, the camera at the centre of a 1280 x 720 screen.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 from = transform.position;
			return new Vector3((position.x - from.x) * 32 + 640, (position.y - from.y) * 32 + 360, position.z - from.z);
		}
	}

	public class Animator : Behaviour
	{
		internal readonly SortedDictionary<string, int> integers = new SortedDictionary<string, int>();

		public void SetInteger(string name, int value) { integers[name] = value; }
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class LineRenderer : Component
	{
		internal readonly Vector3[] points = new Vector3[2];

		public void SetPosition(int index, Vector3 position) { points[index] = position; }
	}
}
