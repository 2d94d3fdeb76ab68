// A plain stand-in for the Unity engine: objects, components and behaviours, as the scripts in src/
// call them. No rendering; Engine.cs runs the frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal virtual bool alive { get { return true; } }

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || !a.alive, bNull = (object)b == null || !b.alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !alive; }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>
		/// Only a GameObject can be cloned here: passing a component throws on the cast, whereas
		/// Unity clones that component's object and returns the copy's component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Clone((GameObject)(Object)original, null, Quaternion.identity); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);
		}

		/// <summary>
		/// A component passed to Destroy is ignored here, while Unity removes it from its object.
		/// </summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj as GameObject); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, destroyed, keep;

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		internal override bool alive { get { return !destroyed; } }

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (var component in components)
				if (component is T found)
					return found;
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (var child in transform.children)
				if (found == null && child.gameObject.activeInHierarchy)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public void SetActive(bool value) { Engine.SetActive(this, value); }

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy && !o.destroyed);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool alive { get { return !gameObject.destroyed; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component CopyTo(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour behaviour)
				behaviour.awoken = behaviour.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		Vector3 place;
		Transform above;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting rotation leaves children where they are, unlike Unity, where turning a parent
		/// swings its children around it.
		/// </summary>
		public Quaternion rotation { get; set; } = Quaternion.identity;

		// Children keep their offset when their parent moves.
		public Vector3 position
		{
			get { return place; }
			set
			{
				Vector3 moved = value - place;
				place = value;
				foreach (var child in children)
					child.position += moved;
			}
		}

		public Transform parent
		{
			get { return above; }
			set
			{
				above?.children.Remove(this);
				above = value;
				value?.children.Add(this);
			}
		}

		public void DetachChildren()
		{
			foreach (var child in children.ToArray())
				child.parent = null;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so changing it sends no OnEnable or OnDisable, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

		public void Invoke(string methodName, float time) { Engine.StartCoroutine(this, Engine.InvokeLater(this, methodName, time)); }
	}
}
