// The host's scene table: for each scene the game loads, the objects its scripts look up or are
// wired to, with blank placeholders for art; and the persistent "Game Data" object.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	public static readonly string[] BuildOrder =
	{
		"RBRSplashScreen", "RBRMainMenu", "RBROptions", "RBRCredits",
	};

	static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
	{
		{ "RBRSplashScreen", SplashScreen },
		{ "RBROptions", Options },
		{ "RBRCredits", Credits },
	};

	public static void Build(string name)
	{
		if (GameObject.FindGameObjectWithTag("Game Data") == null) GameDataObject();
		Action build;
		if (table.TryGetValue(name, out build)) build();
		else Debug.LogError("Scene '" + name + "' is not in the host's scene table");
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	static GameObject Sprite(string name, GameObject parent = null, string sprite = "")
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<tk2dSprite>().SetSprite(sprite);
		return go;
	}

	static GameObject Label(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<tk2dTextMesh>();
		return go;
	}

	static Camera MainCamera()
	{
		return Obj("Main Camera", null, "MainCamera").AddComponent<Camera>();
	}

	// Made once, as the first scene would, and kept across scenes.
	static void GameDataObject()
	{
		GameObject go = Obj("Game Data", null, "Game Data");
		go.AddComponent<GameData>();
		go.AddComponent<PlayerInventory>();
		UnityEngine.Object.DontDestroyOnLoad(go);
	}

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
	}

	static void Options()
	{
		MainCamera();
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
		GameObject sensitivity = Label("SensitivityLabel");
		Obj("ButtonOptionsSensitivityUp").AddComponent<ButtonOptionsSensitivityUp>().label = sensitivity;
		Obj("ButtonOptionsSensitivityDown").AddComponent<ButtonOptionsSensitivityDown>().label = sensitivity;

		ControlTypeController controlTypes = Obj("ControlTypeController").AddComponent<ControlTypeController>();
		controlTypes.controlTypes = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			UICheckbox box = Obj("ControlType" + (i + 1), controlTypes.gameObject).AddComponent<UICheckbox>();
			box.eventReceiver = controlTypes.gameObject;
			box.functionName = "OnControl" + (i + 1);
			box.radioButtonRoot = controlTypes.transform;
			controlTypes.controlTypes[i] = box.gameObject;
		}
		UICheckbox reverse = Obj("ControlReverse").AddComponent<UICheckbox>();
		reverse.eventReceiver = controlTypes.gameObject;
		reverse.functionName = "OnReverse";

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
}
