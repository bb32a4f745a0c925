/*
 * Keeps the in-game HUD in step with Messenger events: the ammo, score and collectible labels, a
 * short screen blink on damage, the status portrait, the pause button and screen, and the stage
 * label. Awake finds most objects by name or tag. Start caches their components and reads the
 * LevelController on the same GameObject for the stage label. Most handlers ignore their payload
 * and re-read values from the player, score or game-data components.
 */
using UnityEngine;
using System.Collections;

public class UIController : MonoBehaviour {

	//Action Reference
	public GameObject objPlayer;
	private PlayerController _objPlayer;

	public GameObject[] allUI;
	public GameObject ammo;
	private tk2dTextMesh ammoLabel;
	public GameObject currency;
	private tk2dTextMesh currencyLabel;
	public GameObject collectibles;
	private tk2dTextMesh collectiblesLabel;
	public GameObject objLevel;
	public GameObject gameData;
	private GameData _gameData;
	private LevelController _levelController;
	public GameObject screenBlink;
	public GameObject CollectiblesIndicator;
	public GameObject statusPortrait;
	private tk2dSprite _statusPotrait;
	public GameObject stageIndicator;
	public GameObject pauseButton;
	public GameObject pauseScreen;

	public bool isTempPortrait;
	public float portraitChangeTime;
	public GameObject labelStage;
	public bool gamePaused;
	public tk2dSpriteCollectionData spriteCollectionPortrait;
	public int spriteID;


	/// <summary>
	/// ammo, statusPortrait, stageIndicator, pauseButton, pauseScreen and labelStage are not looked
	/// up here, so they must already be assigned for Start and the handlers to work.
	/// </summary>
	void Awake(){
		screenBlink = GameObject.Find("screenBlink");
		currency = GameObject.Find("labelCurrency");
		collectibles = GameObject.Find("CollectiblesIndicator_Label");
		objPlayer = GameObject.FindGameObjectWithTag("Player Object");
		objLevel = GameObject.FindGameObjectWithTag("Level Controller");
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		CollectiblesIndicator = GameObject.Find("CollectiblesIndicator_Sprite");




		
	}
	
	// Use this for initialization
	void Start (){
		//Setup object
		ammoLabel = ammo.GetComponent<tk2dTextMesh>();
		currencyLabel = currency.GetComponent<tk2dTextMesh>();
		_gameData = gameData.GetComponent<GameData>();
		collectiblesLabel = collectibles.GetComponent<tk2dTextMesh>();
		_levelController = this.GetComponent<LevelController>();
		_statusPotrait = statusPortrait.GetComponent<tk2dSprite>();
		_objPlayer = objPlayer.GetComponent<PlayerController>();
		// This mirrors the television test in LevelController, except that stage <= 1 also matches
		// a stage of 0.
		if(_gameData.isNightmareMode || _gameData.isEndless || _gameData.isMiniGame || ((_gameData.stage <= 1 && _gameData.chapter == 1 && _gameData.level == 1 ))) {
			CollectiblesIndicator.SetActive(false);
		}

		// Depends on the LevelController's isEndless and stage values, which that controller
		// copies from GameData in its own Start.
		CheckStage(_levelController.chapter,_levelController.level,_levelController.stage);
		
		//Setup instances		
		pauseScreen.SetActive(false);
		screenBlink.SetActive(false);
	}
	
	void OnEnable() {
		Messenger.AddListener("PlayerLoseHealth", OnPlayerLoseHealth);
		Messenger.AddListener("PlayerGainHealth", OnPlayerGainHealth);
		Messenger.AddListener<int>("PlayerFire", OnAmmoUpdate);
		Messenger.AddListener<int>("PlayerReload", OnAmmoUpdate);
		Messenger.AddListener<int>("CurrencyUpdate", OnCurrencyUpdate);
		Messenger.AddListener("CollectiblesUpdate", OnCollectiblesUpdate);
		Messenger.AddListener<int,float>("ChangeStatusPortrait", OnChangeStatusPortrait);
		Messenger.AddListener("PlayerStartFire", OnPlayerStartFire);
		
		Messenger.AddListener<bool>("PauseGame", OnPauseGame);
		Messenger.AddListener("ResumeGame", OnResumeGame);
		Messenger.AddListener("EndDream", OnEndDream);
		Messenger.AddListener("UpdateCombo", OnComboUpdate);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("PlayerLoseHealth", OnPlayerLoseHealth);
		Messenger.RemoveListener("PlayerGainHealth", OnPlayerGainHealth);
		Messenger.RemoveListener<int>("PlayerFire", OnAmmoUpdate);
		Messenger.RemoveListener<int>("PlayerReload", OnAmmoUpdate);
		Messenger.RemoveListener<int>("CurrencyUpdate", OnCurrencyUpdate);
		Messenger.RemoveListener("CollectiblesUpdate", OnCollectiblesUpdate);
		Messenger.RemoveListener<int,float>("ChangeStatusPortrait", OnChangeStatusPortrait);
		Messenger.RemoveListener("PlayerStartFire", OnPlayerStartFire);
		Messenger.RemoveListener<bool>("PauseGame", OnPauseGame);
		Messenger.RemoveListener("ResumeGame", OnResumeGame);
		Messenger.RemoveListener("EndDream", OnEndDream);
		Messenger.RemoveListener("UpdateCombo", OnComboUpdate);
	}
	
	void OnComboUpdate () {
	}
	
