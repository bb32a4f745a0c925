/*
 * Runs one play session of a level. Awake finds the player and game-data objects. Start, which
 * Init can call again, reads chapter, level and stage from GameData, builds the distance and combo
 * tables, resets counters and player flags, restarts a one-second stopwatch, and chooses between
 * the television intro and the game UI. After that it reacts to Messenger events for kills, health
 * loss, pause, resume and the end of a dream, and in endless mode FixedUpdate derives the wave
 * from the run distance.
 */
using UnityEngine;
using System.Collections;

public class LevelController : MonoBehaviour {

	public GameObject objPlayer;
	private PlayerController _objPlayer;
	public GameObject gameData;
	private GameData _gameData;

	public GameObject dreamLayer;
	public GameObject dreamBlack;
	public GameObject Television;
	public GameObject[] GameUI;
	//Level ID
	public int chapter;
	public int level;
	public int stage;
	public bool isEndless;
	public int wave;
	
	//Pause
	public bool gamePaused;

	//Completion Distance
	[HideInInspector] public float[,] completionDistance;
	/// <summary>
	/// Like completionDistance, this table is indexed [chapter, (level - 1) * 5 + stage] within
	/// bounds of 5 by 16, so level 2 stage 3 reads column 8. A chapter outside 0 to 4 or a column
	/// outside 0 to 15 throws IndexOutOfRangeException.
	/// </summary>
	[HideInInspector] public int[,] comboRewardAmt;
	
	//Counters
	public int closeEnemiesAmt;
	public int enemiesKilled;
	
	//Timer
	public bool stopWatch;
	public int timeSeconds;

	/// <summary>
	/// These tag lookups feed Start, which repeats only the player lookup, and only if this one
	/// returned null.
	/// </summary>
	void Awake () {
		
		//Find Objects
		objPlayer = GameObject.FindGameObjectWithTag("Player Object");
		gameData = GameObject.FindGameObjectWithTag("Game Data");

		//Limit FPS to 30
		Application.targetFrameRate = 30;
	}

	/// <summary>
	/// Unity calls Start once per component, so this is the way to repeat the whole reset,
	/// including the ad counter and the stopwatch restart.
	/// </summary>
	public void Init() {
		Start();
	}

	void Start (){
		
		//Ad counter
		CountAdsTrigger();
		
		 // reset the timescale
		Time.timeScale = 1f;
		
		// clear the coroutine manager
		CoroutineManager.DestroyAllCoroutines();
		
		// turn off auto sleep of the phone
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		//Setup Objects
		if(objPlayer == null) {
			objPlayer = GameObject.FindGameObjectWithTag("Player Object");
		}
		_objPlayer = objPlayer.GetComponent<PlayerController>();
		_gameData = gameData.GetComponent<GameData>();
		
		//Setup level
		chapter = _gameData.chapter;
		level = _gameData.level;
		stage = _gameData.stage;

		dreamBlack.SetActive(false);
		
		//Setup Reward;
		_gameData.collectiblesGained = 0;
		
		if (chapter == 1 && level == 1 && stage == 1) {
			AudioController.StopMusic();
			dreamLayer.SetActive(true);
		} else if (_gameData.isNightmareMode == true) {
			dreamLayer.SetActive(true);
		} else {
			dreamLayer.SetActive(false);
		}
		
		//Setup Combo Reward
		InitializeDistance();
		InitializeComboReward();
			
		//Assign specific level settings;		
		isEndless = _gameData.isEndless;
		
		//Reset Stage Completion
		if (isEndless) {
			// In endless mode FixedUpdate overwrites this with runDistance / 500 + 1, so the 0
			// lasts only until the next physics step.
			wave = 0;
			// Both tables were just rebuilt as new arrays, so this zeroing has to come after them
			// or the stage's values would return; chapter 1, level 3, stage 5 clears column 15.
			completionDistance[chapter, (level - 1) * 5 + stage] = 0;
			comboRewardAmt[chapter, (level - 1) * 5 + stage] = 0;
		}
		
		//Reset Perfect Run Condition
		_gameData.perfectRun = true;
		
		//Reset Counters
		enemiesKilled = 0;
		closeEnemiesAmt = 0;
		objPlayer.transform.position = new Vector3(0,100, -100);
		
		//Reset Player
		_objPlayer.startingLevel = true;
		_objPlayer.completingLevel = false;
		_objPlayer.levelComplete = false;
		
		//Watch
		stopWatch = true;
		// Init runs this again in an endless run, so the watch already counting is replaced.
		StopCoroutine("StopWatch");
		// StopCoroutine can find a coroutine by name only if it was started with the string form,
		// which is why both calls pass "StopWatch" as text.
		StartCoroutine("StopWatch");

		// Endless, mini-game, nightmare and 1-1-1 runs show the game UI at once. Any other run
		// shows the television and keeps GameUI hidden until HideTelevision is called.
		if (_gameData.isEndless || _gameData.isMiniGame ||_gameData.isNightmareMode || (_gameData.chapter == 1 && _gameData.level == 1 && _gameData.stage == 1)) {
			Television.SetActive(false);
			HideShowUI(true);
		} else {
			Television.SetActive(true);
			HideShowUI(false);
		}
	}

