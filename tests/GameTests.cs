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
		foreach (KeyCode key in Enum.GetValues(typeof(KeyCode))) Host.Key(key, false);
		GameManager.gameMode = GameManager.GameMode.Single;
	}

	// Runs a player's actions and returns what the game printed meanwhile.
	static string Play(params string[] actions)
	{
		return Printed(() => { foreach (var action in actions) Player.Do(action); });
	}

	static string Printed(Action act)
	{
		var console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	static string Load(string scene)
	{
		return Printed(() => { Application.LoadLevel(scene); Player.Do("wait 0.02"); });
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static string Text(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}

	static float Number(string name)
	{
		return float.Parse(Text(name), System.Globalization.CultureInfo.InvariantCulture);
	}

	static GameManager Manager()
	{
		return Find("GameManager").GetComponent<GameManager>();
	}

	// A single race, 0.2 s after its clock started, the runner at full speed.
	static Runner Race()
	{
		Load("Scene02");
		Play("wait 3.2");
		return Find("Runner(Clone)").GetComponent<Runner>();
	}

	// Puts the runner at the line with the race clock at the given time; the finish follows.
	static string Finish(Runner runner, float time)
	{
		runner.startTimeOfRunner = Time.timeSinceLevelLoad - time;
		runner.transform.position = new Vector3(999, 1, 0);
		return Play("wait 0.02");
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

	[Fact]
	public void SoundSwitchSilencesTheRunner()
	{
		PlayerPrefs.SetInt("DR_SoundEffect", 1);
		Race();
		Assert.Contains("plays jump1", Play("down Comma", "wait 0.02", "up Comma"));
		Load("Scene01");
		Play("click Button_Sound");
		Assert.Equal("关", Text("Label_Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("DR_SoundEffect"));
		Race();
		Assert.DoesNotContain("jump1", Play("down Comma", "wait 0.02", "up Comma"));
	}

	[Fact]
	public void FirstLaunchSetsDefaultsOnce()
	{
		Load("Scene00");
		Assert.Equal(1, PlayerPrefs.GetInt("DR_BGMusic"));
		Assert.Equal(1, PlayerPrefs.GetInt("DR_SoundEffect"));
		PlayerPrefs.SetInt("DR_BGMusic", 0);
		Load("Scene00");
		Assert.Equal(0, PlayerPrefs.GetInt("DR_BGMusic"));
	}

	[Fact]
	public void SceneMusicFollowsTheSavedSwitch()
	{
		PlayerPrefs.SetInt("DR_BGMusic", 1);
		Load("Scene02");
		Assert.True(Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		PlayerPrefs.SetInt("DR_BGMusic", 0);
		Assert.Contains("♪ Main Camera stops", Load("Scene02"));
		Assert.False(Find("Main Camera").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PlayerNameComesBackAsTyped()
	{
		Load("Scene01");
		Play("type Input_Name Sun Wukong");
		Load("Scene01");
		Assert.Equal("Sun Wukong", Text("Input_Name"));
	}

	[Fact]
	public void SingleModeSpawnsOneRunner()
	{
		GameManager.gameMode = GameManager.GameMode.Multi;
		Load("Scene01");
		Play("click Button_Single", "wait 0.1");
		Assert.Equal(GameManager.GameMode.Single, GameManager.gameMode);
		Assert.Single(GameObject.FindGameObjectsWithTag("Runner"));
		Assert.Null(Find("GeneralScripts"));
	}

	[Fact]
	public void ScenesChangeBySplashTimerButtonAndKey()
	{
		Load("Scene00");
		Play("wait 1.9");
		Assert.NotNull(Find("nSecondLoadLevel"));
		Play("wait 0.2");
		Assert.NotNull(Find("Button_Single"));
		Play("click Button_Single", "wait 0.02");
		Assert.NotNull(Find("GameManager"));
		Play("down K", "wait 0.04", "up K");
		Assert.NotNull(Find("Button_Single"));
	}

	[Fact]
	public void PanelsShowAndHide()
	{
		Load("Scene01");
		Play("click Button_About");
		Assert.NotNull(Find("Panel_About"));
		Play("click Button_CloseAbout");
		Assert.Null(Find("Panel_About"));
		var runner = Race();
		Play("click Button_CloseVideo0");
		Assert.Null(Find("Panel_Video0"));
		Assert.NotNull(Find("Label_Hint"));
		Play("wait 17");
		Assert.Null(Find("Label_Hint"));
		Finish(runner, 90);
		Play("click Button_CloseRanking");
		Assert.Null(Find("Panel_Ranking"));
		Play("click Button_Ranking");
		Assert.NotNull(Find("Label_Evaluation"));
	}

	[Fact]
	public void VideosOpen()
	{
		Load("Scene01");
		Assert.Contains("OpenURL video0", Play("click Button_Video"));
		Finish(Race(), 70);
		Assert.Contains("OpenURL video4", Play("wait 5"));
		Assert.Contains("OpenURL video4", Play("click Button_Video4"));
	}

	[Fact]
	public void CreditsShowWithTheAboutPanel()
	{
		Load("Scene01");
		Play("click Button_About", "wait 0.02");
		Assert.Contains("        author@mail.example", Host.gui);
		Play("click Button_CloseAbout", "wait 0.02");
		Assert.Empty(Host.gui);
	}

	[Fact]
	public void SecondEscapeQuits()
	{
		Load("Scene01");
		Play("down Escape", "wait 0.02", "up Escape");
		Assert.NotNull(Find("Label_Quit"));
		Assert.False(Host.quit);
		Play("down Escape", "wait 0.02", "up Escape");
		Assert.True(Host.quit);
	}

	[Fact]
	public void PhoneLabelShowsOnPhones()
	{
		Load("Scene01");
#if UNITY_ANDROID
		Assert.StartsWith("触屏", Text("Label_Phone"));
#else
		Assert.StartsWith("键盘", Text("Label_Phone"));
#endif
	}

	[Fact]
	public void PhoneOnlyAdShowsOnPhonesOnline()
	{
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		var log = Load("Scene01") + Play("wait 0.02");
#if UNITY_ANDROID
		Assert.NotNull(Find("Ad"));
		Assert.Contains("Java com.unity3d.player.UnityPlayer.currentActivity.ShowMe(\"Hello, I'm From unity\")", log);
#else
		Assert.Null(Find("Ad"));
		Assert.DoesNotContain("Java", log);
#endif
	}

	[Fact]
	public void BackgroundFitsTheScreen()
	{
		Screen.currentResolution = new Resolution { width = 800, height = 480 };
		Load("Scene01");
		Screen.currentResolution = new Resolution { width = 1280, height = 720 };
		Assert.Equal(new Rect(-400, -240, 800, 480), Find("BackGround").GetComponent<GUITexture>().pixelInset);
	}

	[Fact]
	public void KeptObjectOutlivesTheSplash()
	{
		Load("Scene00");
		Load("Scene01");
		Assert.NotNull(Find("Kept"));
		Assert.Null(Find("PlayerPrefsAbout"));
	}

	[Fact]
	public void RaceStartsAfterThreeSeconds()
	{
		Load("Scene02");
		Play("wait 2.9");
		var runner = Find("Runner(Clone)").GetComponent<Runner>();
		var gm = Manager();
		Assert.Equal(0, gm.runnerShadow2.rigidbody.velocity.x);
		Play("wait 0.2");
		Assert.InRange(runner.startTimeOfRunner, 3f, 3.1f);
		Assert.Null(Find("CubeOfStart"));
		Assert.Same(runner, gm.btnJump.scriptRunner);
		Assert.Same(runner, gm.btnDrift.scriptRunner);
		Assert.Same(runner, gm.btnHighSpeed.scriptRunner);
		Assert.Same(runner, gm.btnSprint.scriptRunner);
		Assert.Same(runner.gameObject, gm.pfX.objTarget);
		Assert.Same(runner.gameObject, gm.pf.objTarget);
		Assert.Equal(10f, gm.runnerShadow2.rigidbody.velocity.x);
		Assert.Equal(16.898f, gm.runnerShadow5.rigidbody.velocity.x);
	}

	[Fact]
	public void RunnerRunsWithSpeedAndTimeShown()
	{
		var runner = Race();
		Play("wait 1");
		Assert.InRange(Number("Label_Velocity2"), 99f, 102f);
		Assert.InRange(Number("Label_Time2"), 1.1f, 1.3f);
		Assert.InRange(runner.transform.position.x, 25f, 40f);
	}

	[Fact]
	public void JumpButtonJumps()
	{
		var runner = Race();
		Play("press Button_Jump", "wait 0.1", "release Button_Jump");
		Assert.True(runner.rigidbody.velocity.y > 5);
		Assert.True(runner.transform.position.y > 1.5);
	}

	[Fact]
	public void DriftButtonFillsTheBarAndEarnsASprint()
	{
		var runner = Race();
		Play("press Button_Drift", "wait 0.5");
		Assert.Equal(0.5f, runner.transform.localScale.y);
		Assert.InRange(Find("Progress Bar").GetComponent<UISlider>().sliderValue, 0.3f, 0.7f);
		Play("release Button_Drift", "wait 0.04");
		Assert.Equal(1f, runner.transform.localScale.y);
		Assert.NotNull(Find("Button_Sprint"));
	}

	[Fact]
	public void HighSpeedButtonDoublesTheTopSpeed()
	{
		var runner = Race();
		Play("down X", "wait 1.2", "up X", "wait 0.04", "click Button_HighSpeed", "wait 1");
		Assert.Equal(20f, runner.maxVelocity);
		Assert.True(runner.rigidbody.velocity.x > 13);
		Assert.True(runner.objEffectOfHighSpeed.activeSelf);
	}

	[Fact]
	public void SprintButtonSprintsUntilReleased()
	{
		var runner = Race();
		Play("down X", "wait 0.3", "up X", "wait 0.1", "press Button_Sprint", "wait 0.3");
		Assert.True(runner.objEffectOfHighSpeed.activeSelf);
		Assert.True(runner.rigidbody.velocity.x > 10.5);
		Play("release Button_Sprint", "wait 0.02");
		Assert.False(runner.objEffectOfHighSpeed.activeSelf);
	}

	[Fact]
	public void FinishSavesAndShowsTheTime()
	{
		Race();
		Play("wait 99");
		float time = PlayerPrefs.GetFloat("DR_EndTimeOfRunner");
		Assert.InRange(time, 95f, 100f);
		Assert.Equal(time, PlayerPrefs.GetFloat("DR_FastEndTimeOfRunner"));
		Assert.Equal(time.ToString(), Text("Label_EndTime2"));
		Assert.Equal("第三名！超越了沙和尚！", Text("Label_Evaluation"));
		Assert.Null(Find("Anchor_TopRight"));
		Assert.Null(Find("Panel_Velocity"));
	}

	[Fact]
	public void GhostsRunAndStopAtTheFinish()
	{
		Load("Scene02");
		var ghost = Manager().runnerShadow1;
		Play("wait 1");
		Assert.Equal(7.69f, ghost.rigidbody.velocity.x);
		Play("wait 130");
		Assert.Equal(0, ghost.rigidbody.velocity.x);
		Assert.InRange(ghost.transform.position.x, 998f, 1000f);
	}

	[Fact]
	public void CameraFollowsTheRunner()
	{
		var runner = Race();
		float x = runner.transform.position.x;
		Assert.InRange(Find("Background").transform.position.x, x - 0.3f, x);
		Assert.InRange(Find("Main Camera").transform.position.x, x - 3f, x - 1f);
	}

	// The rules the jobs rest on.

	[Fact]
	public void RankBandsPickTextAndVideo()
	{
		var bands = new[] { 140f, 110f, 90f, 70f, 60f };
		var ranks = new[] { "最后一名", "第四名", "第三名", "第二名", "第一名" };
		for (int i = 0; i < 5; i++)
		{
			Finish(Race(), bands[i]);
			Assert.StartsWith(ranks[i], Text("Label_Evaluation"));
			Assert.Contains("OpenURL video" + (i + 1), Play("wait 5"));
			Assert.NotNull(Find("Panel_Video" + (i + 1)));
		}
	}

	[Fact]
	public void SavedTimePicksTheGhost()
	{
		Load("Scene02");
		Assert.True(Manager().runnerShadow1.activeSelf);
		Assert.False(Manager().runnerShadow2.activeSelf);
		var times = new[] { 130f, 100f, 80f, 65f, 59.18f, 59.17f };
		for (int i = 0; i < times.Length; i++)
		{
			PlayerPrefs.SetFloat("DR_EndTimeOfRunner", times[i]);
			Load("Scene02");
			Play("wait 3.1");
			var gm = Manager();
			var ghosts = new[] { gm.runnerShadow1, gm.runnerShadow2, gm.runnerShadow3, gm.runnerShadow4, gm.runnerShadow5 };
			for (int g = 0; g < 5; g++) Assert.Equal(g == i, ghosts[g].activeSelf);
			Assert.Equal(1000f / times[i], gm.runnerShadowLS.rigidbody.velocity.x, 3);
		}
	}

	[Fact]
	public void BestTimeKeptOnlyWhenSmaller()
	{
		PlayerPrefs.SetFloat("DR_EndTimeOfRunner", 120);
		PlayerPrefs.SetFloat("DR_FastEndTimeOfRunner", 60);
		Finish(Race(), 90);
		Assert.InRange(PlayerPrefs.GetFloat("DR_EndTimeOfRunner"), 90f, 90.1f);
		Assert.Equal(60f, PlayerPrefs.GetFloat("DR_FastEndTimeOfRunner"));
		Finish(Race(), 50);
		Assert.InRange(PlayerPrefs.GetFloat("DR_FastEndTimeOfRunner"), 50f, 50.1f);
	}

	[Fact]
	public void JumpsCountGroundDoubleTripleThenGlide()
	{
		var runner = Race();
		Play("down Comma", "wait 0.02", "up Comma");
		Assert.InRange(runner.rigidbody.velocity.y, 7.5f, 8f);
		Play("wait 0.3");
		float rising = runner.rigidbody.velocity.y;
		Play("down Comma", "wait 0.02", "up Comma");
		Assert.InRange(runner.rigidbody.velocity.y, rising + 2.7f, rising + 2.9f);
		Play("wait 0.7", "down Comma", "wait 0.02", "up Comma");
		Assert.Equal(6f, runner.rigidbody.velocity.y);
		Play("wait 1", "down Comma", "wait 0.02", "up Comma");
		Assert.Equal(-0.5f, runner.rigidbody.velocity.y);
	}

	[Fact]
	public void DriftBarGivesAtMostTwoN2O()
	{
		var runner = Race();
		Play("down X", "wait 1.2");
		Assert.True(runner.objN2o1.activeSelf);
		Assert.False(runner.objN2o2.activeSelf);
		Play("wait 1.6", "up X");
		Assert.True(runner.objN2o1.activeSelf);
		Assert.True(runner.objN2o2.activeSelf);
	}

	[Fact]
	public void SprintChargeLapsesAfterOneSecond()
	{
		var runner = Race();
		Play("down X", "wait 0.3", "up X", "wait 0.1");
		Assert.NotNull(Find("Button_Sprint"));
		Play("wait 1");
		Assert.Null(Find("Button_Sprint"));
		Play("down Period", "wait 0.1", "up Period");
		Assert.False(runner.objEffectOfHighSpeed.activeSelf);
	}

	[Fact]
	public void ReleasedPeriodEndsTheSprint()
	{
		var runner = Race();
		Play("down X", "wait 0.3", "up X", "wait 0.1", "down Period", "wait 0.1");
		Assert.True(runner.objEffectOfHighSpeed.activeSelf);
		Play("up Period", "wait 0.02");
		Assert.False(runner.objEffectOfHighSpeed.activeSelf);
	}

	[Fact]
	public void HighSpeedLastsFiveSeconds()
	{
		var runner = Race();
		Play("down X", "wait 1.2", "up X", "down Z", "wait 4.9", "up Z");
		Assert.Equal(20f, runner.maxVelocity);
		Play("wait 0.2");
		Assert.Equal(10f, runner.maxVelocity);
		Assert.False(runner.objEffectOfHighSpeed.activeSelf);
	}

	[Fact]
	public void EscapeAfterTheLabelHidAsksAgain()
	{
		Load("Scene01");
		Play("down Escape", "wait 0.02", "up Escape", "wait 3.1");
		Assert.Null(Find("Label_Quit"));
		Play("down Escape", "wait 0.02", "up Escape");
		Assert.NotNull(Find("Label_Quit"));
		Assert.False(Host.quit);
	}

	[Fact]
	public void UnregisteredSceneChangesNothing()
	{
		Load("Scene01");
		Assert.Contains("couldn't be loaded", Load("Scene03"));
		Assert.NotNull(Find("Button_Single"));
	}

	[Fact]
	public void MultiModeDrivesTheOwnedRunnerOnly()
	{
		Load("Scene01");
		Play("click Button_Multi", "wait 3.2");
		var runners = GameObject.FindGameObjectsWithTag("Runner");
		Assert.Equal(2, runners.Length);
		Assert.True(runners[0].networkView.isMine && runners[0].GetComponent<Runner>().enabled);
		Assert.False(runners[1].GetComponent<Runner>().enabled);
		Assert.Same(runners[0].GetComponent<Runner>(), Manager().btnJump.scriptRunner);
		Assert.NotNull(Find("GeneralScripts"));
		Assert.True(runners[0].transform.position.x > 10);
		Assert.Equal(1f, runners[1].transform.position.x);
		// The other device's runner at the line leaves this device's times and HUD alone.
		runners[1].transform.position = new Vector3(999, 1, 0);
		Play("wait 0.02");
		Assert.False(PlayerPrefs.HasKey("DR_EndTimeOfRunner"));
		Assert.NotNull(Find("Anchor_TopRight"));
	}
}
