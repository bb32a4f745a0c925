/*
 * Raises the shared GameData sensitivity by one per click, never going above 3, and shows the
 * current value in a label on Start and after every click.
 */
using UnityEngine;

public class ButtonOptionsSensitivityUp : MonoBehaviour {
	public GameObject gameData;
	public GameObject label;
	
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	void Start () {
		CheckValue();
	}
	
	void OnClick() {
		if (gameData.GetComponent<GameData>().sensitivity < 3) {
			gameData.GetComponent<GameData>().sensitivity++;
		}
		CheckValue();
	}
	
	void CheckValue () {
		label.GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().sensitivity.ToString();
		label.GetComponent<tk2dTextMesh>().Commit();
	}
}
