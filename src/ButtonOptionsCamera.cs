/*
 * Toggles the shared GameData camera type between 0 and 1 and keeps the button sprite and its
 * localized label in step with it. Awake finds the GameData object by tag, Start draws the stored
 * setting, and OnClick flips the value and then redraws.
 */
using UnityEngine;

public class ButtonOptionsCamera : MonoBehaviour {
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
		if (gameData.GetComponent<GameData>().cameraType == 0) {
			gameData.GetComponent<GameData>().cameraType = 1;
		} else if (gameData.GetComponent<GameData>().cameraType == 1) {
			gameData.GetComponent<GameData>().cameraType = 0;				
		}	
		CheckSprite();
	}
	
	void CheckSprite () {
		if (gameData.GetComponent<GameData>().cameraType == 0) {
			buttonSprite.GetComponent<tk2dSprite>().spriteId = buttonSprite.GetComponent<tk2dSprite>().GetSpriteIdByName("button_static");
			label.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("optionsStatic");
			label.GetComponent<tk2dTextMesh>().Commit();
		} else if (gameData.GetComponent<GameData>().cameraType == 1) {
			buttonSprite.GetComponent<tk2dSprite>().spriteId = buttonSprite.GetComponent<tk2dSprite>().GetSpriteIdByName("button_dynamic");
			label.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("optionsDynamic");
			label.GetComponent<tk2dTextMesh>().Commit();
		}
	}
}