	void HideShowUI(bool value){
		for(int i = 0; i < GameUI.Length; i++) {
			GameUI[i].SetActive(value);
		}
	}

	/// <summary>
	/// Only reactivates GameUI; the Television object is left as it is.
	/// </summary>
	public void HideTelevision() {
		HideShowUI(true);
	}
	
	#region Messenger - Event Listener
	
	void OnEnable() {
		Messenger.AddListener("EnemyKilled", OnEnemyKilled);
		Messenger.AddListener("PlayerLoseHealth", OnPlayerLoseHealth);
		Messenger.AddListener<bool>("PauseGame", OnPauseGame);
		Messenger.AddListener("ResumeGame", OnResumeGame);
		Messenger.AddListener("EndDream", OnEndDream);
		Messenger.AddListener("EndlessTransition", OnEndlessTransition);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("EnemyKilled", OnEnemyKilled);
		Messenger.RemoveListener("PlayerLoseHealth", OnPlayerLoseHealth);
		Messenger.RemoveListener<bool>("PauseGame", OnPauseGame);
		Messenger.RemoveListener("ResumeGame", OnResumeGame);
		Messenger.RemoveListener("EndDream", OnEndDream);
		Messenger.RemoveListener("EndlessTransition", OnEndlessTransition);
	}

	void OnEndlessTransition() {
		UtilPlayer.DebugMethod("Endless Mode Transition");
	}

	void FixedUpdate () {
		if (isEndless) {
			// The cast binds before the division, so this is integer division: a runDistance of
			// 1234.5 gives 1234 / 500 = 2, plus 1, which is wave 3.
			wave =  (int)_objPlayer.runDistance / 500 + 1;
		}
	}
	
