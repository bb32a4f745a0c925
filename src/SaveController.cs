/*
 * Keeps the player's persistent state in public fields and moves it to and from ES2 storage under
 * fixed string keys. Start sizes the arrays from a GameData component on the same GameObject.
 * Unless overrideSave is set, Start then calls LoadGame, which overwrites a field only when its
 * key exists, so any missing key keeps the field's default. SaveInventory, SaveProgress and
 * SaveOptions each write one group of keys, and LoadGame reads all three groups back. Each method
 * catches only ES2InvalidDataException and logs it.
 */
using UnityEngine;

public class SaveController : MonoBehaviour {
	public int gold;
	public int cash;
	public float debt;
	public int[] weaponLevels;
	public int[] upgradeLevels;
	public int cosmeticHead;
	public int weapon = 1;
	/// <summary>
	/// Unlock flags in a 4 by 4 grid; ES2 stores them as a flat 16-element array in row-major
	/// order.
	/// </summary>
	public bool[,] weaponUnlock = new bool[4, 4];
	
	public int chapter;
	public int level;
	public int stage;
	public int progression;
	public int[] starSystem;
	public int[] DiamondSystem;
	public int adsTriggerCounter;
	public bool isFinishedChapter1;
	public bool isFinishedChapter2;
	public bool isFinishedChapter3;
	public bool isFinishedChapter4;
	public bool[] chapterCashGiven = new bool[4];
	public bool isBoughStarterPack;
	public int finishedLevelCounter;
	
	public int zombiesKilled;
	public int powerUpCollected;
	public int failCounter;
	public int bossKilledCounter;
	public float endlessRecord1;
	public float endlessRecord2;
	public float endlessRecord3;
	
	public int lastCheckedDay;
	public int lastCheckedMonth;
	public int dailyBonusCounter;
	public bool[] isBonusAvailable = new bool[7];
	public bool[] isBonusClaimed = new bool[7];
	
	public float sensitivity = 2.0f;
	public int controlType;
	public int cameraType;
	public bool musicIsOn = true;
	public bool soundIsOn = true;
	
	public bool overrideSave;
	
	void Start() {
		// GetComponent<GameData>() must find a GameData on this GameObject, or these lines throw.
		// The lengths match GameData, but LoadGame later replaces these arrays whole with whatever
		// length was saved.
		weaponLevels = new int[GetComponent<GameData>().weaponLevels.Length];
		upgradeLevels = new int[GetComponent<GameData>().upgradeLevels.Length];
		starSystem = new int[GetComponent<GameData>().starSystem.Length];
		DiamondSystem = new int[GetComponent<GameData>().DiamondSystem.Length];
		
		// With overrideSave set, nothing is read, and every field keeps its Inspector or
		// initializer value.
		if (!overrideSave) {
			Debug.Log("Loading Game");
			LoadGame();
		}
	}
	
	public void SaveInventory() {
		try {
			Debug.Log("Saving Inventory");
			ES2.Save(gold, "goldOwned");
			ES2.Save(cash, "cashOwned");
			ES2.Save(weaponLevels, "weaponLevels");
			ES2.Save(upgradeLevels, "upgradeLevels");
			ES2.Save(cosmeticHead, "equippedCosmeticHead");
			ES2.Save(weapon, "equippedWeapon");
			// Flattening uses row i / 4 and column i % 4, so i = 6 stores weaponUnlock[1,2] in
			// slot 6; LoadGame reverses this same mapping.
			bool[] unlocks = new bool[16];
			for (int i = 0; i < 16; i++) {
				unlocks[i] = weaponUnlock[i / 4, i % 4];
			}
			ES2.Save(unlocks, "weaponUnlock");
		} catch(ES2InvalidDataException e) {
			Debug.LogError(e.Message);
		}
	}
	
