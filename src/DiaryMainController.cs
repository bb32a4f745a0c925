/*
 * Drives the diary scene's zombie, power-up and records tabs through ChangeDiaryTab and
 * SelectDiaryEntry. A tab switch toggles the two list cameras, the frame sprite, the photos, the
 * description and the record labels, then for list tabs broadcasts a selection of entry 1 and a
 * name refresh to the ButtonDiarySelection entries. Selecting an entry loads its photo and its
 * DiaryData name and description. Start fills the record counters and opens the records tab.
 */
using UnityEngine;

public class DiaryMainController : MonoBehaviour {
	
	public GameObject gameData;
	
	public GameObject cameraZombie;
	public GameObject cameraPowerUp;
	public GameObject diaryFrame;
	public tk2dSpriteCollectionData spriteCollectionFrame;
	
	public GameObject diaryZombiePhoto;
	public tk2dSpriteCollectionData spriteCollectionZombie;
	public GameObject diaryPowerUpPhoto;
	public tk2dSpriteCollectionData spriteCollectionPowerUp;
	
	public GameObject labelDesc;
	
	public GameObject recordLabel;
	public GameObject recordValue;
	
	public GameObject labelZombiesKilled;
	public GameObject labelPowerUpCollected;
	public GameObject labelTotalFails;
	public GameObject labelTotalBossKilled;
	