	void OnEndDream() {

		StartCoroutine(EndDream());
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so neither wait advances while OnPauseGame holds timeScale
	/// at 0. After 5 s the black overlay starts its AnimateAlpha animation, and after 5 s more the
	/// level counts as survived and CountScore is broadcast.
	/// </summary>
	IEnumerator EndDream() {
		yield return new WaitForSeconds(5f);
		dreamBlack.SetActive(true);
		dreamBlack.GetComponent<AnimateAlpha>().isAnimating = true;
		yield return new WaitForSeconds(5f);
		_gameData.levelSurvive = true;
		Messenger.Broadcast("CountScore");
	}
	
	/// <summary>
	/// Disables firing and sets both completion flags on the player; no Messenger event here calls
	/// this public method.
	/// </summary>
	public void OnLevelComplete() {
		stopWatch = false;
		Debug.Log ("LEVEL IS COMPLETE YOLOOOO");
		//Disable player stuffs
		objPlayer.GetComponent<PlayerFire>().fireActive = false;
		_objPlayer.completingLevel = true;
		_objPlayer.levelComplete = true;
	}
	
	void OnEnemyKilled() {
		enemiesKilled++;
	}
	
	/// <summary>
	/// The flag is checked only before each wait, so clearing it mid-wait still lets one more
	/// second be counted.
	/// </summary>
	IEnumerator StopWatch() {
		while(stopWatch) {
			yield return new WaitForSeconds(1.0f);
			timeSeconds++;
			Debug.LogWarning(timeSeconds);
		}
	}
	
	void OnPauseGame(bool show) {
		// if the game is paused, dont do it again
		Debug.Log ("Game is paused");
		// The gamePaused guard turns repeated PauseGame events into no-ops, and the show flag is
		// used only by the UI listener. At timeScale 0, FixedUpdate stops running and scaled waits
		// such as StopWatch halt.
		if (gamePaused == false)
		{
			// the game is now paused
			gamePaused = true;
			
			// pause all coroutines
			CoroutineManager.PauseAllCoroutines();
			
			Time.timeScale = 0f;
		}
	}
	
	void OnResumeGame() {
		// if the game is not paused, dont do it again
		if (gamePaused == true)
		{
			// the game is not paused
			gamePaused = false;
			
			// resume all coroutines
			CoroutineManager.ResumeAllCoroutines();

			Time.timeScale = 1f;
		}
	}
	
	void OnPlayerLoseHealth() {
		// Hits taken while the player is in the dream state do not cost the perfect run.
		if(!_objPlayer.isDream) {
			_gameData.perfectRun = false;
		}
	}

	void InitializeDistance() {
		// The table is rebuilt on every Start. Row 0 and column 0 are never set and stay 0, and
		// index 15 is 0 in every chapter.
		completionDistance = new float[5,16];
		
		//Chapter 1
		completionDistance[1,1] = 100f;
		completionDistance[1,2] = 250f;
		completionDistance[1,3] = 250f;
		completionDistance[1,4] = 250f;
		completionDistance[1,5] = 250f;
		completionDistance[1,6] = 250f;
		completionDistance[1,7] = 250f;
		completionDistance[1,8] = 250f;
		completionDistance[1,9] = 250f;
		completionDistance[1,10] = 250f;
		completionDistance[1,11] = 250f;
		completionDistance[1,12] = 250f;
		completionDistance[1,13] = 250f;
		completionDistance[1,14] = 250f;
		completionDistance[1,15] = 0f;
		
		//Chapter 2
		completionDistance[2,1] = 300f;
		completionDistance[2,2] = 300f;
		completionDistance[2,3] = 300f;
		completionDistance[2,4] = 300f;
		completionDistance[2,5] = 300f;
		completionDistance[2,6] = 300f;
		completionDistance[2,7] = 300f;
		completionDistance[2,8] = 300f;
		completionDistance[2,9] = 300f;
		completionDistance[2,10] = 300f;
		completionDistance[2,11] = 300f;
		completionDistance[2,12] = 300f;
		completionDistance[2,13] = 300f;
		completionDistance[2,14] = 300f;
		completionDistance[2,15] = 0f;
		
		//Chapter 3
		completionDistance[3,1] = 400f;
		completionDistance[3,2] = 400f;
		completionDistance[3,3] = 400f;
		completionDistance[3,4] = 400f;
		completionDistance[3,5] = 400f;
		completionDistance[3,6] = 400f;
		completionDistance[3,7] = 400f;
		completionDistance[3,8] = 400f;
		completionDistance[3,9] = 400f;
		completionDistance[3,10] = 400f;
		completionDistance[3,11] = 400f;
		completionDistance[3,12] = 400f;
		completionDistance[3,13] = 400f;
		completionDistance[3,14] = 400f;
		completionDistance[3,15] = 0f;
		
		//Chapter 4
		completionDistance[4,1] = 300f;
		completionDistance[4,2] = 300f;
		completionDistance[4,3] = 300f;
		completionDistance[4,4] = 300f;
		completionDistance[4,5] = 300f;
		
		completionDistance[4,6] = 400f;
		completionDistance[4,7] = 400f;
		completionDistance[4,8] = 400f;
		completionDistance[4,9] = 400f;
		completionDistance[4,10] = 400f;
		completionDistance[4,11] = 400f;
		completionDistance[4,12] = 400f;
		completionDistance[4,13] = 400f;
		completionDistance[4,14] = 400f;
		completionDistance[4,15] = 0f;
	}

	void InitializeComboReward() {
		// Row 0 is set only at indices 1 to 3, all to 0, which equals the array's default.
		comboRewardAmt = new int[5,16];
		
		//Chapter Tutorial
		comboRewardAmt[0,1] = 0;
		comboRewardAmt[0,2] = 0;
		comboRewardAmt[0,3] = 0;
		
		//Chapter 1
		comboRewardAmt[1,1] = 8;
		comboRewardAmt[1,2] = 8;
		comboRewardAmt[1,3] = 12;
		comboRewardAmt[1,4] = 12;
		comboRewardAmt[1,5] = 12;
		comboRewardAmt[1,6] = 12;
		comboRewardAmt[1,7] = 12;
		comboRewardAmt[1,8] = 12;
		comboRewardAmt[1,9] = 12;
		comboRewardAmt[1,10] = 12;
		comboRewardAmt[1,11] = 12;
		comboRewardAmt[1,12] = 12;
		comboRewardAmt[1,13] = 12;
		comboRewardAmt[1,14] = 12;
		comboRewardAmt[1,15] = 12;
		
		//Chapter 2
		comboRewardAmt[2,1] = 15;
		comboRewardAmt[2,2] = 15;
		comboRewardAmt[2,3] = 15;
		comboRewardAmt[2,4] = 15;
		comboRewardAmt[2,5] = 15;
		comboRewardAmt[2,6] = 15;
		comboRewardAmt[2,7] = 15;
		comboRewardAmt[2,8] = 15;
		comboRewardAmt[2,9] = 15;
		comboRewardAmt[2,10] = 15;
		comboRewardAmt[2,11] = 15;
		comboRewardAmt[2,12] = 15;
		comboRewardAmt[2,13] = 15;
		comboRewardAmt[2,14] = 15;
		comboRewardAmt[2,15] = 15;
		
		//Chapter 3
		comboRewardAmt[3,1] = 20;
		comboRewardAmt[3,2] = 20;
		comboRewardAmt[3,3] = 20;
		comboRewardAmt[3,4] = 20;
		comboRewardAmt[3,5] = 20;
		comboRewardAmt[3,6] = 20;
		comboRewardAmt[3,7] = 20;
		comboRewardAmt[3,8] = 20;
		comboRewardAmt[3,9] = 20;
		comboRewardAmt[3,10] = 20;
		comboRewardAmt[3,11] = 20;
		comboRewardAmt[3,12] = 20;
		comboRewardAmt[3,13] = 20;
		comboRewardAmt[3,14] = 20;
		comboRewardAmt[3,15] = 20;
		
		//Chapter 4
		comboRewardAmt[4,1] = 20;
		comboRewardAmt[4,2] = 20;
		comboRewardAmt[4,3] = 20;
		comboRewardAmt[4,4] = 20;
		comboRewardAmt[4,5] = 20;
		comboRewardAmt[4,6] = 25;
		comboRewardAmt[4,7] = 25;
		comboRewardAmt[4,8] = 25;
		comboRewardAmt[4,9] = 25;
		comboRewardAmt[4,10] = 25;
		comboRewardAmt[4,11] = 25;
		comboRewardAmt[4,12] = 25;
		comboRewardAmt[4,13] = 25;
		comboRewardAmt[4,14] = 25;
		comboRewardAmt[4,15] = 25;
	}
	#endregion
	 
	 /// <summary>
	 /// Runs on every Start, so each level start or Init call adds one to the shared counter and
	 /// saves progress at once.
	 /// </summary>
	 void CountAdsTrigger() {
		Debug.Log ("adsTriggerCounter +1");
		GameData.Instance.adsTriggerCounter++;
		GameData.Instance.SaveProgress();
		Debug.Log ("adsTriggerCounter = " + GameData.Instance.adsTriggerCounter);
	}
}
