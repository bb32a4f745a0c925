/*
 * Spawns obstacle warnings based on run distance. Start reads chapter, level and stage from the
 * game data object, builds the per-stage table, and starts a coroutine that checks every 0.1
 * seconds whether the player has run spawnDelay further than at the last attempt. Each attempt
 * picks one of the stage's five obstacle slots and one of five lanes. A nonzero slot places a
 * WarningObst, which later produces the real obstacle.
 */
using UnityEngine;
using System.Collections;

public class WarningSpawner : MonoBehaviour {
	public GameObject gameData;
	public GameObject objPlayer;
	
	public GameObject obstWarning;
	public int chapter, level, stage;
	public bool spawnWarning;
	/// <summary>
	/// Five lane x positions, 25 apart from -50 to 50, filled in Start.
	/// </summary>
	[HideInInspector] public float[] lanePos;
	
	/// <summary>
	/// Holds the run distance at the last spawn attempt, not at the last visible warning.
	/// </summary>
	public float lastSpawn;
	public float spawnDelay;
	public int randomizer;
	public ObstacleList[,,] list;
	
	/// <summary>
	/// Holds one stage's spawn distance and its five obstacle numbers, where 0 in a slot means no
	/// obstacle.
	/// </summary>
	public struct ObstacleList {
		public float obstDelay;
		public int[] obsts;
		
		public ObstacleList(float delay, int obst1, int obst2, int obst3, int obst4, int obst5) {
			obstDelay = delay;
			obsts = new int[5];
			obsts[0] = obst1;
			obsts[1] = obst2;
			obsts[2] = obst3;
			obsts[3] = obst4;
			obsts[4] = obst5;
		}
	}
	
	void Awake() {}
	
	void Start() {
		Debug.Log ("warning spawner");
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		objPlayer = GameObject.FindGameObjectWithTag("Player Object");
		//get current chapter from game data
		chapter = gameData.GetComponent<GameData>().chapter;
		level = gameData.GetComponent<GameData>().level;
		stage = gameData.GetComponent<GameData>().stage;
		
		spawnWarning = true;
		
		lanePos = new float[5];
		lanePos[0] = -50; 
		lanePos[1] = -25;
		lanePos[2] = 0;
		lanePos[3] = 25;
		lanePos[4] = 50;
		
		lastSpawn = 0;
		
		InitializeObstacleList();
		
		// InitializeObstacleList must run before this read, because list is built there.
		spawnDelay = list[chapter,level,stage].obstDelay;
		
		StartCoroutine(TimedWarningSpawner());
		Debug.Log ("Warning Spawner 2");
	}

	
	IEnumerator TimedWarningSpawner() {
		while(spawnWarning) {
			yield return new WaitForSeconds(0.1f);
			// With spawnDelay 30 and lastSpawn 0, the first attempt comes just past 30, and each
			// later one 30 beyond the distance of the previous attempt.
			if(objPlayer.GetComponent<PlayerController>().runDistance > lastSpawn+spawnDelay) {
				SpawnObstWarning();
			}
		}
	}

	void SpawnObstWarning() {
		// lastSpawn advances even when the chosen slot is 0, so an empty pick still uses up one
		// interval.
		lastSpawn = objPlayer.GetComponent<PlayerController>().runDistance;
		randomizer = Random.Range(0,list[chapter,level,stage].obsts.Length);
		if(list[chapter,level,stage].obsts[randomizer] > 0) {
			// The number is written into the obstWarning component before Instantiate, so the new
			// copy carries it.
			obstWarning.GetComponent<WarningObst>().obst = list[chapter,level,stage].obsts[randomizer];
			// The lane is drawn independently of the slot, and z is fixed at 50.
			Instantiate(obstWarning, new Vector3(lanePos[Random.Range(0,lanePos.Length)],0,50),new Quaternion(0f,0f,0f,0f));
		}
	}

	void InitializeObstacleList() {
		// Sized 5x4x6 so chapter, level and stage can index from 1. Entries at index 0 are never
		// filled.
		list = new ObstacleList[5,4,6]; //[chapter, level, stage]; the tutorial has no obstacles
		
		// With delay 0, every poll past the last distance attempts a spawn, but every slot is 0,
		// so nothing appears.
		list[1,1,1] = new ObstacleList(0f, 0,0,0,0,0); //tutorial
		list[1,1,2] = new ObstacleList(0f, 0,0,0,0,0);
		list[1,1,3] = new ObstacleList(0f, 0,0,0,0,0);
		list[1,1,4] = new ObstacleList(0f, 0,0,0,0,0);
		list[1,1,5] = new ObstacleList(0f, 0,0,0,0,0);
		list[1,2,1] = new ObstacleList(0f, 0,0,0,0,0);
		list[1,2,2] = new ObstacleList(0f, 0,0,0,0,0);
		// Delay 30 with obstacle 1 in every slot, so each attempt places obst_1 in a random lane.
		list[1,2,3] = new ObstacleList(30f, 1,1,1,1,1);
		list[1,2,4] = new ObstacleList(0f, 0,0,0,0,0);
		list[1,2,5] = new ObstacleList(30f, 1,1,1,1,1);
		list[1,3,1] = new ObstacleList(30f, 1,1,1,1,1);
		list[1,3,2] = new ObstacleList(30f, 1,1,1,1,1);
		list[1,3,3] = new ObstacleList(30f, 1,1,1,1,1);
		list[1,3,4] = new ObstacleList(30f, 1,1,1,1,1);
		list[1,3,5] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,1,1] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,1,2] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,1,3] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,1,4] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,1,5] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,2,1] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,2,2] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,2,3] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,2,4] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,2,5] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,3,1] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,3,2] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,3,3] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,3,4] = new ObstacleList(30f, 1,1,1,1,1);
		list[2,3,5] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,1,1] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,1,2] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,1,3] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,1,4] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,1,5] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,2,1] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,2,2] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,2,3] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,2,4] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,2,5] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,3,1] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,3,2] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,3,3] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,3,4] = new ObstacleList(30f, 1,1,1,1,1);
		list[3,3,5] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,1,1] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,1,2] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,1,3] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,1,4] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,1,5] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,2,1] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,2,2] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,2,3] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,2,4] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,2,5] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,3,1] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,3,2] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,3,3] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,3,4] = new ObstacleList(30f, 1,1,1,1,1);
		list[4,3,5] = new ObstacleList(30f, 1,1,1,1,1);
		
	}
}
