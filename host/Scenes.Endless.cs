// The endless select screen (RBREndlessSelect): a button for each endless chapter with its record
// and padlock, and the fourth for the highway mini-game. The endless flow on the run's level
// controller. The highway (RBRHighway): the run's scene played as the mini-game, its roadside
// targets the spawner's mini-game walkers.
using AssemblyCSharp;
using UnityEngine;

public static partial class Scenes
{
	static void EndlessSelect()
	{
		MainCamera();
		EndlessController root = Obj("EndlessController").AddComponent<EndlessController>();
		root.buttonSelection = new GameObject[4];
		root.buttonSprite = new GameObject[4];
		root.buttonPadlock = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject go = Sprite("ButtonEndlessSelect" + (i + 1), null, "button_endless_" + (i + 1));
			ButtonEndlessSelect button = go.AddComponent<ButtonEndlessSelect>();
			button.endlessChapter = i + 1;
			button.labelHighScore = Label("LabelHighScore", go);
			root.buttonSelection[i] = root.buttonSprite[i] = go;
			root.buttonPadlock[i] = Sprite("Padlock", go, "icon_lock");
		}
	}

	static partial void AddEndless(GameObject level, GameObject player, GameObject gameUI)
	{
		level.AddComponent<EndlessNewController>();
	}

	// The run's scene, with the roadside targets for the spawner's mini-game walkers.
	static void Highway()
	{
		Loading();
		GameObject level = GameObject.FindGameObjectWithTag("Level Controller");
		EnemySpawner spawner = level.GetComponent<EnemySpawner>();
		GameObject wreck = Prefab(Sprite("FloatingObject", null, "highway_wreck"));
		wreck.AddComponent<FloatingObject>();
		GameObject hit = Prefab(Obj("HighwayHitEffect"));
		for (int i = 0; i < 4; i++)
		{
			GameObject go = Sprite("EnemyHighway" + (i + 1), null, "highway_" + (i + 1));
			go.tag = "Enemy Object";
			Box(go, 12, 16);
			EnemyHighway target = go.AddComponent<EnemyHighway>();
			target.goldValue = 10 * (i + 1);
			target.corpse = wreck;
			target.hitEffect = hit;
			target.floatingScore = level.GetComponent<ScoreCalculator>().floatingScore;
			spawner.walkers[8 + i] = Prefab(go);
			spawner.EnemyToPool[8 + i] = go.transform;
		}
	}
}
