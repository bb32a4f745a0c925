/*
 * Sets the stage label once at Start: in endless mode, localized text with literal \n sequences
 * turned into line breaks; otherwise chapter-number plus a localized suffix.
 */
using UnityEngine;

public class StageIndicator : MonoBehaviour {

	public GameObject gameData;
	public GameObject stageLabel;
	
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	// Use this for initialization
	void Start () {
	
		if (gameData.GetComponent<GameData>().isEndless == true) {
			stageLabel.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("gameplayIndicatorEndless").Replace("\\n", "\n");
		} else {
			stageLabel.GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().chapter.ToString() + "-" + ((gameData.GetComponent<GameData>().level-1)*5 + gameData.GetComponent<GameData>().stage).ToString() + "\n" + Localization.instance.Get("gameplayIndicator");
		}
		
		// Commit applies the new text to the tk2d mesh.
		stageLabel.GetComponent<tk2dTextMesh>().Commit();
	}
}
