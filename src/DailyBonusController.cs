/*
 * Runs a seven-day login bonus screen backed by GameData. Start reads today's day and month, then
 * in order resets the slots, marks slots unlocked by dailyBonusCounter, measures the day gap,
 * advances or restarts the counter on a new day, shows coins and diamonds, and ticks claimed
 * slots. OnClaim pays a reward and refreshes labels and ticks. Each step finds GameData by tag and
 * saves after changing it.
 */
using UnityEngine;

public class DailyBonusController : MonoBehaviour {
	
	private static DailyBonusController _instance;
	
	public int todayDay;
	public int todayMonth;
	
	public int dayDifference;
	
	public GameObject yourCoinsLabel;
	public GameObject yourDiamondsLabel;
	/// <summary>
	/// The four slot arrays map index 0 to 6 onto days 1 to 7 and need seven elements, since every
	/// loop runs to 7.
	/// </summary>
	public GameObject[] claimButton;			// 0 - 6
	public GameObject[] frameBlack;				// 0 - 6
	public GameObject[] checkList;				// 0 - 6
	public GameObject[] textClaim;				// 0 - 6
	
	/// <summary>
	/// Returns the cached instance, else the first one found in the scene, else a new GameObject
	/// carrying a fresh component.
	/// </summary>
	public static DailyBonusController Instance {
		get {
			if(!_instance) {
				_instance = FindObjectOfType(typeof(DailyBonusController)) as DailyBonusController;
				if (!_instance) {
	            	var obj = new GameObject("DailyBonusController");
	            	_instance = obj.AddComponent<DailyBonusController>();
				}
			}
			return _instance;
		}
	}
	
