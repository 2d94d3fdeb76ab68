// A plain stand-in for the Unity engine: the frame loop, scene loads, coroutines, messages and
// contacts. The example builds the scenes, hands in input and contacts, and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public double until;
			public int frame;
			public bool dead;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<GameObject> doomed = new List<GameObject>();

		internal static Action<int> build;
		internal static int buildIndex, pendingLoad = -1, frame, click = -1;
		internal static double time;
		internal static bool escape, quit;
		internal static float mouseX;
		internal static Vector3 mousePosition;
		internal static string lastLog;

		internal static void Reset()
		{
			foreach (var o in objects.ToArray())
				Kill(o);
			routines.Clear();
			doomed.Clear();
			PlayerPrefs.saved.Clear();
			Time.timeScale = AudioListener.volume = 1;
			Cursor.visible = true;
			Screen.lockCursor = escape = quit = false;
			pendingLoad = click = -1;
			frame = 0;
			time = 0;
			mouseX = 0;
			mousePosition = Vector3.zero;
			lastLog = null;
		}

		// A scene load: every object not kept goes, the example builds the scene, then Awake runs on
		// its active behaviours before any Start.
		internal static void Load(int index)
		{
			foreach (var o in objects.ToArray())
				if (o.transform.parent == null && !o.keep)
					Kill(o);
			routines.RemoveAll(r => r.dead);
			buildIndex = index;
			Console.WriteLine("LoadScene " + index);
			build(index);
			foreach (var b in Behaviours())
				if (!b.awoken && b.gameObject.activeInHierarchy)
					Awake(b);
		}

		// One frame of 0.02 s scaled time; a button press or a contact the example hands in comes
		// after the physics step.
		internal static void Frame(Action call = null)
		{
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> waiting;
			while ((waiting = Behaviours().Where(b => !b.started && Runs(b)).ToList()).Count > 0)
				foreach (var b in waiting)
					if (!b.started && Runs(b))
					{
						if (!b.awoken)
							Awake(b);
						b.started = true;
						Send(b, "Start");
					}
			// Unity runs FixedUpdate once per 0.02 s of scaled time, so it may run several times
			// in a frame or not at all; this stub runs it exactly once a frame unless time is
			// stopped.
			if (Time.timeScale > 0)
				Each("FixedUpdate");
			if (call != null)
				Guard(() => { call(); return null; });
			// Unity also sends LateUpdate after Update every frame; this stub never does.
			Each("Update");
			Resume(r => r.wait is WaitForSeconds ? time >= r.until - 1e-6 : !(r.wait is WaitForEndOfFrame) && r.frame < frame);
			Resume(r => r.wait is WaitForEndOfFrame);
			click = -1;
			escape = false;
			mouseX = 0;
			foreach (var o in doomed.ToArray())
				if (!o.destroyed)
				{
					Console.WriteLine("Destroy " + o.name);
					Kill(o);
				}
			doomed.Clear();
			routines.RemoveAll(r => r.dead);
			if (pendingLoad >= 0)
			{
				int index = pendingLoad;
				pendingLoad = -1;
				Load(index);
			}
		}

		static List<MonoBehaviour> Behaviours() { return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

		static bool Runs(MonoBehaviour b) { return b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy; }

		static void Each(string message)
		{
			foreach (var b in Behaviours())
				if (b.started && Runs(b))
					Send(b, message);
		}

		static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Send(b, "Awake");
		}

		static void AwakeTree(GameObject o)
		{
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken && o.activeInHierarchy)
					Awake(b);
			foreach (var child in o.transform.children.ToList())
				if (child.gameObject.activeInHierarchy)
					AwakeTree(child.gameObject);
		}

		// Messages reach private methods by name; an exception is printed, as Unity's console does,
		// and the frame goes on.
		internal static void Send(object target, string message, params object[] args)
		{
			var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				Guard(() => method.Invoke(target, args));
		}

		static bool Guard(Func<object> call)
		{
			try
			{
				call();
				return true;
			}
			catch (Exception e)
			{
				e = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
				return false;
			}
		}

		internal static void SetActive(GameObject o, bool value)
		{
			bool was = o.activeInHierarchy;
			o.activeSelf = value;
			if (was && !o.activeInHierarchy)
				foreach (var r in routines)
					r.dead |= !r.owner.gameObject.activeInHierarchy;
			if (!was && o.activeInHierarchy)
				AwakeTree(o);
		}

		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion rotation)
		{
			var copy = Copy(original, null);
			copy.name = original.name + "(Clone)";
			if (position != null)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			Console.WriteLine("Instantiate " + copy.name);
			if (copy.activeInHierarchy)
				AwakeTree(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.parent = parent;
			foreach (var component in original.components)
				copy.components.Add(component.CopyTo(copy));
			foreach (var child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		internal static void Destroy(GameObject o)
		{
			if (o != null && !doomed.Contains(o))
				doomed.Add(o);
		}

		static void Kill(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			o.transform.parent = null;
			foreach (var r in routines)
				r.dead |= r.owner.gameObject.destroyed;
			foreach (var child in o.transform.children.ToArray())
				Kill(child.gameObject);
		}

		// StartCoroutine runs the body at once up to its first yield.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			Step(routine);
			if (!routine.dead)
				routines.Add(routine);
		}

		static void Step(Routine r)
		{
			bool more = false;
			Guard(() => more = r.body.MoveNext());
			r.dead |= !more;
			r.wait = r.body.Current;
			r.frame = frame;
			if (r.wait is WaitForSeconds seconds)
				r.until = time + seconds.seconds;
		}

		static void Resume(Func<Routine, bool> ready)
		{
			foreach (var r in routines.ToArray())
				if (!r.dead && ready(r))
					Step(r);
		}

		internal static IEnumerator InvokeLater(MonoBehaviour target, string method, float time)
		{
			yield return new WaitForSeconds(time);
			Send(target, method);
		}

		// A contact reaches both objects while both are active and neither has a disabled collider.
		internal static void Contact(GameObject a, GameObject b, bool trigger)
		{
			// Unity raises contacts from overlapping colliders and sends collision messages only
			// when a Rigidbody2D is involved; here any two objects the example names touch,
			// wherever they stand.
			if (!a.activeInHierarchy || !b.activeInHierarchy || Off(a) || Off(b))
				return;
			Tell(a, b, trigger);
			Tell(b, a, trigger);
		}

		static bool Off(GameObject o)
		{
			var collider = o.GetComponent<Collider2D>();
			return collider != null && !collider.enabled;
		}

		static void Tell(GameObject to, GameObject other, bool trigger)
		{
			object about = trigger ? (object)other.GetComponent<Collider2D>() : new Collision2D(other);
			foreach (var b in to.components.OfType<MonoBehaviour>().ToList())
				Send(b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", about);
		}
	}
}
