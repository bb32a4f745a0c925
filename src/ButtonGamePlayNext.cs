/*
 * Moves the persistent Game Data object on to the next stage and loads RBRLoadout, on click or on
 * a ForceNextStage broadcast.
 */
using UnityEngine;

public class ButtonGamePlayNext : MonoBehaviour {
	
	public GameObject gameData;
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}

	// The score screen sends this after the first stage, to move straight on to the second.
	void OnEnable() {
		Messenger.AddListener("ForceNextStage", OnClick);
	}

	void OnDisable() {
		Messenger.RemoveListener("ForceNextStage", OnClick);
	}
	
	void OnClick () {
		// Stages run 1 to 5 per level and levels 1 to 3 per chapter: stage 5 of level 3 in chapter
		// 1 becomes stage 1, level 1, chapter 2. In chapter 3 the chapter stays while stage and
		// level wrap.
		if(gameData.GetComponent<GameData>().stage < 5) {
			gameData.GetComponent<GameData>().stage++;
		} else {
			gameData.GetComponent<GameData>().stage = 1;
			
			if(gameData.GetComponent<GameData>().level<3) {
				gameData.GetComponent<GameData>().level++;
			} else {
				gameData.GetComponent<GameData>().level = 1;
				
				if(gameData.GetComponent<GameData>().chapter<3) {
					gameData.GetComponent<GameData>().chapter++;
				} else {
				}
			}
		}
		gameData.GetComponent<GameData>().isMiniGame = false;
		DontDestroyOnLoad(gameData);
		
		Application.LoadLevel("RBRLoadout");
	}
}
