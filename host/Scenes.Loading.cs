// The run's scene (RBRLoading): the level controller with its components, the runner, the HUD and
// the prefabs they load. The combat, power-up and endless parts add theirs through the partial
// methods below, each in a file of its own.
using System.Collections.Generic;
using Thinksquirrel.Utilities;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// These three bodies are given in the combat, power-up and endless parts and are called at the
	/// end of Loading, in that order.
	/// </summary>
	static partial void AddCombat(GameObject level, GameObject player, GameObject gameUI);
	static partial void AddPowerUps(GameObject level, GameObject player, GameObject gameUI);
	static partial void AddEndless(GameObject level, GameObject player, GameObject gameUI);

	static void Loading()
	{
		GameObject camera = MainCamera().gameObject;
		camera.AddComponent<CameraShake>();
		camera.AddComponent<ShakingCam>();

		// Its Start must come first: the others read the stage it sets up.
		GameObject level = Obj("Level Controller", null, "Level Controller");
		LevelController levelController = level.AddComponent<LevelController>();
		UIController ui = level.AddComponent<UIController>();
		ScoreCalculator score = level.AddComponent<ScoreCalculator>();
		PowerUpController powerUps = level.AddComponent<PowerUpController>();
		DistanceIndicator distance = level.AddComponent<DistanceIndicator>();
		GroundSpawner ground = level.AddComponent<GroundSpawner>();
		CloudSpawner clouds = level.AddComponent<CloudSpawner>();

		GameObject player = Obj("Player Object", null, "Player Object");
		player.AddComponent<PlayerController>().playerPosition = 50f;
		PlayerFire fire = player.AddComponent<PlayerFire>();
		fire.objGun = Obj("Gun", player);
		// Both muzzle prefabs get a PlayerEffectAnimation lasting 0.1 seconds through Life, so
		// each copy is gone a tenth of a second after it appears.
		fire.objMuzzleFlash = Life(Prefab(Obj("MuzzleFlash")), 0.1f);
		fire.objMuzzleLight = Life(Prefab(Obj("MuzzleLight")), 0.1f);
		for (int weapon = 1; weapon <= 4; weapon++)
		{
			for (int weaponLevel = 1; weaponLevel <= 4; weaponLevel++)
			{
				// Four weapons times four levels makes 16 prefabs, with keys such as
				// "projectile/bullet3_2". AddCombat loads them back by these same keys to size
				// their colliders and to shorten weapon 3's duration, so the registrations must
				// come first.
				Bullet bullet = Prefab(Obj("Bullet" + weapon + "_" + weaponLevel)).AddComponent<Bullet>();
				bullet.speed = 300f;
				bullet.soundEffect = "";
				Resources.Register("projectile/bullet" + weapon + "_" + weaponLevel, bullet.gameObject);
			}
		}

		// The HUD, hidden while the television shows; a tap on the television lets it show.
		GameObject uiRoot = Obj("UI Root", null, "UI Root");
		GameObject gameUI = Obj("GameUI", uiRoot);
		// ui.allUI references the same array as levelController.GameUI, so a change to an element
		// through either one is seen by both.
		levelController.GameUI = new[] { gameUI };
		ui.allUI = levelController.GameUI;
		levelController.Television = Sprite("Television", uiRoot, "television");
		Wire(levelController.Television, level, "HideTelevision");
		levelController.dreamLayer = Sprite("DreamLayer", uiRoot, "dream_layer");
		levelController.dreamBlack = Sprite("DreamBlack", uiRoot, "dream_black");
		// The fade runs the dream black layer from alpha 0 to alpha 1.
		AnimateAlpha fade = levelController.dreamBlack.AddComponent<AnimateAlpha>();
		fade.alphaFrom = 0;
		fade.alphaTo = 1;

		ui.ammo = Label("LabelAmmo", gameUI);
		Label("labelCurrency", gameUI);
		GameObject collectibles = Sprite("CollectiblesIndicator_Sprite", gameUI, "icon_collectibles");
		Disabled<TweenScale>(collectibles);
		Label("CollectiblesIndicator_Label", collectibles);
		Sprite("screenBlink", gameUI, "screen_blink");
		ui.statusPortrait = Sprite("StatusPortrait", gameUI, "portrait_healthy");
		ui.labelStage = Label("LabelStage", gameUI);
		GameObject indicator = Obj("StageIndicator");
		indicator.AddComponent<StageIndicator>().stageLabel = Label("Label", indicator);
		ui.stageIndicator = Prefab(indicator);
		// There are five health icons, with healthNum running from 1 to 5.
		for (int i = 1; i <= 5; i++) Sprite("HealthUI" + i, gameUI, "icon_pacifier").AddComponent<HealthUI>().healthNum = i;

		distance.levelController = level;
		distance.objPlayer = player;
		distance.indicatorBar = Sprite("IndicatorBar", gameUI, "distance_bar");
		distance.indicatorPoint = Sprite("IndicatorPoint", gameUI, "distance_point");
		distance.indicatorLabel = Label("IndicatorLabel", gameUI);
		distance.bossHead = Sprite("BossHead", gameUI);
		distance.bossHealthBG = Sprite("BossHealthBG", gameUI, "boss_health_bg");
		distance.bossHealthFill = Sprite("BossHealthFill", gameUI, "boss_health_fill");
		distance.bossHealthBar = Sprite("BossHealthBar", gameUI, "boss_health_bar");

		ui.pauseButton = Sprite("ButtonGamePlayPause", gameUI, "button_pause");
		ui.pauseButton.AddComponent<ButtonGamePlayPause>();
		// The pause button is wired to itself, so its PauseButtonClicked receives the tap.
		Wire(ui.pauseButton, ui.pauseButton, "PauseButtonClicked");
		Sprite("ButtonGamePlayFire", gameUI, "button_fire").AddComponent<ButtonGamePlayFire>();
		Sprite("ButtonGamePlayReload", gameUI, "button_reload").AddComponent<ButtonGamePlayReload>();
		ui.pauseScreen = Sprite("PauseScreen", uiRoot, "pause_screen");
		Sprite("ButtonGamePlayResume", ui.pauseScreen, "button_resume").AddComponent<ButtonGamePlayResume>();
		Sprite("ButtonGamePlayRetry", ui.pauseScreen, "button_retry").AddComponent<ButtonGamePlayRetry>();
		Sprite("ButtonGamePlayReturn", ui.pauseScreen, "button_return").AddComponent<ButtonGamePlayReturn>();

		// Save Me, with the score's multipliers for the end of the stage.
		score.bonusMultiplierHealth = 10;
		score.bonusMultiplierPowerup = 10;
		score.bonusMultiplierCombo = 5;
		score.bonusMultiplierDistance = 2;
		Disabled<TweenScale>(Label("ComboIndicator_Label", Sprite("ComboIndicator_Sprite", gameUI, "combo")));
		score.saveMeUI = Sprite("SaveMeUI", uiRoot, "save_me");
		// Label's result carries a tk2dTextMesh, and the cost text keeps that component rather
		// than the object.
		score.diamondCostText = Label("DiamondCost", score.saveMeUI).GetComponent<tk2dTextMesh>();
		foreach (string button in new[] { "Video", "Diamond", "Exit" })
		{
			// Each pass builds one button. For "Video", for example, it builds ButtonVideo with
			// art button_video, and its tap calls OnButtonVideo on the level controller.
			Wire(Sprite("Button" + button, score.saveMeUI, "button_" + button.ToLower()), level, "OnButton" + button);
		}
		score.notificationText = Label("NotificationText", score.saveMeUI);
		score.addDiamondUI = Obj("AddDiamondUI", score.saveMeUI);

		// What PowerUpController's and PlayerFire's Start set up on every stage.
		Obj("MaySpecial", uiRoot);
		powerUps.powerUpSlots = new GameObject[3];
		powerUps.powerUpButtons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			powerUps.powerUpSlots[i] = Obj("PowerUpSlot" + (i + 1), gameUI);
			// AddPowerUps puts a ButtonGamePlayPowerUp on each of these buttons, so they must
			// exist before it runs.
			powerUps.powerUpButtons[i] = Obj("PowerUpButton" + (i + 1), powerUps.powerUpSlots[i]);
		}
		// One sprite is shared by both components. AddCombat wires it to the player's
		// OnPerformMelee, which is why it has to be set before AddCombat is called.
		powerUps.melee = fire.spriteMelee = Sprite("Melee", gameUI, "button_melee");
		fire.labelCooldown = Label("LabelCooldown", powerUps.melee);

		ground.groundDistance = 240f;
		GameObject tile = Prefab(Sprite("GroundScroll"));
		tile.AddComponent<GroundScroll>();
		ground.objGrounds = new GameObject[12];
		// All twelve ground slots point to the same tile prefab.
		for (int i = 0; i < 12; i++) ground.objGrounds[i] = tile;
		clouds.cloudCooldown = 20f;
		clouds.objCloud = Prefab(Sprite("CloudController", null, "cloud"));
		clouds.objCloud.AddComponent<CloudController>();

		// Order matters here: AddCombat adds the EnemySpawner and its BackpackZombie, and
		// AddPowerUps then reads them to give the carrier its drop.
		AddCombat(level, player, gameUI);
		AddPowerUps(level, player, gameUI);
		AddEndless(level, player, gameUI);
	}

	// The state machine's own example, in a scene of its own: a left click over the object picks
	// another of its colours, a right click sets the idle state's colour.
	static void GlobalsDemoScene()
	{
		GameObject go = Obj("GlobalsDemo");
		go.AddComponent<MeshRenderer>();
		go.AddComponent<BoxCollider>();
		// The demo's colour list holds red, green and blue.
		go.AddComponent<GlobalsDemo>().localColor = new List<Color> { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
	}
}
