// The run's combat (RBRLoading): the runner's collider and melee button, the score's combo
// tables, the zombie spawner on the level controller, and the bullets, melee, zombies and bosses
// they load. The camera looks down the y axis, so each trigger box spans the whole depth.
using UnityEngine;

public static partial class Scenes
{
	static partial void AddCombat(GameObject level, GameObject player, GameObject gameUI)
	{
		Box(player, 10, 10);
		PlayerFire fire = player.GetComponent<PlayerFire>();
		fire.meleeFirePause = 0.5f;
		Wire(fire.spriteMelee, player, "OnPerformMelee");
		for (int i = 1; i <= 3; i++)
		{
			GameObject slash = Prefab(Obj("melee" + i, null, "Melee"));
			Box(slash, 40 + 20 * i, 40);
			MeleeSlash melee = slash.AddComponent<MeleeSlash>();
			melee.duration = 0.3f;
			melee.soundEffect = "";
			Resources.Register("projectile/melee" + i, slash);
		}
		for (int weapon = 1; weapon <= 4; weapon++)
		{
			for (int weaponLevel = 1; weaponLevel <= 4; weaponLevel++)
			{
				GameObject bullet = (GameObject)Resources.Load("projectile/bullet" + weapon + "_" + weaponLevel);
				Box(bullet, 2, 6);
				// The shotgun's pellets carry a short way.
				if (weapon == 3) bullet.GetComponent<Bullet>().duration = 0.4f;
			}
		}
		Resources.Register("projectile/effectBulletHit", Life(Prefab(Obj("effectBulletHit")), 0.3f));
		Resources.Register("projectile/effectMeleeHit", Life(Prefab(Obj("effectMeleeHit")), 0.3f));

		ScoreCalculator score = level.GetComponent<ScoreCalculator>();
		score.killComboAmt = new[] { 0, 5, 10, 20, 30, 50, 101 };
		score.killComboMultiplier = new[] { 1f, 1.25f, 1.5f, 2f, 2.5f, 3f };
		score.floatingScore = Life(Prefab(Label("FloatingScore")), 1f);
		score.floatingMultiplier = new GameObject[5];
		for (int i = 0; i < 5; i++) score.floatingMultiplier[i] = Prefab(Sprite("FloatingMultiplier" + (i + 1), null, "multiplier_" + (i + 1)));

		// The zombies: walkers from the spawner's pool, the other kinds by their type number (3xx
		// charge, 4xx are grenadiers, the rest plain zombies, stronger with the first digit).
		Obj("Camera", Obj("gameplayUI")).AddComponent<Camera>();
		GameObject bite = Prefab(Obj("FieldEnemyAttacked", null, "Enemy Attack"));
		Box(bite, 10, 10);
		bite.AddComponent<FieldEnemyAttacked>().deathTime = 1f;
		EnemySpawner spawner = level.AddComponent<EnemySpawner>();
		spawner.walkers = new GameObject[12];
		spawner.EnemyToPool = new Transform[12];
		for (int i = 0; i < 12; i++)
		{
			spawner.walkers[i] = Zombie<Enemy>("Walker" + (i + 1), 20, 10, bite).gameObject;
			spawner.EnemyToPool[i] = spawner.walkers[i].transform;
		}
		GameObject exclamation = Life(Prefab(Sprite("Exclamation", null, "exclamation")), 1f);
		foreach (int type in new[] { 211, 212, 221, 231, 241, 311, 312, 321, 331, 341, 421, 431, 432, 441, 521, 531, 541, 741 })
		{
			int kind = type / 100;
			Enemy zombie = kind == 3 ? Zombie<EnemyCharger>("enemy_" + type, 40, 20, bite) : kind == 4 ? Zombie<EnemyGrenadier>("enemy_" + type, 30, 15, bite) : Zombie<Enemy>("enemy_" + type, 10 + 10 * kind, 5 * kind, bite);
			if (kind == 3) ((EnemyCharger)zombie).spriteExclamation = exclamation;
			Resources.Register("enemies/enemy_" + type, zombie.gameObject);
		}
		spawner.BackpackZombie = Zombie<Enemy>("BackpackZombie", 20, 10, bite).gameObject;
		EnemyCollectibles carrier = Zombie<EnemyCollectibles>("CollectiblesZombie", 20, 10, bite);
		carrier.Enemy_Bag = Life(Prefab(Sprite("EnemyBag", null, "collectible_bag")), 1f);
		spawner.CollectiblesZombie = carrier.gameObject;
		spawner.objPopUp = Prefab(Obj("PopUp"));

		// The stage-15 bosses, chapters 1 to 4; the last one's platform slides in with it.
		string[] bosses = { "enemyJeep", "enemyKingKong", "enemyBoss", "enemyOverlord" };
		for (int i = 0; i < 4; i++)
		{
			EnemyBoss boss = i == 0 ? Zombie<EnemyJeep>(bosses[i], 200 + 100 * i, 100, bite) : Zombie<EnemyBoss>(bosses[i], 200 + 100 * i, 100, bite);
			boss.gameObject.tag = "Boss Object";
			Box(boss.gameObject, 40, 30);
			boss.enrageHealth = 100 + 50 * i;
			if (i == 3) Prefab(Sprite("BossBADASSbase", boss.gameObject, "boss_base")).AddComponent<BossBADASSbase>();
			Resources.Register("enemies/" + bosses[i], boss.gameObject);
		}
	}

	// A trigger box, width along x and length along z.
	static void Box(GameObject go, float width, float length)
	{
		(go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>()).size = new Vector3(width, 500, length);
	}

	// A zombie prefab: its collider, its stats, and blank art on a child that flashes red when hit.
	static T Zombie<T>(string name, float health, int currency, GameObject bite) where T : Enemy
	{
		GameObject go = Obj(name, null, "Enemy Object");
		Box(go, 12, 16);
		T zombie = go.AddComponent<T>();
		zombie.speed = 5;
		zombie.maxHealth = health;
		zombie.power = 20;
		zombie.currency = currency;
		zombie.objAttack = bite;
		zombie.zombieSprite = Sprite("Sprite", go, name);
		ColorAnim flash = Disabled<ColorAnim>(zombie.zombieSprite);
		flash.BaseColor = new Color(1, 0, 0);
		flash.TargetColor = Color.white;
		flash.duration = 0.2f;
		Prefab(go);
		return zombie;
	}
}
