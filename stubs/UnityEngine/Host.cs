// Stand-in for Unity: the player itself. Not a Unity type; it is the part that the host (example/)
// fills and drives: the build settings' scenes, the frame loop, coroutines, the keyboard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float dt = 0.02f;
		// The build settings: each scene's name and the code that builds it.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		// The loaded scene's objects, and those kept by DontDestroyOnLoad.
		public static readonly List<GameObject> objects = new List<GameObject>();
		// GUILayout's lines of the last OnGUI pass.
		public static readonly List<string> gui = new List<string>();
		public static bool quit;
		internal static double time;
		internal static string pending;
		internal static bool loading;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
		}

		public static void Key(KeyCode key, bool down)
		{
			if (down && Input.held.Add(key)) Input.down.Add(key);
			if (!down && Input.held.Remove(key)) Input.up.Add(key);
		}

		// One frame: a level load asked for in the last one, Start, FixedUpdate, physics, Update,
		// coroutines, OnGUI.
		public static void Frame()
		{
			if (pending != null) Load();
			time += dt;
			foreach (var b in Live())
				if (!b.started)
				{
					b.started = true;
					var start = Call(b, "Start") as IEnumerator;
					if (start != null) b.StartCoroutine(start);
				}
			Each("FixedUpdate");
			Physics.Step();
			Each("Update");
			foreach (var r in routines.ToArray())
				if (time >= r.wake - 1e-4 && routines.Contains(r)) Step(r);
			gui.Clear();
			Each("OnGUI");
			Input.down.Clear();
			Input.up.Clear();
		}

		// The scripts of this moment's active objects, each still checked as the loop reaches it.
		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray()
				.Where(b => b.enabled && b.gameObject.activeInHierarchy);
		}

		static void Each(string message)
		{
			foreach (var b in Live())
				if (b.started) Call(b, message);
		}

		static void Load()
		{
			var name = pending;
			pending = null;
			foreach (var o in objects.ToArray())
				if (!o.kept)
				{
					objects.Remove(o);
					o.destroyed = true;
				}
			StopRoutines();
			time = 0;
			loading = true;
			scenes[name]();
			loading = false;
			foreach (var o in objects.ToArray()) o.Wake();
			Console.WriteLine("Loaded level " + name);
		}

		// Calls a script's method by name, private ones too; an exception is logged, as Unity does.
		internal static object Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m;
			var key = Tuple.Create(b.GetType(), name);
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
				return null;
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		// Runs a coroutine to its next yield: WaitForSeconds on the game clock, anything else a frame.
		static void Step(Routine r)
		{
			try
			{
				if (r.body.MoveNext())
				{
					var wait = r.body.Current as WaitForSeconds;
					r.wake = time + (wait != null ? wait.seconds : dt / 2);
					return;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
			routines.Remove(r);
		}

		// A deactivated or destroyed object's coroutines stop.
		internal static void StopRoutines()
		{
			routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
		}
	}
}
