/*
 * Shown only when GameData.controlType is 2; pressing broadcasts ManualFire true and releasing
 * broadcasts ManualFire false.
 */
using UnityEngine;

public class ButtonGamePlayFire : MonoBehaviour {
	
	public GameObject gameData;
	public GameObject objPlayer;
	
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		objPlayer =  GameObject.FindGameObjectWithTag("Player Object");
	}
	
	void Start() {
		// Hidden first, so the button stays off for every other control type.
		gameObject.SetActive(false);
		
		if(gameData.GetComponent<GameData>().controlType == 2) {
			gameObject.SetActive(true);
		}
	}
	
	void OnPress(bool pressed) {
		if(pressed) {
			Messenger.Broadcast("ManualFire",true);
		} else {
			Messenger.Broadcast("ManualFire",false);
		}
		
	}
}
