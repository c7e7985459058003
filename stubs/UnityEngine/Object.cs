// Stand-in for Unity (UnityEngine.dll): the object model. Objects, their components and the
// messages the player sends them, only as far as the game's scripts and the example use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool alive { get { return true; } }

		// False for null and for objects destroyed by a level load, as in Unity.
		public static implicit operator bool(Object o)
		{
			return o != null && o.alive;
		}

		// Copies a GameObject (a prefab) into the scene as NAME(Clone).
		public static Object Instantiate(Object original)
		{
			var src = (GameObject)original;
			var go = new GameObject(src.name + "(Clone)") { tag = src.tag, active = src.active };
			go.components.Clear();
			foreach (var c in src.components)
			{
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			go.transform = go.GetComponent<Transform>();
			go.Wake();
			return go;
		}

		// The scripts keep an object through one of its components.
		public static void DontDestroyOnLoad(Object target)
		{
			((Component)target).gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, destroyed;

		// Joins the loaded scene; a prefab is taken out of Host.objects by whoever builds it.
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		internal override bool alive { get { return !destroyed; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				foreach (var o in Host.objects.ToArray()) o.Wake();
			else
				Host.StopRoutines();
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Wake();
			return c;
		}

		// Messages reach every script of an active object, private methods too.
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray()) Host.Call(b, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		// Awake, once, for the scripts of an active scene object; a scene being built waits for its end.
		internal void Wake()
		{
			if (Host.loading || !activeInHierarchy || !Host.objects.Contains(this)) return;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken)
				{
					b.awoken = true;
					Host.Call(b, "Awake");
				}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool alive { get { return gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public NetworkView networkView { get { return gameObject.networkView; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Host.Call(this, methodName));
		}

		internal void StartCoroutine(IEnumerator routine)
		{
			Host.StartRoutine(this, routine);
		}
	}

	// Positions are not nested: the parent only decides whether a child is active.
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
