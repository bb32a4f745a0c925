/*
 * Builds the power-up list from the objects named powerUpOption1 upward, one per child of this
 * object, points each entry at this controller, and at Start shows only entries the saved
 * progression has unlocked.
 */
using UnityEngine;

public class DiaryPowerUpController : MonoBehaviour {
	
	public GameObject gameData;
	public GameObject[] powerUpSelections;
	
	public int progression;
	
	public int totalItem;
	
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		
		// The child count sizes the array, so 14 children look up powerUpOption1 to
		// powerUpOption14, each needing a ButtonDiarySelection.
		totalItem = 0;
		foreach(Transform child in transform) {
			totalItem++;
		}
		
		powerUpSelections = new GameObject[totalItem];
		
		for(int i = 0; i < totalItem; i++) {
			powerUpSelections[i] = GameObject.Find ("powerUpOption"+(i+1));
			powerUpSelections[i].GetComponent<ButtonDiarySelection>().controller = gameObject;
		}
	}
	
	// Use this for initialization
	void Start () {
		progression = gameData.GetComponent<GameData>().progression;
		CheckEntries();
	}
	
	void CheckEntries() {
		for(int i = 0; i < totalItem; i++) {
			powerUpSelections[i].SetActive(false);
		}
		
		// Groups unlock cumulatively: indices 0 to 4 at 3, 5 to 7 at 10, 8 to 10 at 20, 11 to 13
		// at 45, so 14 entries are needed from progression 45.
		if(progression >= 3) {
			powerUpSelections[0].SetActive(true); //bomb
			powerUpSelections[1].SetActive(true); //fire
			powerUpSelections[2].SetActive(true); //freeze
			powerUpSelections[3].SetActive(true); //extra life
			powerUpSelections[4].SetActive(true); //point
		}
		if(progression >= 10) {
			powerUpSelections[5].SetActive(true); //move speed
			powerUpSelections[6].SetActive(true); //fire rate
			powerUpSelections[7].SetActive(true); //alpha mete
		}
		if(progression >= 20) {
			powerUpSelections[8].SetActive(true); //magnet
			powerUpSelections[9].SetActive(true); //attack damage
			powerUpSelections[10].SetActive(true); //invisible man
		}
		if(progression >= 45) {
			powerUpSelections[11].SetActive(true); //reload speed
			powerUpSelections[12].SetActive(true); //hold use time
			powerUpSelections[13].SetActive(true); //double damage
		}
	}
}