	void OnPlayerLoseHealth() {
		Debug.Log ("LOSE HEALTH UI UPDATE");
		StartCoroutine(ScreenBlink(0.1f));
	}
	
	void OnPlayerGainHealth(){
		CheckStatusPortrait();
	}
	
	/// <summary>
	/// The amt argument is ignored; the label always shows PlayerFire.ammo as it is when the event
	/// arrives.
	/// </summary>
	void OnAmmoUpdate(int amt){
		ammoLabel.text = objPlayer.GetComponent<PlayerFire>().ammo.ToString();
		ammoLabel.Commit ();
	}
	
	/// <summary>
	/// Also ignores amt and shows ScoreCalculator.playerScore from the level object.
	/// </summary>
	void OnCurrencyUpdate(int amt){
		currencyLabel.text = objLevel.GetComponent<ScoreCalculator>().playerScore.ToString();
		currencyLabel.Commit();
	}
	
	/// <summary>
	/// Restarting the tween from its beginning replays the scale pulse on every update, even
	/// mid-play. Nightmare mode skips the label entirely.
	/// </summary>
	void OnCollectiblesUpdate(){
		if(!_gameData.isNightmareMode) {
			collectiblesLabel.text = _gameData.collectiblesGained.ToString() + " / 5";
			collectiblesLabel.Commit();
			CollectiblesIndicator.GetComponent<TweenScale>().ResetToBeginning();
			CollectiblesIndicator.GetComponent<TweenScale>().PlayForward();
		}
	}
	
	IEnumerator ScreenBlink(float duration) {
		screenBlink.SetActive(true);
		yield return new WaitForSeconds(duration);
		screenBlink.SetActive(false);
	}
	
	//Coroutine for status portrait based on situation
	void OnChangeStatusPortrait(int status, float duration) {
		StartCoroutine(StatusPortrait(status, duration));
	}
	
	//0 healthy, 1 critical, 2 hit(idea: airstrike, bounce shot), 3 smile(idea: last enemy)
	IEnumerator StatusPortrait(int status, float duration) {
		// A status outside 0 to 3 leaves spriteID unchanged, so the previous portrait is
		// reapplied.
		if (status == 0) {
			spriteID = _statusPotrait.GetSpriteIdByName("portrait_healthy");
		} else if (status == 1) {
			spriteID = _statusPotrait.GetSpriteIdByName("portrait_critical");
		} else if (status == 2) {
			spriteID = _statusPotrait.GetSpriteIdByName("portrait_hit");
		} else if (status == 3) {
			spriteID = _statusPotrait.GetSpriteIdByName("portrait_smile");
		}

		_statusPotrait.spriteId = spriteID;

		// Every call restamps this time, even one that starts no loop. If a 2 s portrait starts at
		// t = 0 and a 3 s one arrives at t = 1, only the first loop runs, with its 2 s, and it
		// reverts at t >= 3.
		portraitChangeTime = Time.time;
		
		if(duration > 0 && !isTempPortrait) {
			isTempPortrait = true;
			
			// Polling every 0.1 s lets the revert land up to 0.1 s late. CheckStatusPortrait then
			// sets a lasting portrait based on health.
			while(isTempPortrait) {
				yield return new WaitForSeconds(0.1f);
				
				if(Time.time >= portraitChangeTime + duration) {
					isTempPortrait = false;
					CheckStatusPortrait();
				}
			}
		}
	}
	
	void CheckStatusPortrait() {
		// Health above 20 shows healthy and 20 or below shows critical. A duration of 0 keeps the
		// portrait until the next change.
		if (_objPlayer.playerHealth > 20f) {
			StartCoroutine(StatusPortrait(0, 0.0f));
		} else {
			StartCoroutine(StatusPortrait(1, 0.0f));
		}
	}
	
	/// <summary>
	/// Any pause hides the pause button, but the pause screen opens only when show is true; the
	/// guard ignores repeated pauses.
	/// </summary>
	void OnPauseGame(bool show) {
		// if the game is paused, dont do it again
		if (gamePaused == false)
		{
			// the game is now paused
			gamePaused = true;
			
			pauseButton.SetActive(false);
			
			// and show the pause screen UI
			if (show)
			{
				pauseScreen.SetActive(true);
			}
		}
	}
	
	void OnResumeGame() {
		// if the game is not paused, dont do it again
		if (gamePaused == true)
		{
			// the game is not paused
			gamePaused = false;
			
			pauseButton.SetActive(true);
			
			pauseScreen.SetActive(false);
		}
	}

	//Check Stage number
	void CheckStage(int chapter, int level, int stage) {
		if(_levelController.isEndless == true) {
			labelStage.GetComponent<tk2dTextMesh>().text = "ENDLESS RUN";
		} else {
			// Chapter 2, level 3, stage 1 gives 2 + "-" + (2 * 5 + 1), which shows "2-11".
			labelStage.GetComponent<tk2dTextMesh>().text = chapter.ToString() + "-" + ((level-1)*5 + stage) ;
		}
		labelStage.GetComponent<tk2dTextMesh>().Commit();
	}
	
	void OnPlayerStartFire() {
		// A new indicator instance is created each time PlayerStartFire is broadcast.
		Instantiate(stageIndicator, new Vector3(0,-120, 120), Quaternion.Euler(0f, 0f, 0f));
	}
	
	/// <summary>
	/// Hides every allUI entry and the pause screen; no code here turns them back on.
	/// </summary>
	void OnEndDream() {
		foreach(GameObject UI in allUI){
			UI.SetActive(false);
		}
		pauseScreen.SetActive(false);
	}
}
