/*
 * Returns to RBRChapterSelect after restoring normal time and storing the current scene index in
 * previousScene on the kept Game Data object.
 */
using UnityEngine;

public class ButtonGamePlayReturn : MonoBehaviour {
	
	public GameObject gameData;
	
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	void OnClick () {
		Time.timeScale = 1.0f;
		
		gameData.GetComponent<GameData>().previousScene = Application.loadedLevel;
		DontDestroyOnLoad(gameData);
		
		Application.LoadLevel("RBRChapterSelect");
	}
}
