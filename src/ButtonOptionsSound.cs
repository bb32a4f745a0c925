/*
 * Toggles sound effects: flips GameData.soundIsOn, sets the Sound audio category volume to 0 or
 * 100 to match, and swaps the button between its on and off sprites. Awake finds GameData by tag
 * and Start shows the stored setting.
 */
using UnityEngine;

public class ButtonOptionsSound : MonoBehaviour {
	public GameObject gameData;
	public GameObject sprite;
	public tk2dSpriteCollectionData spriteCollection;
	
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	void Start () {
		CheckSprite();
	}
	
	void OnClick() {
		if (gameData.GetComponent<GameData>().soundIsOn) {
			gameData.GetComponent<GameData>().soundIsOn = false;
			// Audio
			AudioController.SetCategoryVolume("Sound", 0);
			
			
		} else {
			gameData.GetComponent<GameData>().soundIsOn = true;
			// Audio
			AudioController.SetCategoryVolume("Sound", 100);
			
			
		}	
		CheckSprite();
	}
	
	void CheckSprite () {
		if (gameData.GetComponent<GameData>().soundIsOn) {
			sprite.GetComponent<tk2dSprite>().spriteId = sprite.GetComponent<tk2dSprite>().GetSpriteIdByName("button_sound");
		} else {
			sprite.GetComponent<tk2dSprite>().spriteId = sprite.GetComponent<tk2dSprite>().GetSpriteIdByName("button_sound_off");
		}
	}
}
