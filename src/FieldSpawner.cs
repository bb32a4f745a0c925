/*
 * Extends the obstacle so that, besides its usual hit handling, touching a collision spawner rolls
 * for an ambush. The roll is gated by chance, by the enemy cap and by whether the player is still
 * short of the stage's completion distance.
 */
using UnityEngine;

public class FieldSpawner : FieldObstacle {
	[HideInInspector]
	public GameObject objLevel;
	public float chance;
	public int enemyID;
	[HideInInspector]
	public float randomizer;
	[HideInInspector]
	public int chapter;
	[HideInInspector]
	public int level;
	[HideInInspector]
	public int stage;
	
	[HideInInspector]
	public float completionDistance;
	
	protected override void Start () {
		base.Start ();
		objLevel = GameObject.FindGameObjectWithTag("Level Controller");
		chapter = objLevel.GetComponent<LevelController>().chapter;
		level = objLevel.GetComponent<LevelController>().level;
		stage = objLevel.GetComponent<LevelController>().stage;
		
		// The table column is (level-1)*5 + stage, so level 2, stage 3 gives column 8.
		completionDistance = objLevel.GetComponent<LevelController>().completionDistance[chapter, (((level-1)*5) + stage)];
	}
	
	protected override void OnTriggerEnter (Collider col) {
		
		base.OnTriggerEnter(col);
		
		if(col.CompareTag("Collision Spawner")) {
			// Passes with probability chance: with chance 0.25 it succeeds when Random.value is at
			// least 0.75.
			if(Random.value >= 1f - chance) {
				if(objLevel.GetComponent<EnemySpawner>().enemyAmt < objLevel.GetComponent<EnemySpawner>().enemyMaxAmt) {
					if(objPlayer.GetComponent<PlayerController>().runDistance < completionDistance) {
						SpawnAmbush();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Only schedules this object's removal through DestroyThis.
	/// </summary>
	void SpawnAmbush() {
		DestroyThis(deathTime);
	}
}
