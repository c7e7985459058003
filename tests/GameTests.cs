// Tests through the game's scripts as the example joins them: load its scenes with the stand-in,
// act as a player would, read what the scripts set.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	public GameTests()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Host.quit = false;
		GameManager.gameMode = GameManager.GameMode.Single;
	}

	// Runs a player's actions and returns what the game printed meanwhile.
	static string Play(params string[] actions)
	{
		var console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			foreach (var action in actions) Player.Do(action);
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	static string Load(string scene)
	{
		Application.LoadLevel(scene);
		return Play("wait 0.02");
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static string Text(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}

	[Fact]
	public void MusicSwitchTurnsMusicOffAndOn()
	{
		Load("Scene00");
		Play("wait 2.5");
		var music = Find("Main Camera").GetComponent<AudioSource>();
		Assert.Equal("开", Text("Label_Music"));
		Assert.True(music.isPlaying);
		Play("click Button_Music");
		Assert.Equal("关", Text("Label_Music"));
		Assert.Equal(0, PlayerPrefs.GetInt("DR_BGMusic"));
		Assert.False(music.isPlaying);
		Play("click Button_Music");
		Assert.Equal("开", Text("Label_Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("DR_BGMusic"));
		Assert.True(music.isPlaying);
	}
}
