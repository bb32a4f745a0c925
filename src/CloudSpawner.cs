/*
 * Spawns cloud prefabs far ahead of the player in chapters below 3, using one coroutine started
 * from Start. In mini-game mode a cloud appears every 1 to 2 seconds. Otherwise one appears each
 * time the player's run distance passes the last spawn distance plus cloudCooldown.
 */
using UnityEngine;
using System.Collections;

public class CloudSpawner : MonoBehaviour {
	/*
	 * Variable Initialization
	 */
	public GameObject gameData;
	public GameObject objPlayer;

	public GameObject objCloud;

	public bool isSpawningCloud;
	public float cloudCooldown;
	public float lastCloud;
	public bool isMiniGame;

	/*
	* Main Functions
	*/
	void Awake () {
		gameData = GameObject.FindGameObjectWithTag ("Game Data");
		objPlayer = GameObject.FindGameObjectWithTag ("Player Object");
	}

	void Start () {
		isMiniGame = gameData.GetComponent<GameData> ().isMiniGame;
		if (gameData.GetComponent<GameData> ().chapter < 3) {
			isSpawningCloud = true;
			StartCoroutine (TimedCloudSpawner (cloudCooldown));
		}
	}

	IEnumerator TimedCloudSpawner(float cd)
	{
		// Starting at minus the cooldown lets the first cloud appear as soon as run distance
		// passes zero.
		lastCloud = -cd;
		while (isSpawningCloud)
		{
			yield return new WaitForSeconds (0.5f);
			if(isMiniGame){
				yield return new WaitForSeconds (Random.Range (0.5f, 1.5f));
				// The flag is written onto the prefab, so every instance made from it copies
				// mini-game mode.
				objCloud.GetComponent<CloudController> ().isMiniGame = isMiniGame;
				Instantiate (objCloud, new Vector3 (Random.Range (-100f, 50f), 50, 200), Quaternion.Euler (0, 0, 0));
			}else
				if(objPlayer.GetComponent<PlayerController>().runDistance>lastCloud+cd)
				{
					lastCloud = objPlayer.GetComponent<PlayerController>().runDistance;
					Instantiate (objCloud, new Vector3 (Random.Range (-100f, 50f), 50, 200), Quaternion.Euler (0, 0, 0));
				}
		}
	}
}
