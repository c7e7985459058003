// The game's three scenes, built in code as the Unity editor would have saved them: each object
// named as the scripts look it up, each script where its job runs, public fields wired as in the
// inspector. Audio clips are blank placeholders.
using UnityEngine;

public static class Scenes
{
	// The build settings.
	public static void Register()
	{
		// Application.LoadLevel only accepts names in Host.scenes, and Host.Load runs the matching
		// builder with Host.loading set, so every Awake waits until the whole scene exists.
		Host.scenes["Scene00"] = Splash;
		Host.scenes["Scene01"] = Menu;
		Host.scenes["Scene02"] = Race;
	}

	/// <summary>
	/// The new GameObject joins Host.objects at once. The parent only decides activeInHierarchy, so
	/// deactivating a parent hides all its children from Find, physics and the frame loop.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// AddComponent first adds any RequireComponent types, then calls Wake. During a scene build
	/// Wake returns at once, so Awake waits for Host.Load.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static UILabel Label(string name, string text, GameObject parent = null)
	{
		var label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static AudioClip Clip(string name)
	{
		// The clip carries only a name, which AudioSource prints when it plays.
		return new AudioClip { name = name };
	}

	static GameObject Camera(string music)
	{
		// The tests find the camera by this exact name to read its AudioSource.
		var cam = Obj("Main Camera");
		cam.AddComponent<AudioSource>().clip = Clip(music);
		cam.AddComponent<GameSetup_BGMusic>();
		return cam;
	}

	/// <summary>
	/// Physics treats a collider without a Rigidbody as an axis-aligned box centred on position and
	/// sized by localScale. For example, Track at x 1000 with width 2000 spans x 0 to 2000, and its
	/// top is 0 + 1/2 = 0.5.
	/// </summary>
	static GameObject Box(string name, float x, float y, float width, float height)
	{
		var go = Obj(name);
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(width, height, 1);
		go.AddComponent<Collider>();
		return go;
	}

	// Scene00: sets the first-launch defaults, then the menu after two seconds.
	static void Splash()
	{
		Obj("Main Camera");
		Add<PlayerPrefsAbout>("PlayerPrefsAbout");
		Add<nSecondLoadLevel>("nSecondLoadLevel");
		Add<ObjDontDestroy>("Kept");
	}

	// Scene01: the menu.
	static void Menu()
	{
		var cam = Camera("menu music");
		Add<GUITexture>("BackGround").gameObject.AddComponent<BackGroundSelfAdapt>();
		var root = Obj("UI Root");
		var quit = Label("Label_Quit", "再按一次退出游戏", root).gameObject;
		// GameObject.Find skips inactive objects. Scripts therefore reach hidden objects like this
		// one through fields such as objQuitLabel.
		quit.SetActive(false);
		root.AddComponent<QuitApplication>().objQuitLabel = quit;
		var ad = Add<BaiDuAd2>("Ad", root).gameObject;
		ad.SetActive(false);
		root.AddComponent<WhenCellPhoneTrue>().objWhenCellPhoneTrue = new[] { ad };

		var music = Add<BGMusic>("Button_Music", root);
		music.mBGMusic = Label("Label_Music", "", music.gameObject);
		music.objMainCamera = cam;
		var sound = Add<SoundEffect>("Button_Sound", root);
		sound.mSoundEffect = Label("Label_Sound", "", sound.gameObject);
		var input = Label("Input_Name", "", root);
		input.gameObject.AddComponent<Input_Name>().mInputName = input;

		var single = Obj("Button_Single", root);
		single.AddComponent<BtnSingleMode>();
		single.AddComponent<ButtonLoadLevel>().nameOfScene = "Scene02";
		var multi = Obj("Button_Multi", root);
		multi.AddComponent<BtnMultiMode>();
		multi.AddComponent<ButtonLoadLevel>().nameOfScene = "Scene02";

		var about = Obj("Panel_About", root);
		about.AddComponent<KeyButtonInfo>();
		Add<ButtonFalse>("Button_CloseAbout", about).objFalse = about;
		// The panel is deactivated after its children are added. Button_CloseAbout is then found
		// only once Button_About reactivates the panel.
		about.SetActive(false);
		Add<ButtonObjSetTrue>("Button_About", root).objSetTrue = about;
		Add<ButtonVideo>("Button_Video", root).nameOfVideo = "video0";

		var phone = Label("Label_Phone", "键盘: 逗号跳跃 X漂移 Z高速 句号冲刺 K返回", root);
		var phonePC = phone.gameObject.AddComponent<LabelPhonePC>();
		phonePC.mLabel = phone;
		phonePC.mLabelString = "触屏: 按住下方按钮跳跃、漂移、高速、冲刺";
	}

	// Scene02: the race, 1000 long, against five ghosts and the ghost of the last run.
	static void Race()
	{
		var gm = Add<GameManager>("GameManager");
		gm.gameObject.AddComponent<KeyLoadLevel>().nameOfScene = "Scene01";
		gm.pfX = Camera("race music").AddComponent<PositionFollowX>();
		gm.pf = Add<PositionFollow>("Background");
		gm.generalscripts = Obj("GeneralScripts");
		Box("Track", 1000, 0, 2000, 1);
		// The trigger spans x 999.5 to 1000.5 and y -5 to 15. A body gets OnTriggerEnter once per
		// entry and again only after it has left.
		Box("CubeOfDestination", 1000, 5, 1, 20).GetComponent<Collider>().isTrigger = true;
		gm.runnerShadow1 = Ghost("RunnerShadow1");
		gm.runnerShadow1.AddComponent<Runner_Shadow>();
		gm.runnerShadow2 = Ghost("RunnerShadow2");
		gm.runnerShadow3 = Ghost("RunnerShadow3");
		gm.runnerShadow4 = Ghost("RunnerShadow4");
		gm.runnerShadow5 = Ghost("RunnerShadow5");
		gm.runnerShadowLS = Ghost("RunnerShadowLS");

		// The runner prefab is an asset, not a scene object.
		var prefab = Obj("Runner");
		// The object is taken out of Host.objects, so frames, physics, Find and Wake all skip it.
		// Instantiated copies do join the scene.
		Host.objects.Remove(prefab);
		prefab.tag = "Runner";
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<Collider>();
		prefab.AddComponent<NetworkView>();
		var r = prefab.AddComponent<Runner>();
		prefab.AddComponent<EndOfRunner>();
		r.acceleOfRunner = 5;
		r.acceleOfRunnerAir = 2;
		r.acceleOfDrifting = -20;
		r.maxVelocity = 10;
		r.maxVelocityAir = 8;
		r.nameOfTrack = "Track";
		r.nameOfHider = "Hider";
		r.nameOfBog = "Bog";
		r.jumpForce = 8;
		r.levelOfJump = 2;
		r.plusOfSecondJump = 3;
		r.valueOfSecondJump = 6;
		r.glideVelocityY = -0.5f;
		r.audioJump1 = Clip("jump1");
		r.audioJump2 = Clip("jump2");
		r.audioJump3 = Clip("jump3");
		r.audioShotSprint = Clip("shot sprint");
		r.audioSprint = Clip("sprint");
		r.audioDrift = Clip("drift");
		gm.playerPref = prefab;
		Add<CubeOfStart>("CubeOfStart");

		gm.btnJump = Add<ButtonJump>("Button_Jump");
		gm.btnDrift = Add<ButtonDrift>("Button_Drift");
		gm.btnHighSpeed = Add<ButtonHighSpeed>("Button_HighSpeed");
		gm.btnSprint = Add<ButtonSprint>("Button_Sprint");
		var hud = Obj("Anchor_TopRight");
		Label("Label_Time2", "", hud);
		Add<UISlider>("Progress Bar", hud);
		Obj("Sprite (N2O)1", hud);
		Obj("Sprite (N2O)2", hud);
		Label("Label_Velocity2", "", Obj("Panel_Velocity"));
		Obj("PlaneSprintEffect");
		Label("Label_Hint", "逗号跳跃(按住滑翔) X漂移 Z高速 句号冲刺").gameObject.AddComponent<NsFalse>();

		var end = Obj("Panel_EndTime");
		Label("Label_EndTime2", "", end);
		var back = Add<ButtonLoadLevel>("Button_Back", end);
		back.nameOfScene = "Scene01";
		back.objToFalse = end;
		var ranking = Obj("Panel_Ranking");
		Label("Label_Evaluation", "", ranking);
		Add<ButtonFalse>("Button_CloseRanking", ranking).objFalse = ranking;
		Add<TutorialMovie>("Button_Ranking", end).objPanelRanking = ranking;
		// Panel_Video0 opens at the start, 1..5 after a finish.
		for (int i = 0; i <= 5; i++)
		{
			// Panels 0 to 5 give six. Only panel 0 is deactivated here and handed to Video0Dialog
			// by reference.
			var panel = Obj("Panel_Video" + i);
			Add<ButtonVideo>("Button_Video" + i, panel).nameOfVideo = "video" + i;
			Add<ButtonFalse>("Button_CloseVideo" + i, panel).objFalse = panel;
			if (i == 0)
			{
				panel.SetActive(false);
				Add<Video0Dialog>("Video0Dialog").objPanelVideo0 = panel;
			}
		}

		// The LAN peers: this device's runner first, then the other device's.
		if (GameManager.gameMode == GameManager.GameMode.Multi)
		{
			Spawn(prefab, true);
			Spawn(prefab, false);
		}
	}

	static GameObject Ghost(string name)
	{
		// With height 1 on the Track's top at 0.5, y = 1 is the resting height, so the ghost
		// starts on the track.
		var ghost = Obj(name);
		ghost.transform.position = new Vector3(1, 1, 0);
		ghost.AddComponent<Rigidbody>();
		ghost.AddComponent<Collider>();
		ghost.AddComponent<StopOfRunnerShadow>().nameOfEndCube = "CubeOfDestination";
		return ghost;
	}

	static void Spawn(GameObject prefab, bool mine)
	{
		// Instantiate copies each component with MemberwiseClone. Setting isMine on the prefab
		// before each copy gives the first clone true and the second false, and setting the
		// position on the copy leaves the prefab unchanged.
		prefab.networkView.isMine = mine;
		((GameObject)GameObject.Instantiate(prefab)).transform.position = new Vector3(1, 4, 0);
	}
}
