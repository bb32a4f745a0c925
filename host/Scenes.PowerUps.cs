// The run's power-ups, obstacles, traps and helper cats (RBRLoading): the slot buttons and what
// PowerUpController shows, the power-up carrier's drop, the warning and cat spawners on the level
// controller, the bomb and freeze buttons, and the pick-ups, effects, obstacles, traps and cats
// they load.
using UnityEngine;

public static partial class Scenes
{
	static partial void AddPowerUps(GameObject level, GameObject player, GameObject gameUI)
	{
		// The slots: a tap on a shown button uses its power-up.
		PowerUpController powerUps = level.GetComponent<PowerUpController>();
		powerUps.powerUpSprites = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			powerUps.powerUpButtons[i].AddComponent<ButtonGamePlayPowerUp>().inventoryNum = i + 1;
			powerUps.powerUpSprites[i] = Sprite("PowerUpSprite" + (i + 1), powerUps.powerUpButtons[i]);
		}
		powerUps.effectItemGain = Effect("effectItemGain", 0.5f);
		powerUps.textDoubleDamage = Sprite("TextDoubleDamage", gameUI, "text_double_damage");
		powerUps.textDoubleDamage.AddComponent<AnimateScale>();
		powerUps.textDoubleDamage.SetActive(false);
		// The doll or bomb thrown while the game runs at a tenth of its speed, which the throw's end
		// gives back.
		GameObject may = GameObject.Find("MaySpecial");
		TweenScale throwing = Disabled<TweenScale>(may);
		throwing.duration = 0.1f;
		throwing.eventReceiver = level;
		throwing.callWhenFinished = "ResumeTime";
		Obj("MaySpecialAnimator", may).AddComponent<tk2dSpriteAnimator>();
		powerUps.throwedItem = Sprite("ThrowedItem", may).GetComponent<tk2dSprite>();

		// The carrier leaves a drop, which brings a pick-up of a type the player has bought.
		FieldPowerUpDrop drop = Prefab(Obj("FieldPowerUpDrop")).AddComponent<FieldPowerUpDrop>();
		level.GetComponent<EnemySpawner>().BackpackZombie.GetComponent<Enemy>().objDeath = drop.gameObject;
		for (int lvl = 1; lvl <= 4; lvl++)
		{
			foreach (int type in new[] { 1, 2, 3, 6 }) FloatingPowerUp(type, lvl);
			Resources.Register("powerups/speed_" + lvl, Effect("speed_" + lvl, 1 + 0.5f * lvl));
			GameObject doll = Sprite("distraction_" + lvl, null, "distraction_" + lvl);
			doll.tag = "Distraction";
			Box(doll, 30, 30);
			doll.AddComponent<FieldItemController>();
			Resources.Register("powerups/distraction_" + lvl, Prefab(doll));
			FieldObstacleBomb bomb = Obstacle<FieldObstacleBomb>("bomb_" + lvl, "Explosion", 40, 40).GetComponent<FieldObstacleBomb>();
			bomb.damageValue = 50 * lvl;
			bomb.ignorePlayer = bomb.persistent = true;
			Resources.Register("powerups/bomb_" + lvl, bomb.gameObject);
		}
		FloatingPowerUp(4, 1);
		FloatingPowerUp(5, 1);
		Resources.Register("powerups/healing", Effect("healing", 1));
		for (int lvl = 1; lvl <= 3; lvl++)
		{
			Bullet flame = Prefab(Sprite("flame_" + lvl, null, "flame")).AddComponent<Bullet>();
			Box(flame.gameObject, 6, 6);
			flame.speed = 150;
			flame.duration = 0.5f;
			flame.damage = 5 * lvl;
			flame.soundEffect = "";
			Resources.Register("projectile/flame_" + lvl, flame.gameObject);
		}

		// Obstacles: a warning in a lane, then the trap's switch comes down it; the runner springs it.
		WarningObst warning = Prefab(Sprite("WarningObst", null, "warning")).AddComponent<WarningObst>();
		warning.warningTime = 1;
		level.AddComponent<WarningSpawner>().obstWarning = warning.gameObject;
		GameObject trapSwitch = Obj("obst_1", null, "Obstacle");
		Box(trapSwitch, 20, 10);
		FieldTrapSwitch trigger = trapSwitch.AddComponent<FieldTrapSwitch>();
		trigger.triggerNum = 1;
		trigger.sprite = Sprite("Sprite", trapSwitch, "trap_trigger_1");
		Resources.Register("obstacles/obst_1", Prefab(trapSwitch));
		// The traps sweep down through the zombies behind the runner.
		foreach (string side in new[] { "left", "right" })
		{
			Trap("trap_flamethrower_" + side, 100, 50);
			Trap("trap_flamethrower_" + side + "_long", 150, 50);
		}
		Trap("trap_log", 250, 30).speedPenaltyRank = 2;
		foreach (string name in new[] { "trap_rockslide_spawner", "trap_missile_spawner" })
		{
			FieldFallingObject rock = Obstacle<FieldFallingObject>(name, "Obstacle", 15, 15).GetComponent<FieldFallingObject>();
			rock.fallSpeed = 3;
			rock.damageValue = 30;
			rock.speedPenaltyRank = 2;
			Resources.Register("traps/" + name, rock.gameObject);
		}