	public int diaryState;
	
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		
	}
	
	void Start () {
		// Set to 1 so the ChangeDiaryTab 2 broadcast below differs from the current state and the
		// records layout is applied.
		diaryState = 1;
		
		ShowRecords();
		
		Messenger.Broadcast("ChangeDiaryTab", 2);
	}
	
	void FixedUpdate () {
		if(Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("RBRMainMenu");
		}
	}
	
	void OnEnable() {
		Messenger.AddListener<int>("ChangeDiaryTab", OnChangeDiaryTab);
		
		Messenger.AddListener<int,int>("SelectDiaryEntry", OnSelectDiaryEntry);
	}
	
	void OnDisable() {
		Messenger.RemoveListener<int>("ChangeDiaryTab", OnChangeDiaryTab);
		
		Messenger.RemoveListener<int,int>("SelectDiaryEntry", OnSelectDiaryEntry);
	}
	
	void OnChangeDiaryTab(int state) {
		// Picking the tab already shown does nothing, keeping its layout and selection.
		if(state != diaryState) {
			diaryState = state;
			
			switch(state) {
			case 0:			//zombie
				cameraZombie.SetActive(true);
				cameraPowerUp.SetActive(false);
				
				diaryFrame.GetComponent<tk2dSprite>().spriteId = diaryFrame.GetComponent<tk2dSprite>().GetSpriteIdByName("diary_frame");
				
				diaryZombiePhoto.SetActive(true);
				diaryPowerUpPhoto.SetActive(false);
				labelDesc.SetActive(true);

				recordLabel.SetActive(false);
				recordValue.SetActive(false);
				
				// Highlights zombie entry 1, loads its photo and text through OnSelectDiaryEntry,
				// then has every entry reload its label.
				Messenger.Broadcast("SelectDiaryEntry",0, 1);
				Messenger.Broadcast("UpdateSelectionNames");
				break;
			case 1:			//powerups
				
				// Below progression 3 the click leaves the view as it was, the same level at which
				// DiaryPowerUpController first shows entries.
				if(gameData.GetComponent<GameData>().progression >= 3) {
					cameraZombie.SetActive(false);
					cameraPowerUp.SetActive(true);
					
					diaryFrame.GetComponent<tk2dSprite>().spriteId = diaryFrame.GetComponent<tk2dSprite>().GetSpriteIdByName("diary_frame");
					
					diaryZombiePhoto.SetActive(false);
					diaryPowerUpPhoto.SetActive(true);
					labelDesc.SetActive(true);
					
					recordLabel.SetActive(false);
					recordValue.SetActive(false);
					
					Messenger.Broadcast("SelectDiaryEntry",1, 1);
					Messenger.Broadcast("UpdateSelectionNames");
				}
				break;
			case 2:			//records
			
				cameraZombie.SetActive(false);
				cameraPowerUp.SetActive(false);
				
				// The records tab uses the blank frame sprite and shows only the record labels.
				diaryFrame.GetComponent<tk2dSprite>().spriteId = diaryFrame.GetComponent<tk2dSprite>().GetSpriteIdByName("diary_frame_blank");
				
				diaryZombiePhoto.SetActive(false);
				diaryPowerUpPhoto.SetActive(false);
				labelDesc.SetActive(false);
				
				recordLabel.SetActive(true);
				recordValue.SetActive(true);
							
				break;
			}
		}
	}
	
	void OnSelectDiaryEntry(int type, int num) {
		if(type == 0) {
			//zombie
			diaryZombiePhoto.GetComponent<tk2dSprite>().spriteId = diaryZombiePhoto.GetComponent<tk2dSprite>().GetSpriteIdByName ("zombie_diary_"+num);
			labelDesc.GetComponent<tk2dTextMesh>().text = gameData.GetComponent<DiaryData>().zombieNames[num] + "\n"
																					+ gameData.GetComponent<DiaryData>().zombieDescs[num];
			labelDesc.GetComponent<tk2dTextMesh>().Commit();
		} else if (type == 1){
			//power up
			if(num == 1) {
				diaryPowerUpPhoto.GetComponent<tk2dSprite>().spriteId = diaryPowerUpPhoto.GetComponent<tk2dSprite>().GetSpriteIdByName ("upgrade1_1");
			} else if(num == 2) {
				diaryPowerUpPhoto.GetComponent<tk2dSprite>().spriteId = diaryPowerUpPhoto.GetComponent<tk2dSprite>().GetSpriteIdByName ("item_damage");
			} else if(num < 6) {
				diaryPowerUpPhoto.GetComponent<tk2dSprite>().spriteId = diaryPowerUpPhoto.GetComponent<tk2dSprite>().GetSpriteIdByName ("upgrade5_"+ (num-2));
			} else if(num < 9) {
				diaryPowerUpPhoto.GetComponent<tk2dSprite>().spriteId = diaryPowerUpPhoto.GetComponent<tk2dSprite>().GetSpriteIdByName ("upgrade6_"+ (num-5));
			} else if(num < 12) {
				diaryPowerUpPhoto.GetComponent<tk2dSprite>().spriteId = diaryPowerUpPhoto.GetComponent<tk2dSprite>().GetSpriteIdByName ("upgrade7_"+ (num-8));
			} else if(num < 15) {
				diaryPowerUpPhoto.GetComponent<tk2dSprite>().spriteId = diaryPowerUpPhoto.GetComponent<tk2dSprite>().GetSpriteIdByName ("upgrade10_"+ (num-11));
			}
			// Name and description go on two lines, both read at index num.
			labelDesc.GetComponent<tk2dTextMesh>().text = gameData.GetComponent<DiaryData>().powerUpNames[num] + "\n"
																					+ gameData.GetComponent<DiaryData>().powerUpDescs[num];
			labelDesc.GetComponent<tk2dTextMesh>().Commit();
		}
	}
	
	void ShowRecords() {
		// The counters are written once from Start and are not refreshed afterwards.
		labelZombiesKilled.GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().zombiesKilled.ToString();
		labelZombiesKilled.GetComponent<tk2dTextMesh>().Commit();
		
		labelPowerUpCollected.GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().powerUpCollected.ToString();
		labelPowerUpCollected.GetComponent<tk2dTextMesh>().Commit();
		
		labelTotalFails.GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().failCounter.ToString();
		labelTotalFails.GetComponent<tk2dTextMesh>().Commit();
		
		labelTotalBossKilled.GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().bossKilledCounter.ToString();
		labelTotalBossKilled.GetComponent<tk2dTextMesh>().Commit();
	}
	
	
}
