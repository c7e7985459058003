// The start: plays Unity's part. It registers the game's scenes (built here in code, since the
// scene files are not in the repository), loads the first and reads a player's actions from
// standard input, one a line, until input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	static void Main()
	{
		Scenes.Register();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.LoadLevel("Scene00");
		Host.Frame();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Player.Do(line);
		}
	}
}

// A player's actions: click, press, release, type, down, up, wait, show.
public static class Player
{
	public static void Do(string line)
	{
		var words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		KeyCode key;
		float seconds;
		switch (words[0])
		{
		case "click":
			On(arg, go => { go.SendMessage("OnPress", true); go.SendMessage("OnPress", false); go.SendMessage("OnClick"); });
			break;
		case "press":
			On(arg, go => go.SendMessage("OnPress", true));
			break;
		case "release":
			On(arg, go => { go.SendMessage("OnPress", false); go.SendMessage("OnClick"); });
			break;
		case "type":
			Type(arg);
			break;
		case "down":
		case "up":
			if (Enum.TryParse(arg, true, out key) && Enum.IsDefined(typeof(KeyCode), key))
				Host.Key(key, words[0] == "down");
			else
				Console.WriteLine("unknown key: " + arg + " (keys: " + string.Join(", ", Enum.GetNames(typeof(KeyCode))) + ")");
			break;
		case "wait":
			if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				for (int i = (int)Math.Round(seconds / Host.dt); i > 0 && !Host.quit; i--) Host.Frame();
			else
				Console.WriteLine("wait takes seconds: " + arg);
			break;
		case "show":
			Show();
			break;
		case "":
			break;
		default:
			Console.WriteLine("unknown command: " + line.Trim());
			break;
		}
	}

	static void On(string name, Action<GameObject> act)
	{
		var go = GameObject.Find(name);
		if (go) act(go);
		else Console.WriteLine("no active object named " + name);
	}

	// NGUI's selected input: the longest leading words that name an active object with a label,
	// the rest is the text, shown with the caret before it is submitted.
	static void Type(string arg)
	{
		var words = arg.Split(' ');
		for (int n = words.Length; n > 0; n--)
		{
			var go = GameObject.Find(string.Join(" ", words.Take(n)));
			if (go && go.GetComponent<UILabel>())
			{
				go.GetComponent<UILabel>().text = string.Join(" ", words.Skip(n)) + "|";
				go.SendMessage("OnSubmit");
				return;
			}
		}
		Console.WriteLine("no active input in: " + arg);
	}

	static void Show()
	{
		foreach (var go in Host.objects.Where(o => o.activeInHierarchy))
		{
			string s = go.name;
			var label = go.GetComponent<UILabel>();
			var slider = go.GetComponent<UISlider>();
			var texture = go.GetComponent<GUITexture>();
			var body = go.rigidbody;
			var audio = go.GetComponent<AudioSource>();
			if (label) s += " \"" + label.text + "\"";
			if (slider) s += " slider " + slider.sliderValue.ToString("F2", CultureInfo.InvariantCulture);
			if (texture) s += " inset " + texture.pixelInset;
			if (body) s += " at " + go.transform.position + " moving " + body.velocity;
			if (audio && audio.isPlaying) s += " ♪ " + audio.clip.name;
			Console.WriteLine(s);
		}
		foreach (var text in Host.gui) Console.WriteLine("GUI " + text);
	}
}
