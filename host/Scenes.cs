// The host's scene table: for each scene the game loads, the objects its scripts look up or are
// wired to, with blank placeholders for art; and the persistent "Game Data" object.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Each name here has an entry in table below; table also holds "GlobalsDemo", which this list
	/// leaves out.
	/// </summary>
	public static readonly string[] BuildOrder =
	{
		"RBRSplashScreen", "RBRMainMenu", "RBROptions", "RBRCutscene", "RBRChapterSelect", "RBRLoadout",
		"RBRLoading", "RBRHighway", "RBRScore", "RBRShop", "RBRPremiumShop", "RBRDiary", "RBREndlessSelect",
		"RBRCredits", "RBRDailyBonus",
	};

	/// <summary>
	/// Maps a scene name to the method that builds that scene's objects. Lookup uses the default
	/// string comparer, so names must match exactly, case included. A key repeated in this
	/// initializer would throw when the class is first used.
	/// </summary>
	static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
	{
		{ "RBRSplashScreen", SplashScreen },
		{ "RBROptions", Options },
		{ "RBRCredits", Credits },
		{ "RBRMainMenu", MainMenu },
		{ "RBRChapterSelect", ChapterSelect },
		{ "RBRCutscene", Cutscene },
		{ "RBRPremiumShop", PremiumShop },
		{ "RBRDiary", Diary },
		{ "RBRDailyBonus", DailyBonus },
		{ "RBRLoadout", Loadout },
		{ "RBRShop", Shop },
		{ "RBRLoading", Loading },
		{ "RBRHighway", Highway },
		{ "RBREndlessSelect", EndlessSelect },
		{ "RBRScore", Score },
		{ "GlobalsDemo", GlobalsDemoScene },
	};

	/// <summary>
	/// Builds the named scene's objects in three steps: the shared "Game Data" object if it is
	/// missing, then the scene's own objects, then the analytics object. An unknown name only logs
	/// an error, so neither the scene objects nor the analytics object are made.
	/// </summary>
	public static void Build(string name)
	{
		// GameDataObject marks the object DontDestroyOnLoad, so after the first Build this finds
		// it and skips, keeping a single "Game Data" object across scenes. It runs before the
		// builder so scene scripts that look up the tag can find it.
		if (GameObject.FindGameObjectWithTag("Game Data") == null) GameDataObject();
		Action build;
		if (table.TryGetValue(name, out build))
		{
			build();
			// Added after the builder, so it exists only for scenes found in table.
			Obj("AnalyticsManagerRedHead").AddComponent<AnalyticsManagerRedHead>();
		}
		else Debug.LogError("Scene '" + name + "' is not in the host's scene table");
	}

	/// <summary>
	/// The parent is set through transform.parent. A tag must already be defined in the project's
	/// tag list, or Unity raises an error when it is assigned.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>
	/// The MeshRenderer goes on before the tk2dSprite, and the sprite name is applied at once
	/// through SetSprite.
	/// </summary>
	static GameObject Sprite(string name, GameObject parent = null, string sprite = "")
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<tk2dSprite>().SetSprite(sprite);
		return go;
	}

	/// <summary>
	/// The text is left unset; callers that need it fill in the tk2dTextMesh themselves.
	/// </summary>
	static GameObject Label(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<tk2dTextMesh>();
		return go;
	}

	/// <summary>
	/// The component still gets its Awake, but its Update does not run until some script enables
	/// it.
	/// </summary>
	static T Disabled<T>(GameObject go) where T : Behaviour
	{
		T component = go.AddComponent<T>();
		component.enabled = false;
		return component;
	}

	/// <summary>
	/// The handler is named by a string, so renaming a method such as OnButtonNightmareMode is not
	/// caught at compile time.
	/// </summary>
	static void Wire(GameObject button, GameObject target, string functionName)
	{
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = functionName;
	}

	// A button wired to load a scene, named after the scene it opens.
	static GameObject LoadLevelButton(string scene, GameObject parent = null)
	{
		// The name includes the scene, so buttons stay distinct: LoadLevelButton("RBRShop") makes
		// "LoadLevelOnClickRBRShop".
		GameObject go = Sprite("LoadLevelOnClick" + scene, parent, "button");
		go.AddComponent<LoadLevelOnClick>().levelName = scene;
		return go;
	}

	static Camera MainCamera()
	{
		// The "MainCamera" tag is what lets Camera.main find this camera.
		return Obj("Main Camera", null, "MainCamera").AddComponent<Camera>();
	}

	// Made once, as the first scene would, and kept across scenes.
	static void GameDataObject()
	{
		// Build looks for this object by its tag, not its name. All the data components sit on
		// this one object, so a script that finds it can reach any of them with GetComponent.
		GameObject go = Obj("Game Data", null, "Game Data");
		go.AddComponent<GameData>();
		go.AddComponent<PlayerInventory>();
		go.AddComponent<SocialPlatformController>();
		go.AddComponent<NameData>();
		go.AddComponent<UnibillController>();
		go.AddComponent<DiaryData>();
		go.AddComponent<WeaponData>();
		go.AddComponent<CatWeaponData>();
		go.AddComponent<UnlockData>();
		go.AddComponent<ShopUnlockNowController>();
		UnityEngine.Object.DontDestroyOnLoad(go);
	}

	/// <summary>
	/// ScaleUI is handed the camera made on the first line of this method.
	/// </summary>
	static void SplashScreen()
	{
		Camera camera = MainCamera();
		Obj("ResolutionCheck").AddComponent<ResolutionCheck>();
		Obj("SplashScreenController").AddComponent<SplashScreenController>();
		ScaleUI background = Sprite("ScaleUI", null, "splash_background").AddComponent<ScaleUI>();
		background.targetCamera = camera;
		background.stretchDirection = ScaleUI.Stretch.Both;
		Sprite("UILoadingSpinningCircleController", null, "loading_circle").AddComponent<UILoadingSpinningCircleController>();
		Obj("EditorQualitySettings").AddComponent<EditorQualitySettings>();
		Obj("SceneCleaner").AddComponent<SceneCleaner>();
		LoadLevelButton("RBRMainMenu");
		LoadLevelButton("RBRDailyBonus");
	}

	static void Options()
	{
		MainCamera();
		LoadLevelButton("RBRCredits");
		// Both the music and sound buttons point their sprite field back at their own object.
		ButtonOptionsMusic music = Sprite("ButtonOptionsMusic").AddComponent<ButtonOptionsMusic>();
		music.sprite = music.gameObject;
		ButtonOptionsSound sound = Sprite("ButtonOptionsSound").AddComponent<ButtonOptionsSound>();
		sound.sprite = sound.gameObject;
		ButtonOptionsControl control = Sprite("ButtonOptionsControl").AddComponent<ButtonOptionsControl>();
		control.buttonSprite = control.gameObject;
		control.label = Label("ButtonOptionsControlLabel");
		ButtonOptionsCamera cameraType = Sprite("ButtonOptionsCamera").AddComponent<ButtonOptionsCamera>();
		cameraType.buttonSprite = cameraType.gameObject;
		cameraType.label = Label("ButtonOptionsCameraLabel");
		// Both sensitivity buttons share this one label, so either of them updates the same text.
		GameObject sensitivity = Label("SensitivityLabel");
		Obj("ButtonOptionsSensitivityUp").AddComponent<ButtonOptionsSensitivityUp>().label = sensitivity;
		Obj("ButtonOptionsSensitivityDown").AddComponent<ButtonOptionsSensitivityDown>().label = sensitivity;

		ControlTypeController controlTypes = Obj("ControlTypeController").AddComponent<ControlTypeController>();
		// Three checkboxes, ControlType1 to ControlType3, are stored at indexes 0 to 2. Each sends
		// OnControl1 to OnControl3 to the controller. They are children of the controller and
		// share it as radioButtonRoot, so they form one radio group.
		controlTypes.controlTypes = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			UICheckbox box = Obj("ControlType" + (i + 1), controlTypes.gameObject).AddComponent<UICheckbox>();
			box.eventReceiver = controlTypes.gameObject;
			box.functionName = "OnControl" + (i + 1);
			box.radioButtonRoot = controlTypes.transform;
			controlTypes.controlTypes[i] = box.gameObject;
		}
		// This checkbox has no radioButtonRoot and is not a child of the controller, so it toggles
		// on its own.
		UICheckbox reverse = Obj("ControlReverse").AddComponent<UICheckbox>();
		reverse.eventReceiver = controlTypes.gameObject;
		reverse.functionName = "OnReverse";

		// Two passes: i = 0 gets the label text "optionsTilt" and i = 1 gets "optionsTap". Each
		// ChangeControl and its ChangeControlTutorial share the same ControlType, and each gets
		// its own "Checked" child sprite.
		for (int i = 0; i < 2; i++)
		{
			ChangeControl option = Obj("ChangeControl" + i).AddComponent<ChangeControl>();
			option.ControlType = i;
			Label("ChangeControlLabel" + i, option.gameObject).GetComponent<tk2dTextMesh>().text = i == 0 ? "optionsTilt" : "optionsTap";
			Sprite("Checked", option.gameObject, "checklist");
			ChangeControlTutorial tutorial = Obj("ChangeControlTutorial" + i).AddComponent<ChangeControlTutorial>();
			tutorial.ControlType = i;
			Sprite("Checked", tutorial.gameObject, "checklist");
		}
	}

	static void Credits()
	{
		MainCamera();
		Obj("CreditsUIController").AddComponent<CreditsUIController>();
	}

	static void MainMenu()
	{
		MainCamera();
		ButtonEndlessSelectRHR endless = Obj("ButtonEndlessSelectRHR").AddComponent<ButtonEndlessSelectRHR>();
		Sprite("ButtonEndlessSelectRHRSprite", endless.gameObject);
		// Five plain scene buttons; the shop button is built separately because it carries a child
		// sprite.
		foreach (string scene in new[] { "RBRChapterSelect", "RBREndlessSelect", "RBRPremiumShop", "RBRDiary", "RBROptions" }) LoadLevelButton(scene);
		GameObject shop = LoadLevelButton("RBRShop");
		shop.AddComponent<ShopSprite>().spriteNew = Sprite("SpriteNew", shop, "icon_new");
	}

	static void ChapterSelect()
	{
		MainCamera();
		ChapterSelectController root = Obj("ChapterSelectController").AddComponent<ChapterSelectController>();
		root.chapterButtonsChapter = Obj("ChapterButtonsChapter", root.gameObject);
		// The tween is added disabled, so it stays still until a script enables it.
		Disabled<TweenPosition>(root.chapterButtonsChapter);
		// Index i holds StarsAmt(i+1) and DiamondsAmt(i+1), both parented under
		// chapterButtonsChapter.
		root.starsAmts = new GameObject[4];
		root.diamondsAmts = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			root.starsAmts[i] = Label("StarsAmt" + (i + 1), root.chapterButtonsChapter);
			root.diamondsAmts[i] = Label("DiamondsAmt" + (i + 1), root.chapterButtonsChapter);
		}
		root.chapterButtonsBase = Obj("ChapterButtonsBase", root.gameObject);
		Disabled<TweenPosition>(root.chapterButtonsBase);
		root.StarsNormal = Obj("StarsNormal", root.chapterButtonsBase);
		root.starsAmtLevel = Label("StarsAmtLevel", root.StarsNormal);
		root.DiamondNightmare = Obj("DiamondNightmare", root.chapterButtonsBase);
		root.diamondAmtLevel = Label("DiamondAmtLevel", root.DiamondNightmare);
		root.levelSelectTitle = Sprite("LevelSelectTitle", root.chapterButtonsBase, "title_level_select");
		root.nightmareModeTitle = Sprite("NightmareModeTitle", root.chapterButtonsBase, "title_nightmare_mode");
		root.buttonNightmareMode = Sprite("ButtonNightmareMode", root.chapterButtonsBase, "button_nightmare_mode");
		Wire(root.buttonNightmareMode, root.gameObject, "OnButtonNightmareMode");
		root.buttonNormalMode = Sprite("ButtonNormalMode", root.chapterButtonsBase, "button_normal_mode");
		Wire(root.buttonNormalMode, root.gameObject, "OnButtonNormalMode");
		root.blocker = Obj("Blocker", root.gameObject);
		// The back button gets both the root and the base panel it works with.
		ButtonLevelSelectBack back = Sprite("ButtonLevelSelectBack", null, "button_back").AddComponent<ButtonLevelSelectBack>();
		back.root = root.gameObject;
		back.buttonBase = root.chapterButtonsBase;
		// 3 levels by 5 stages make 15 buttons, numbered (level-1)*5+stage. For example, level 2
		// stage 3 becomes ButtonStageSelect8 with the label "2-3".
		for (int level = 1; level <= 3; level++)
		{
			for (int stage = 1; stage <= 5; stage++)
			{
				GameObject go = Sprite("ButtonStageSelect" + ((level - 1) * 5 + stage), root.chapterButtonsBase, "button_base_frame");
				ButtonStageSelect button = go.AddComponent<ButtonStageSelect>();
				button.root = root.gameObject;
				button.level = level;
				button.stage = stage;
				// Reuses the tk2dSprite that Sprite already added, rather than adding a second
				// one.
				button.spriteButton = go.GetComponent<tk2dSprite>();
				button.label = Label("Label", go);
				button.label.GetComponent<tk2dTextMesh>().text = level + "-" + stage;
				button.padlock = Sprite("Padlock", go, "icon_lock");
				button.stars = new GameObject[3];
				// Stars are stored at indexes 0 to 2 and named Star1 to Star3.
				for (int i = 0; i < 3; i++) button.stars[i] = Sprite("Star" + (i + 1), go, "star");
				Sprite("diamond", go, "icon_diamond");
			}
		}
	}

	/// <summary>
	/// Returns the object it was given, so the call can be nested inside an assignment.
	/// </summary>
	static GameObject Prefab(GameObject go)
	{
		Engine.Prefab(go);
		return go;
	}

	static void Cutscene()
	{
		CutsceneController cutscene = Obj("CutsceneController").AddComponent<CutsceneController>();
		// The controller keeps the camera's GameObject, not the Camera component.
		cutscene.cutsceneCamera = MainCamera().gameObject;
		cutscene.cutscenePanel = Prefab(Sprite("CutscenePanel"));
		// PanelAnimator reads and writes a tk2dBaseSprite color, so each panel is made with Sprite
		// rather than Obj.
		cutscene.cutscenePanel.AddComponent<PanelAnimator>();
		// The array length follows this list. Panel i is named CutscenePanelPingPong(i+1) and uses
		// sprite pingPong[i]; for example, i = 0 gives CutscenePanelPingPong1 with "cutscene2_4".
		string[] pingPong = { "cutscene2_4", "cutscene3_2", "cutscene3_3", "cutscene3_4", "cutscene6_2", "cutscene7_4", "cutscene7_8" };
		cutscene.cutscenePanelPingPong = new GameObject[pingPong.Length];
		for (int i = 0; i < pingPong.Length; i++)
		{
			cutscene.cutscenePanelPingPong[i] = Prefab(Sprite("CutscenePanelPingPong" + (i + 1), null, pingPong[i]));
			cutscene.cutscenePanelPingPong[i].AddComponent<PanelAnimator>();
		}
		cutscene.dreamTexts = new[] { Sprite("DreamText1", null, "dream_text_1"), Sprite("DreamText2", null, "dream_text_2") };
		cutscene.dreamBlack = Sprite("DreamBlack", null, "dream_black");
		// AnimateAlpha also needs a tk2dBaseSprite on the same object, which Sprite provides here
		// and for the fade object below.
		cutscene.dreamBlack.AddComponent<AnimateAlpha>();
		cutscene.touchToSkip = Sprite("TouchToSkip", null, "touch_to_skip");
		Sprite("FlipTexture", null, "tv_screen").AddComponent<FlipTexture>();
		GameObject fade = Sprite("FadeTransition", null, "fade_black");
		fade.AddComponent<AnimateAlpha>();
		fade.AddComponent<FadeTransition>();
	}
}