	public void SaveProgress() {
		try {
			Debug.Log("Saving Progress");
			ES2.Save(chapter, "chapter");
			ES2.Save(level, "level");
			ES2.Save(stage, "stage");
			ES2.Save(progression, "progression");
			ES2.Save(starSystem, "starsCollected");
			ES2.Save(DiamondSystem, "diamondsCollected");
			ES2.Save(adsTriggerCounter, "adsTriggerCounter");
			// Packs the four chapter flags in chapter order, and LoadGame unpacks them from
			// indices 0 to 3.
			ES2.Save(new bool[] {isFinishedChapter1, isFinishedChapter2, isFinishedChapter3, isFinishedChapter4}, "finishedChapters");
			ES2.Save(chapterCashGiven, "chapterCashGiven");
			ES2.Save(isBoughStarterPack, "starterPackBought");
			ES2.Save(finishedLevelCounter, "finishedLevelCounter");
			ES2.Save(zombiesKilled, "zombiesKilled");
			ES2.Save(powerUpCollected, "powerUpCollected");
			ES2.Save(failCounter, "failCounter");
			ES2.Save(bossKilledCounter, "bossKilledCounter");
			// Stored in the order 1, 2, 3; LoadGame reads them back from indices 0 to 2.
			ES2.Save(new float[] {endlessRecord1, endlessRecord2, endlessRecord3}, "endlessRecords");
			ES2.Save(lastCheckedDay, "lastCheckedDay");
			ES2.Save(lastCheckedMonth, "lastCheckedMonth");
			ES2.Save(dailyBonusCounter, "dailyBonusCounter");
			ES2.Save(isBonusAvailable, "bonusAvailable");
			ES2.Save(isBonusClaimed, "bonusClaimed");
		} catch(ES2InvalidDataException e) {
			Debug.LogError(e.Message);
		}
	}
	
	public void SaveOptions() {
		try {
			Debug.Log("Saving Options");
			ES2.Save(sensitivity, "sensitivity");
			ES2.Save(controlType, "controlType");
			ES2.Save(cameraType, "cameraType");
			ES2.Save(musicIsOn, "music");
			ES2.Save(soundIsOn, "sound");
		} catch(ES2InvalidDataException e) {
			Debug.LogError(e.Message);
		}
	}
	