		// The bomb and freeze buttons.
		Sprite("ButtonGamePlayBomb", gameUI, "button_bomb").AddComponent<ButtonGamePlayBomb>();
		GameObject freeze = Sprite("ButtonGamePlayFreeze", gameUI, "button_freeze");
		freeze.AddComponent<ButtonGamePlayFreeze>();
		freeze.AddComponent<FreezeWave>().freezeWave = Prefab(Sprite("freezeWave", null, "freeze_wave"));
		freeze.GetComponent<FreezeWave>().freezeWave.AddComponent<FieldItemController>();

		// The helper cats, one a level of the cat upgrade, and the places beside the runner they take.
		CatSpawner cats = level.AddComponent<CatSpawner>();
		cats.CanSpawnCat = true;
		cats.CatObject = new GameObject[4];
		for (int lvl = 1; lvl <= 4; lvl++) cats.CatObject[lvl - 1] = CatPrefab(lvl);
		PlayerController runner = player.GetComponent<PlayerController>();
		runner.CatAvailablePos = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			runner.CatAvailablePos[i] = Obj("CatAvailablePos" + (i + 1), player).transform;
			runner.CatAvailablePos[i].localPosition = new Vector3(i == 2 ? 0 : 15 - 30 * i, 0, i == 2 ? -15 : 0);
		}
	}

	// A short effect that follows the runner.
	static GameObject Effect(string name, float duration) { return Life(Prefab(Sprite(name, null, name)), duration); }

	// A prefab whose copies are gone that long after they appear, as its animation would end (the
	// effect's script also keeps each copy at the runner, a place that nothing reads).
	static GameObject Life(GameObject prefab, float duration)
	{
		PlayerEffectAnimation effect = prefab.AddComponent<PlayerEffectAnimation>();
		effect.duration = duration;
		effect.sound = "";
		return prefab;
	}

	static void FloatingPowerUp(int type, int lvl)
	{
		string name = "floating_" + type + "_" + lvl;
		GameObject go = Prefab(Sprite(name, null, name));
		Box(go, 10, 10);
		go.AddComponent<FieldPowerUp>().powerUpType = type;
		Resources.Register("floating/" + name, go);
	}

	static GameObject Obstacle<T>(string name, string tag, float width, float length) where T : FieldItemController
	{
		GameObject go = Prefab(Sprite(name, null, name));
		go.tag = tag;
		Box(go, width, length);
		go.AddComponent<T>();
		return go;
	}

	static FieldObstacle Trap(string name, float width, float damage)
	{
		FieldObstacle trap = Obstacle<FieldObstacle>(name, "Obstacle", width, 20).GetComponent<FieldObstacle>();
		trap.damageValue = damage;
		trap.speedPenaltyRank = 1;
		trap.durationValue = 1;
		trap.persistent = true;
		Resources.Register("traps/" + name, trap.gameObject);
		return trap;
	}

	static GameObject CatPrefab(int lvl)
	{
		GameObject go = Obj("Cat" + lvl);
		Box(go, 10, 10);
		go.AddComponent<Cat>().speed = 20;
		CatFire fire = go.AddComponent<CatFire>();
		fire.weaponID = lvl;
		fire.weaponNum = lvl - 1;
		fire.weaponLvl = 1;
		fire.meleeFirePause = 0.5f;
		fire.objGun = Obj("Gun", go);
		GameObject flash = Effect("CatMuzzleFlash", 0.1f);
		Prefab(Obj("Sprite", flash)).AddComponent<tk2dAnimatedSprite>();
		fire.objMuzzleFlash = flash;
		fire.objMuzzleLight = Effect("CatMuzzleLight", 0.1f);
		go.AddComponent<CatAnimation>().CatAnimSprite = Sprite("Sprite", go, "cat_" + lvl).AddComponent<tk2dSpriteAnimator>();
		GameObject melee = Obj("CatMeleeTrigger", go);
		Box(melee, 30, 30);
		melee.AddComponent<CatMeleeTrigger>();
		Bullet bullet = Prefab(Obj("bullet_cat" + (lvl - 1))).AddComponent<Bullet>();
		Box(bullet.gameObject, 2, 6);
		bullet.speed = 300;
		bullet.soundEffect = "";
		Resources.Register("projectile/bullet_cat" + (lvl - 1), bullet.gameObject);
		return Prefab(go);
	}
}
