/*
 * Turns text commands into engine input and prints the scene as text. Start resets Engine, gives
 * it Scenes.Build to make each scene, and loads index 0. Run parses one command and steps one
 * frame with it, but wait steps many frames and show or an unknown command steps none. Engine
 * clears click, key and move input after each frame, so that input lasts one frame, while a mouse
 * position stays until the next mouse command. Show lists the active objects in creation order and
 * prints each component according to its type.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It loads build index 0, as the game starts, and plays the
/// commands that stand for the player's input, one a line, each ending with the frames it runs.
/// </summary>
public static class Game
{
	public static void Start()
	{
		Engine.Reset();
		Engine.build = Scenes.Build;
		Engine.Load(0);
	}

	public static bool Quit { get { return Engine.quit; } }

	public static void Run(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Action call = null;
		if (word.Length == 0)
			return;
		// The case key joins the command with its word count, so "wait" with no seconds or "mouse
		// 3" falls through to the help line; press has two keys because its number is optional.
		switch (word[0] + "/" + word.Length)
		{
		case "wait/2":
			// Each frame is a fixed 0.02 s, so "wait 1" runs 50 frames whatever the time scale;
			// the loop stops early once the game quits.
			for (int frames = (int)Math.Round(Number(word[1]) / 0.02f); frames > 0 && !Engine.quit; frames--)
				Engine.Frame();
			return;
		case "click/2":
			Engine.click = (int)Number(word[1]);
			break;
		case "key/2":
			Engine.escape = word[1] == "escape";
			break;
		case "move/2":
			Engine.mouseX = Number(word[1]);
			break;
		case "mouse/3":
			Engine.mousePosition = new Vector3(Number(word[1]), Number(word[2]), 0);
			break;
		case "press/3":
		case "press/4":
			// Each extra word is boxed as a float, so only a public method that takes one float
			// can match, or one that takes no arguments when no number is given.
			call = Press(word[1], word[2], word.Skip(3).Select(n => (object)Number(n)).ToArray());
			break;
		case "collide/3":
		case "trigger/3":
			// Found runs inside the action, during the frame, so an unknown name is printed as an
			// exception by Engine rather than ending the command loop.
			call = () => Engine.Contact(Found(word[1]), Found(word[2]), word[0] == "trigger");
			break;
		case "show/1":
			Console.Write(Show());
			return;
		default:
			Console.WriteLine("commands: wait S, click 0|1, key escape, move DX, mouse X Y, press OBJECT METHOD [NUMBER], collide A B, trigger A B, show");
			return;
		}
		Engine.Frame(call);
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static GameObject Found(string name)
	{
		var found = GameObject.Find(name);
		if (found == null)
			throw new ArgumentException("no active object " + name);
		return found;
	}

	// What a UI button or slider does: the public method of a behaviour on that object.
	static Action Press(string name, string method, object[] args)
	{
		return () =>
		{
			// Takes the first behaviour, in component order, that has a public instance method
			// with this name and these argument types; Engine.Send then calls that method by name.
			var script = Found(name).components.OfType<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, args.Select(a => a.GetType()).ToArray()) != null);
			if (script == null)
				throw new ArgumentException("no public " + method + " on " + name);
			Engine.Send(script, method, args);
		};
	}

	/// <summary>
	/// The screen as text: the scene, then each active object with its position and the public
	/// state of its components.
	/// </summary>
	public static string Show()
	{
		var text = new StringBuilder();
		text.AppendLine("scene " + Engine.buildIndex + ", timeScale " + Format(Time.timeScale) + ", volume " + Format(AudioListener.volume) + ", cursor " + (Cursor.visible ? "visible" : "hidden"));
		text.AppendLine("saved: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + Format(p.Value))));
		foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			text.Append(o.name + " " + Format(o.transform.position));
			Quaternion turn = o.transform.rotation;
			// For a turn about z, z = sin(a/2) and w = cos(a/2), so 2·atan2(z, w) gives back a in
			// degrees: AngleAxis(90, forward) gives z = w ≈ 0.707 and prints "turned 90".
			if (turn.z != 0)
				text.Append(" turned " + Format(2 * Math.Atan2(turn.z, turn.w) * 180 / Math.PI));
			foreach (var part in o.components)
				text.Append(" | " + State(part));
			text.AppendLine();
		}
		return text.ToString();
	}

	static string State(Component part)
	{
		string name = part.GetType().Name;
		if (part is Text label)
			return name + " \"" + label.text?.Replace("\n", "\\n") + "\"";
		if (part is Image image)
			return name + " fill " + Format(image.fillAmount);
		if (part is Animator animator)
			return name + (animator.enabled ? " on " : " off ") + string.Join(" ", animator.integers.Select(i => i.Key + "=" + i.Value));
		if (part is SpriteRenderer sprite)
			return name + " " + (sprite.sprite == null ? "none" : sprite.sprite.name);
		if (part is Rigidbody2D body)
			return name + " velocity " + Format(body.velocity);
		if (part is LineRenderer line)
			return name + " " + Format(line.points[0]) + " to " + Format(line.points[1]);
		// A disabled script shows only "off" and not its fields; the engine types handled above
		// print their state even when disabled.
		if (part is Behaviour behaviour && !behaviour.enabled)
			return name + " off";
		if (!(part is MonoBehaviour))
			return name;
		// A script's public fields and properties that hold values.
		var members = part.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
			.Select(m => m is FieldInfo f ? (m.Name, f.FieldType, f.GetValue(part)) : m is PropertyInfo p ? (m.Name, p.PropertyType, p.GetValue(part)) : (null, null, null))
			.Where(m => m.Item2 != null && (m.Item2.IsValueType || m.Item2 == typeof(string) || m.Item2.IsArray && m.Item2.GetElementType().IsValueType));
		// Lists only members declared on the script's own class, statics included, and only those
		// whose type is a value type, a string or an array of a value type; inherited members and
		// object references are left out.
		return name + " " + string.Join(" ", members.Select(m => m.Item1 + "=" + Format(m.Item3)));
	}

	static string Format(object value)
	{
		if (value is float || value is double)
		{
			// Rounds to three places and maps -0 to 0, so -0.0004 prints "0", not "-0".
			double rounded = Math.Round(Convert.ToDouble(value), 3);
			return (rounded == 0 ? 0 : rounded).ToString(CultureInfo.InvariantCulture);
		}
		if (value is Vector3 v)
			return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
		if (value is Vector2 w)
			return "(" + Format(w.x) + ", " + Format(w.y) + ")";
		if (value is IEnumerable list && !(value is string))
			return "[" + string.Join(",", list.Cast<object>().Select(Format)) + "]";
		return value == null ? "null" : value.ToString();
	}
}
