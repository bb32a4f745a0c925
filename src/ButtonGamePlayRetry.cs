/*
 * Restores normal time scale, clears isMiniGame and reloads RBRLoadout with the current GameData
 * settings.
 */
using UnityEngine;

public class ButtonGamePlayRetry : MonoBehaviour {
	
	public GameObject gameData;
	
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	void OnClick () {
		Time.timeScale = 1.0f;
		gameData.GetComponent<GameData>().isMiniGame = false;
		
		Application.LoadLevel("RBRLoadout");
	}
}
