/*
 * Builds the zombie list from the objects named zombieOption1 upward, one per child of this
 * object, sets this controller on each entry, and at Start shows only entries the saved
 * progression has reached.
 */
using UnityEngine;

public class DiaryZombieController : MonoBehaviour {
	
	public GameObject gameData;
	public GameObject[] zombieSelections;
	
	public int progression;
	
	public int totalItem;
	
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		
		totalItem = 0;
		// The child count sizes the array, and each name lookup must find an object carrying a
		// ButtonDiarySelection.
		foreach(Transform child in transform) {
			totalItem++;
		}
		
		zombieSelections = new GameObject[totalItem];
		
		for(int i = 0; i < totalItem; i++) {
			zombieSelections[i] = GameObject.Find ("zombieOption"+(i+1));
			zombieSelections[i].GetComponent<ButtonDiarySelection>().controller = gameObject;
		}
	}
	
	// Use this for initialization
	void Start () {
		progression = gameData.GetComponent<GameData>().progression;
		CheckEntries();
	}
	
	void CheckEntries() {
		// All entries are hidden, then thresholds apply cumulatively; progression 18 shows indices
		// 0 to 5.
		for(int i = 0; i < totalItem; i++) {
			zombieSelections[i].SetActive(false);
		}
		if(progression >= 0) {
			zombieSelections[0].SetActive(true);	//normal
		}
		if(progression >= 2) {
			zombieSelections[1].SetActive(true);	//freeze
		}
		if(progression >= 3) {
			zombieSelections[2].SetActive(true);	//soldier
		}
		if(progression >= 5) {
			zombieSelections[3].SetActive(true);	//bomb guy
		}
		if(progression >= 15) {
			zombieSelections[4].SetActive(true);	//ghost
		}
		if(progression >= 17) {
			zombieSelections[5].SetActive(true);	//screamer
		}
		if(progression >= 20) {
			zombieSelections[6].SetActive(true);	//bee
		}
		if(progression >= 24) {
			zombieSelections[7].SetActive(true);	//spider
		}
		// Some thresholds unlock two entries, here and at 48, so 19 entries are needed from
		// progression 48.
		if(progression >= 30) {
			zombieSelections[8].SetActive(true);	//boss 1 - 1
			zombieSelections[9].SetActive(true);	//boss 1 - 2
		}
		if(progression >= 31) {
			zombieSelections[10].SetActive(true);	//mafia
		}
		if(progression >= 33) {
			zombieSelections[11].SetActive(true);	//vampire
		}
		if(progression >= 37) {
			zombieSelections[12].SetActive(true);	//exorcist
		}
		
		if(progression >= 45) {
			zombieSelections[13].SetActive(true);	//vampire illusion
		}
		if(progression >= 45) {
			zombieSelections[14].SetActive(true);	//cursed princess
		}
		if(progression >= 46) {
			zombieSelections[15].SetActive(true);	//evil princess
		}
		if(progression >= 47) {
			zombieSelections[16].SetActive(true);	//ice guy
		}
		if(progression >= 48) {
			zombieSelections[17].SetActive(true);	//boss 3 - 1
			zombieSelections[18].SetActive(true);	//boss 3 - 2
		}
	}
}
