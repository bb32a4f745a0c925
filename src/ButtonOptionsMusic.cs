/*
 * Toggles music: flips GameData.musicIsOn, sets the Music audio category volume to 0 or 100 to
 * match, and swaps the button between its on and off sprites. Awake finds GameData by tag and
 * Start shows the stored setting.
 */
using UnityEngine;

public class ButtonOptionsMusic : MonoBehaviour {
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
		if (gameData.GetComponent<GameData>().musicIsOn) {
			gameData.GetComponent<GameData>().musicIsOn = false;
			// Audio
			AudioController.SetCategoryVolume("Music", 0);
			
			
		} else {
			gameData.GetComponent<GameData>().musicIsOn = true;
			// Audio
			AudioController.SetCategoryVolume("Music", 100);
			
			// Turning music on only restores the volume, so the current scene's track is started
			// here if it is not already playing: the main-menu theme in RBROptions, or in
			// RBRLoading the current chapter's gameplay theme, e.g. chapter 2 gives
			// Music_Gameplay_2.
			if ( Application.loadedLevelName == "RBROptions" && !AudioController.IsPlaying("Music_MainMenu"))
			{
				AudioController.PlayMusic("Music_MainMenu");
			}
			if ( Application.loadedLevelName == "RBRLoading" && !AudioController.IsPlaying("Music_Gameplay_" + gameData.GetComponent<GameData>().chapter))
			        AudioController.PlayMusic("Music_Gameplay_" + gameData.GetComponent<GameData>().chapter);
				
		}	
		CheckSprite();
	}
	
	void CheckSprite () {
		if (gameData.GetComponent<GameData>().musicIsOn) {
			sprite.GetComponent<tk2dSprite>().spriteId = sprite.GetComponent<tk2dSprite>().GetSpriteIdByName("button_music");
		} else {
			sprite.GetComponent<tk2dSprite>().spriteId = sprite.GetComponent<tk2dSprite>().GetSpriteIdByName("button_music_off");
		}
	}
}