	/// <summary>
	/// Reads keys in a fixed order. A caught ES2InvalidDataException ends the load at that key, so
	/// the keys after it keep their current values.
	/// </summary>
	public void LoadGame() {
		try {
			if (ES2.Exists("goldOwned")) {
				gold = ES2.Load<int>("goldOwned");
			}
			if (ES2.Exists("cashOwned")) {
				cash = ES2.Load<int>("cashOwned");
			}
			if (ES2.Exists("weaponLevels")) {
				weaponLevels = ES2.LoadArray<int>("weaponLevels");
			}
			if (ES2.Exists("upgradeLevels")) {
				upgradeLevels = ES2.LoadArray<int>("upgradeLevels");
			}
			if (ES2.Exists("equippedCosmeticHead")) {
				cosmeticHead = ES2.Load<int>("equippedCosmeticHead");
			}
			if (ES2.Exists("equippedWeapon")) {
				weapon = ES2.Load<int>("equippedWeapon");
			}
			if (ES2.Exists("weaponUnlock")) {
				// The loop reads indices 0 to 15, so the stored array needs at least 16 entries.
				bool[] unlocks = ES2.LoadArray<bool>("weaponUnlock");
				for (int i = 0; i < 16; i++) {
					weaponUnlock[i / 4, i % 4] = unlocks[i];
				}
			}
			if (ES2.Exists("chapter")) {
				chapter = ES2.Load<int>("chapter");
			}
			if (ES2.Exists("level")) {
				level = ES2.Load<int>("level");
			}
			if (ES2.Exists("stage")) {
				stage = ES2.Load<int>("stage");
			}
			if (ES2.Exists("progression")) {
				progression = ES2.Load<int>("progression");
			}
			if (ES2.Exists("starsCollected")) {
				// Assigns the stored array directly instead of copying into the GameData-sized
				// array from Start.
				starSystem = ES2.LoadArray<int>("starsCollected");
			}
			if (ES2.Exists("diamondsCollected")) {
				DiamondSystem = ES2.LoadArray<int>("diamondsCollected");
			}
			if (ES2.Exists("adsTriggerCounter")) {
				adsTriggerCounter = ES2.Load<int>("adsTriggerCounter");
			}
			if (ES2.Exists("finishedChapters")) {
				// Reads indices 0 to 3, so the stored array needs at least four entries.
				bool[] finished = ES2.LoadArray<bool>("finishedChapters");
				isFinishedChapter1 = finished[0];
				isFinishedChapter2 = finished[1];
				isFinishedChapter3 = finished[2];
				isFinishedChapter4 = finished[3];
			}
			if (ES2.Exists("chapterCashGiven")) {
				chapterCashGiven = ES2.LoadArray<bool>("chapterCashGiven");
			}
			if (ES2.Exists("starterPackBought")) {
				isBoughStarterPack = ES2.Load<bool>("starterPackBought");
			}
			if (ES2.Exists("finishedLevelCounter")) {
				finishedLevelCounter = ES2.Load<int>("finishedLevelCounter");
			}
			if (ES2.Exists("zombiesKilled")) {
				zombiesKilled = ES2.Load<int>("zombiesKilled");
			}
			if (ES2.Exists("powerUpCollected")) {
				powerUpCollected = ES2.Load<int>("powerUpCollected");
			}
			if (ES2.Exists("failCounter")) {
				failCounter = ES2.Load<int>("failCounter");
			}
			if (ES2.Exists("bossKilledCounter")) {
				bossKilledCounter = ES2.Load<int>("bossKilledCounter");
			}
			if (ES2.Exists("endlessRecords")) {
				// Reads indices 0 to 2, so the stored array needs at least three entries.
				float[] records = ES2.LoadArray<float>("endlessRecords");
				endlessRecord1 = records[0];
				endlessRecord2 = records[1];
				endlessRecord3 = records[2];
			}
			if (ES2.Exists("lastCheckedDay")) {
				lastCheckedDay = ES2.Load<int>("lastCheckedDay");
			}
			if (ES2.Exists("lastCheckedMonth")) {
				lastCheckedMonth = ES2.Load<int>("lastCheckedMonth");
			}
			if (ES2.Exists("dailyBonusCounter")) {
				dailyBonusCounter = ES2.Load<int>("dailyBonusCounter");
			}
			if (ES2.Exists("bonusAvailable")) {
				isBonusAvailable = ES2.LoadArray<bool>("bonusAvailable");
			}
			if (ES2.Exists("bonusClaimed")) {
				isBonusClaimed = ES2.LoadArray<bool>("bonusClaimed");
			}
			if (ES2.Exists("sensitivity")) {
				sensitivity = ES2.Load<float>("sensitivity");
			}
			if (ES2.Exists("controlType")) {
				controlType = ES2.Load<int>("controlType");
			}
			if (ES2.Exists("cameraType")) {
				cameraType = ES2.Load<int>("cameraType");
			}
			// Loading the music flag also sets the "Music" category volume right away, at 100 when
			// on and 0 when off. SaveOptions stores only the flag and does not change the volume.
			if (ES2.Exists("music")) {
				musicIsOn = ES2.Load<bool>("music");
				if (musicIsOn) {
					AudioController.SetCategoryVolume("Music", 100f);
				} else {
					AudioController.SetCategoryVolume("Music", 0f);
				}
			}
			// Uses the same pattern for the "Sound" category: the stored flag maps to volume 100
			// or 0.
			if (ES2.Exists("sound")) {
				soundIsOn = ES2.Load<bool>("sound");
				if (soundIsOn) {
					AudioController.SetCategoryVolume("Sound", 100f);
				} else {
					AudioController.SetCategoryVolume("Sound", 0f);
				}
			}
		} catch(ES2InvalidDataException e) {
			Debug.LogError(e.Message);
		}
	}
}