	void Start () {
		GameData gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
		
		todayDay = System.DateTime.Now.Day;
		todayMonth = System.DateTime.Now.Month;
		Debug.Log("todayDay = "+todayDay + " todayMonth = " + todayMonth );
		
		Debug.Log("lastCheckedDay = "+gameData.lastCheckedDay + " lastCheckedMonth = " + gameData.lastCheckedMonth );
		
		InitView();
		
		// Runs before the day check so earned slots show even on a same-day visit;
		// CheckAccumulativeDays reruns it when the counter changes.
		CheckAvailableBonus();
		
		CheckDifferenceDays();
		
		CheckAccumulativeDays();
		
		UpdateYouHave();
		
		UpdateView();
		
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("RBRSplashScreen");
		}
	}
	
	void InitView() {
		for(int i = 0; i < 7; i++) {
			claimButton[i].SetActive(false);
			frameBlack[i].SetActive(true);
			checkList[i].SetActive(false);
		}
	}
	
	void CheckDifferenceDays() {
		GameData gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
		
		if(gameData.lastCheckedMonth == todayMonth) {
			// Same month means plain subtraction: last seen on the 3rd, today the 10th, gives 7.
			dayDifference = todayDay - gameData.lastCheckedDay;
		} else {
			// A visit in another month, of this year or the next, is at least a day later.
			dayDifference = 1;
		}
	}
	
	void CheckAccumulativeDays() {
		GameData gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
		
		// Any change of day or month is a new visit, and the counter moves at most one step per
		// visit however many days passed.
		if(gameData.lastCheckedDay != todayDay || gameData.lastCheckedMonth != todayMonth) {
			
			Debug.Log("Different Day");
			
			if(dayDifference >= 1) {
				if(gameData.dailyBonusCounter < 7) {
					gameData.dailyBonusCounter++;
					
					gameData.SaveProgress();
					
					CheckAvailableBonus();
				} else if (gameData.dailyBonusCounter >= 7) {
					// At 7 the cycle restarts only once all seven bonuses are claimed: counter
					// back to 1, all flags cleared, slot 0 available. With any unclaimed, the
					// counter stays at 7.
					if(gameData.isBonusClaimed[0] && gameData.isBonusClaimed[1] && gameData.isBonusClaimed[2] &&
					gameData.isBonusClaimed[3] && gameData.isBonusClaimed[4] && gameData.isBonusClaimed[5] && gameData.isBonusClaimed[6]) {
						gameData.dailyBonusCounter = 1;
						for(int i = 0; i < 7; i++) {
							gameData.isBonusClaimed[i] = false;
							gameData.isBonusAvailable[i] = false;
						}
						gameData.isBonusAvailable[0] = true;
						
						gameData.SaveProgress();
						
						CheckAvailableBonus();
					}
				}
			} else {
				Debug.Log("Different Day - but do nothing..");
			}
			// The date is stored on every new-visit path, so a second visit that day takes the
			// Same Day branch.
			SetNewCheckDate();
		} else {
			Debug.Log("Same Day");
		}
	}
	
	void SetNewCheckDate() {
		GameData gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
		
		gameData.lastCheckedDay = todayDay;
		gameData.lastCheckedMonth = todayMonth;
		
		gameData.SaveProgress();
	}
	
	void CheckAvailableBonus() {
		GameData gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
		
		// Each case marks slots 0 to counter minus 1 available; values outside 1 to 7 set nothing.
		// This switch only sets flags, so earlier unlocks persist.
		switch(gameData.dailyBonusCounter) {
		case 1:
			gameData.isBonusAvailable[0] = true;
			break;
		case 2:
			gameData.isBonusAvailable[0] = true;
			gameData.isBonusAvailable[1] = true;
			break;
		case 3:
			gameData.isBonusAvailable[0] = true;
			gameData.isBonusAvailable[1] = true;
			gameData.isBonusAvailable[2] = true;
			break;
		case 4:
			gameData.isBonusAvailable[0] = true;
			gameData.isBonusAvailable[1] = true;
			gameData.isBonusAvailable[2] = true;
			gameData.isBonusAvailable[3] = true;
			break;
		case 5:
			gameData.isBonusAvailable[0] = true;
			gameData.isBonusAvailable[1] = true;
			gameData.isBonusAvailable[2] = true;
			gameData.isBonusAvailable[3] = true;
			gameData.isBonusAvailable[4] = true;
			break;
		case 6:
			gameData.isBonusAvailable[0] = true;
			gameData.isBonusAvailable[1] = true;
			gameData.isBonusAvailable[2] = true;
			gameData.isBonusAvailable[3] = true;
			gameData.isBonusAvailable[4] = true;
			gameData.isBonusAvailable[5] = true;
			break;
		case 7:
			gameData.isBonusAvailable[0] = true;
			gameData.isBonusAvailable[1] = true;
			gameData.isBonusAvailable[2] = true;
			gameData.isBonusAvailable[3] = true;
			gameData.isBonusAvailable[4] = true;
			gameData.isBonusAvailable[5] = true;
			gameData.isBonusAvailable[6] = true;
			break;
		}
		
		gameData.SaveProgress ();
		
		// Available slots show their claim button and hide the dark frame; the rest show the
		// reverse.
		for(int i = 0; i < 7; i++) {
			if(gameData.isBonusAvailable[i]) {
				claimButton[i].SetActive(true);
				frameBlack[i].SetActive(false);
			} else {
				claimButton[i].SetActive(false);
				frameBlack[i].SetActive(true);
			}
		}
	}
	
	void UpdateYouHave() {
		GameData gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
		
		yourCoinsLabel.GetComponent<tk2dTextMesh>().text = gameData.gold.ToString();
		yourCoinsLabel.GetComponent<tk2dTextMesh>().Commit ();
		
		yourDiamondsLabel.GetComponent<tk2dTextMesh>().text = gameData.cash.ToString();
		yourDiamondsLabel.GetComponent<tk2dTextMesh>().Commit ();
		
		gameData.SaveInventory();
	}
	
	void UpdateView() {
		GameData gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
		
		// Claimed slots get a tick, lose the claim text and have the collider disabled so they
		// cannot be claimed twice.
		for(int i = 0; i < 7; i++) {
			if(gameData.isBonusClaimed[i]) {
				checkList[i].SetActive(true);
				textClaim[i].SetActive(false);
				claimButton[i].GetComponent<BoxCollider>().enabled = false;
			}
		}
	}
	
	/// <summary>
	/// type 0 adds point to gold, 1 to cash, other types only log; day is 1-based, so day 3 marks
	/// isBonusClaimed[2], whatever the type.
	/// </summary>
	public void OnClaim(int type, int point, int day) {
		GameData gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
		
		if(type == 0) {
			gameData.gold += point;
		} else if (type == 1) {
			gameData.cash += point;
		} else {
			Debug.Log ("Wrong Type Bonus");
		}
		
		gameData.isBonusClaimed[day-1] = true;
		
		gameData.SaveInventory();
		
		gameData.SaveProgress();
		
		UpdateYouHave();
		
		UpdateView();
	}
}
