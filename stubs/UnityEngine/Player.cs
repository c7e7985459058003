// Stand-in for Unity: the player's services the scripts call (application, saved settings, input,
// clock, screen, GUI, log, sound, network view, Android bridge) and the plain value types. There is
// no speaker, browser or Java side here, so sound, URLs and Java calls are printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WP8Player }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum KeyCode { Escape = 27, Comma = 44, Period = 46, K = 107, X = 120, Z = 122 }

	public static class Application
	{
		// Set by the host.
		public static NetworkReachability internetReachability;

#if UNITY_ANDROID
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
#else
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
#endif

		// Loads at the frame's end; only scenes in the build settings (Host.scenes) load.
		public static void LoadLevel(string name)
		{
			if (Host.scenes.ContainsKey(name))
				Host.pending = name;
			else
				Debug.Log("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.\nTo add a level to the build settings use the menu File->Build Settings...");
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	// Kept in PlayerPrefs.txt beside the player, one "key, type, value" line each.
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					if (File.Exists(file))
						foreach (var p in File.ReadAllLines(file).Select(l => l.Split(new[] { '\t' }, 3)))
							prefs[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
				}
				return prefs;
			}
		}

		static T Get<T>(string key, T none)
		{
			object v;
			return Prefs.TryGetValue(key, out v) && v is T ? (T)v : none;
		}

		static void Set(string key, object value)
		{
			Prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			Prefs.Clear();
			File.Delete(file);
		}
	}

	// Keys go down and up through Host.Key.
	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Host.dt; } }
		public static float timeSinceLevelLoad { get { return (float)Host.time; } }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		// Set by the host; a default size otherwise.
		public static Resolution currentResolution = new Resolution { width = 1280, height = 720 };
	}

	public static class GUILayout
	{
		public static void Label(string text) { Host.gui.Add(text); }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static float Lerp(float from, float to, float t)
		{
			return from + (to - from) * Math.Max(0f, Math.Min(1f, t));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
	}

	// A named blank placeholder: there is no sound data.
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("♪ " + gameObject.name + " plays " + clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
			Debug.Log("♪ " + gameObject.name + " stops");
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Debug.Log("♪ " + gameObject.name + " plays " + clip.name + " once, volume " + volumeScale.ToString(CultureInfo.InvariantCulture));
		}
	}

	public class NetworkView : Behaviour
	{
		// Set by whoever spawns the object: true on the peer that owns it.
		public bool isMine;
	}

	// The Java side (the Unity player's activity and the ad SDK behind it) is not here: a call is printed.
	public class AndroidJavaObject
	{
		readonly string path;
		internal AndroidJavaObject(string path) { this.path = path; }

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(path + "." + fieldName);
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("Java " + path + "." + methodName + "(" + string.Join(", ", args.Select(a => a is string ? "\"" + a + "\"" : a)) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
