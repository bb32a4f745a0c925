using UnityEngine;

/// <summary>
/// The player's state, shared by every scene, on the object tagged "Game Data". What it saves
/// and loads with ES2 comes from SaveController; the rest lasts for the run.
/// </summary>
public class GameData : SaveController {
	public static GameData Instance;
	
	public int cutsceneNum;
	public int previousScene;
	public int currentProgression;
	public bool isNightmareMode;
	public bool isEndless;
	public bool isMiniGame;
	public bool reverse;
	public bool[] newItems = new bool[20];
	public bool allowSecondaryCat;
	public int boost;
	
	// Results of the last run
	public bool levelSurvive;
	public bool perfectRun;
	public bool comboReward;
	public int collectiblesGained;
	public float distance;
	public int playerScore;
	public int playerGainedScore;
	public int playerTotalScore;
	public int comboBonus;
	public int powerUpBonus;
	public int healthBonus;
	public int distanceBonus;
	public bool endlessHighScore;
	
	// Rewards
	public int nightmareStageCompleteCounter;
	public bool[] socialBonusUsed = new bool[2];
	public bool isAlreadyRateUs;
	public bool isAlreadyLogoutGPG;
	
	void Awake() {
		Instance = this;
		// Sizes that SaveController copies: 4 weapons, 15 upgrades, and stages 1 to 60 (slot 0 unused).
		weaponLevels = new int[4];
		upgradeLevels = new int[15];
		starSystem = new int[61];
		DiamondSystem = new int[61];
	}
	
	void OnApplicationQuit() {
		SaveOptions();
	}
}
