/*
 * Toggles the shared GameData control type between 0 and 1 and keeps the button sprite and its
 * localized label in step with it. Awake finds the GameData object by tag, Start draws the stored
 * setting, and OnClick flips the value and then redraws.
 */
using UnityEngine;

public class ButtonOptionsControl : MonoBehaviour {
	public GameObject gameData;
	public GameObject buttonSprite;
	public tk2dSpriteCollectionData spriteCollection;
	public GameObject label;
										
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	void Start () {
		CheckSprite();
	}
	
	void OnClick() {
		// Only 0 and 1 are handled, so any other stored value is left unchanged and CheckSprite
		// then leaves the sprite and label as they were.
		if (gameData.GetComponent<GameData>().controlType == 0) {
			gameData.GetComponent<GameData>().controlType = 1;
		} else if (gameData.GetComponent<GameData>().controlType == 1) {
			gameData.GetComponent<GameData>().controlType = 0;				
		}	
		CheckSprite();
	}
	
	void CheckSprite () {
		if (gameData.GetComponent<GameData>().controlType == 0) {
			buttonSprite.GetComponent<tk2dSprite>().spriteId = buttonSprite.GetComponent<tk2dSprite>().GetSpriteIdByName("button_tilt");
			label.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("optionsTilt");
			label.GetComponent<tk2dTextMesh>().Commit();
		} else if (gameData.GetComponent<GameData>().controlType == 1) {
			buttonSprite.GetComponent<tk2dSprite>().spriteId = buttonSprite.GetComponent<tk2dSprite>().GetSpriteIdByName("button_tap");
			label.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("optionsTap");
			label.GetComponent<tk2dTextMesh>().Commit();
		}
	}
}
