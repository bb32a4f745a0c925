/*
 * Shown only when GameData.controlType is 2; clicking broadcasts ReloadWeapon.
 */
using UnityEngine;

public class ButtonGamePlayReload : MonoBehaviour {
	
	public GameObject gameData;
	
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	void Start() {
		// Hidden first, so it stays off for other control types.
		gameObject.SetActive(false);
		
		if(gameData.GetComponent<GameData>().controlType == 2) {
			gameObject.SetActive(true);
		}
	}
	
	void OnClick() {
		Messenger.Broadcast("ReloadWeapon");
	}
	
	
	
}
