/*
 * Tracks the player's kill streak and score during a run and turns them into end-of-run results.
 * Kills arrive as GainCurrency messages, which CalcCombo scales by the current streak bracket.
 * UpdateComboValue and a per-frame countdown decide when a streak breaks. When CountScore is
 * broadcast, OnCountScore folds in the streak, computes bonuses and writes totals, records and
 * flags into GameData, then fires analytics messages and loads the score scene. On death a
 * SaveMeOffer message pauses time and offers up to three revives, paid by video ad or diamonds.
 */
using UnityEngine;
using System.Collections;

public class ScoreCalculator : MonoBehaviour {

	[HideInInspector]
	public GameObject gameData;
	public GameObject objPlayer;
	public GameObject levelController;
	public GameObject floatingScore;
	public GameObject[] floatingMultiplier;
	public int chapter;
	public int level;
	public int stage;
	public float[] chapterModifier;
	public float[] levelModifier;
	public float[] stageModifier;
	public float difficultyModifier;
	public int bonusMultiplierHealth;
	public int bonusMultiplierPowerup;
	public int bonusMultiplierCombo;
	public int bonusMultiplierDistance;
	public int playerScore;
	public int healthBonus;
	public int killBonus;
	public int comboBonus;
	public float distance;
	public int distanceBonus;
	public int powerUpAmt;
	public int powerUpBonus;
	public int playerGainedScore;
	public int playerTotalScore;
	public bool survived;
	public float playerTempScore;
	public int totalCollectiblesKill;

	public int playerComboScore;
	public int killAmt;
	public int totalKillAmt;
	public int maxCombo;
	public int[] killComboAmt;
	public float[] killComboMultiplier;
	public float lastGainTime;
	public float tempScoreTime;
	public bool tempCalc;
	public GameObject saveMeUI;
	public tk2dTextMesh ComboLabel;
	public GameObject ComboIndicator;
	public GameObject notificationText;
	public int saveMeCounter;
	public int diamondCost;
	public tk2dTextMesh diamondCostText;
	public GameObject addDiamondUI;
	private float comboTime;

	private void Awake()
	{
		this.gameData 	= GameObject.FindGameObjectWithTag("Game Data");
		this.objPlayer 	= GameObject.FindGameObjectWithTag("Player Object");

		// UI
		this.ComboIndicator = GameObject.Find("ComboIndicator_Sprite");
		this.ComboLabel = GameObject.Find("ComboIndicator_Label").GetComponent<tk2dTextMesh>();
	}

	private void OnEnable()
	{
		// Each listener added here is removed in OnDisable with the same signature, so a disabled
		// calculator stops reacting to messages.
		Messenger.AddListener("CountScore", OnCountScore);

		Messenger.AddListener<int, float, float>("GainCurrency", OnGainCurrency);
		Messenger.AddListener("ComboBreak", OnComboBreak);

		Messenger.AddListener("SaveMeOffer", SaveMeOffer);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("CountScore", OnCountScore);

		Messenger.RemoveListener<int, float, float>("GainCurrency", OnGainCurrency);
		Messenger.RemoveListener("ComboBreak", OnComboBreak);

		Messenger.RemoveListener("SaveMeOffer", SaveMeOffer);
		
	}

	// Use this for initialization
	void Start () {
		saveMeUI.SetActive(false);
		notificationText.SetActive(false);
		addDiamondUI.SetActive(false);
		// The counter starts at 1, so the first revive costs 1 diamond; only a successful revive
		// raises it.
		saveMeCounter = 1;
		this.ComboIndicator.SetActive(false);


		chapter = gameData.GetComponent<GameData>().chapter;
		level = gameData.GetComponent<GameData>().level;
		stage = gameData.GetComponent<GameData>().stage;

		playerTempScore = 0;

		// Apply Score Modifier
		difficultyModifier = 1;

		// The modifier arrays are indexed directly by chapter, level and stage, and slot 0 is left
		// unset. So chapter and level must be 1 to 4 and stage 1 to 5. With every entry 1,
		// difficultyModifier stays 1.
		chapterModifier = new float[5];
		chapterModifier[1] = 1f;
		chapterModifier[2] = 1f;
		chapterModifier[3] = 1f;
		chapterModifier[4] = 1f;

		levelModifier = new float[5];
		levelModifier[1] = 1f;
		levelModifier[2] = 1f;
		levelModifier[3] = 1f;
		levelModifier[4] = 1f;

		stageModifier = new float[6];
		stageModifier[1] = 1f;
		stageModifier[2] = 1f;
		stageModifier[3] = 1f;
		stageModifier[4] = 1f;
		stageModifier[5] = 1f;
	}

	void OnCountScore()
	{
		// ApplyScore runs first so the running streak counts toward maxCombo and pending combo
		// score reaches playerScore before the bonuses use them.
		ApplyScore();

		// Reset Check for Impossible Bonus
		for (int i = 0; i < gameData.GetComponent<GameData>().socialBonusUsed.Length; i++)
		{
			gameData.GetComponent<GameData>().socialBonusUsed[i] = false;
		}

		// Calculate bonus
		if (gameData.GetComponent<GameData>().isEndless)
		{
			// Endless and survival runs use the same bonus formulas; maxCombo 30 with
			// bonusMultiplierCombo 10 gives a combo bonus of 300.
			this.comboBonus = Mathf.FloorToInt(maxCombo * bonusMultiplierCombo);

			this.powerUpAmt = this.GetComponent<PowerUpController>().gainedPowerUpAmt;
			this.powerUpBonus = Mathf.FloorToInt(this.powerUpAmt * bonusMultiplierPowerup);
			
			// Run distance is halved, so a runDistance of 400 gives distance 200 and, with
			// bonusMultiplierDistance 2, a distance bonus of 400.
			this.distance = this.objPlayer.GetComponent<PlayerController>().runDistance * 0.5f;
			 
			this.distanceBonus = Mathf.FloorToInt(distance * bonusMultiplierDistance);
			
			
			// Health counts in steps of 20, so health 100 with bonusMultiplierHealth 50 gives
			// floor(5 × 50) = 250.
			this.healthBonus = Mathf.FloorToInt((this.objPlayer.GetComponent<PlayerController>().playerHealth / 20f) * bonusMultiplierHealth);
			
			this.difficultyModifier = chapterModifier[chapter] * levelModifier[level] * stageModifier[stage];
		}
	else if (gameData.GetComponent<GameData>().levelSurvive)
		{

			this.comboBonus = Mathf.FloorToInt(maxCombo * bonusMultiplierCombo);

			this.powerUpAmt = this.GetComponent<PowerUpController>().gainedPowerUpAmt;
			this.powerUpBonus = Mathf.FloorToInt(this.powerUpAmt * bonusMultiplierPowerup);
			
			this.distance = this.objPlayer.GetComponent<PlayerController>().runDistance * 0.5f;
			
			this.distanceBonus = Mathf.FloorToInt(distance * bonusMultiplierDistance);
			
			this.healthBonus = Mathf.FloorToInt((this.objPlayer.GetComponent<PlayerController>().playerHealth / 20f) * bonusMultiplierHealth);
			
			this.difficultyModifier = chapterModifier[chapter] * levelModifier[level] * stageModifier[stage];
		}
		else
		{
			this.healthBonus = 0;
			this.comboBonus = 0;
			this.powerUpBonus = 0;
			this.distanceBonus = 0;
		}

		// For example, playerScore 1000 plus bonuses of 250, 300, 0 and 400 gives 1950, which is
		// also added to gold below.
		this.playerGainedScore = playerScore + healthBonus + comboBonus + powerUpBonus + distanceBonus;
		
		gameData.GetComponent<GameData>().healthBonus 			= this.healthBonus;
		gameData.GetComponent<GameData>().comboBonus			= this.comboBonus;
		gameData.GetComponent<GameData>().powerUpBonus			= this.powerUpBonus;
		gameData.GetComponent<GameData>().distance 				= this.distance;
		gameData.GetComponent<GameData>().distanceBonus 		= this.distanceBonus;
		
		gameData.GetComponent<GameData>().playerGainedScore 	= this.playerGainedScore;
		gameData.GetComponent<GameData>().playerScore 			= this.playerScore;
		// Gold accumulates across runs; playerTotalScore mirrors it.
		gameData.GetComponent<GameData>().gold 					+= this.playerGainedScore;
		gameData.GetComponent<GameData>().playerTotalScore		= gameData.GetComponent<GameData>().gold;
		
		// The reward column is (level - 1) * 5 + stage, with five stages per level, so level 2
		// stage 3 reads column 8. The same number goes to analytics below.
		if (maxCombo >= this.GetComponent<LevelController>().comboRewardAmt[chapter, ((level - 1) * 5) + stage])
		{
			gameData.GetComponent<GameData>().comboReward = true;
		}
		else
		{
			gameData.GetComponent<GameData>().comboReward = false;
		}
		
		
		gameData.GetComponent<GameData>().zombiesKilled += totalKillAmt;
		gameData.GetComponent<GameData>().powerUpCollected	+= powerUpAmt;
		
		// Check high score
		if (gameData.GetComponent<GameData>().isEndless)
		{
			// The flag is cleared first, so it ends true only when this run beats the stored
			// distance for chapter 1, 2 or 3.
			gameData.GetComponent<GameData>().endlessHighScore = false;
			
			switch(chapter)
			{
			case 1:
				if (this.distance > gameData.GetComponent<GameData>().endlessRecord1)
				{
					gameData.GetComponent<GameData>().endlessRecord1 = this.distance;
					gameData.GetComponent<GameData>().endlessHighScore = true;
				}
				break;
			case 2:
				if (this.distance > gameData.GetComponent<GameData>().endlessRecord2)
				{
					gameData.GetComponent<GameData>().endlessRecord2 = this.distance;
					gameData.GetComponent<GameData>().endlessHighScore = true;
				}
				break;
			case 3:
				if (this.distance > gameData.GetComponent<GameData>().endlessRecord3)
				{
					gameData.GetComponent<GameData>().endlessRecord3 = this.distance;
					gameData.GetComponent<GameData>().endlessHighScore = true;
				}
				break;
			default:
				break;
			}
		
		}


		// Analytics Checking

		// Determine Level
		int analyticsLevel = 0;

		if(!gameData.GetComponent<GameData>().isEndless)
		{
			// Endless runs report level 0.
			analyticsLevel = (level - 1) * 5 + stage;
		}

		Messenger.Broadcast<int,int>("AnalyticsCheckHealth", chapter, analyticsLevel);
		Messenger.Broadcast<int, int>("AnalyticsCheckWeapon", chapter, analyticsLevel);
		Messenger.Broadcast<int, int>("AnalyticsCheckPerfectRun", chapter, analyticsLevel);
		Messenger.Broadcast<int, int>("AnalyticsCheckComboReward", chapter, analyticsLevel);
		Messenger.Broadcast<int, int>("AnalyticsCheckGoldGained", chapter, analyticsLevel);

		if (gameData.GetComponent<GameData>().isEndless)
		{
			Messenger.Broadcast<int>("AnalyticsCheckEndlessDistance", chapter);
		}

		// Loading the score scene ends this scene, so every GameData write and broadcast must come
		// before this call.
		Application.LoadLevel("RBRScore");
	}

	void OnGainCurrency (int currGained, float posX, float posZ)
	{
		CalcCombo(currGained, posX, posZ);
	}

	void OnComboBreak ()
	{
		// The best streak is kept before the count resets, so maxCombo only ever rises.
		if(killAmt > maxCombo)
		{
			this.maxCombo = killAmt;
		}
		
		this.killAmt = 0;
		this.ComboIndicator.SetActive(false);
	}

	public void UpdateComboValue()
	{
		this.ComboIndicator.SetActive(true);
		// Each kill restarts a 2.5 second window; Update counts it down and LateUpdate breaks the
		// combo when it runs out.
		this.comboTime = 2.5f;
	
		killAmt++;
		totalKillAmt++;

		this.ComboLabel.text = ("x" + this.killAmt.ToString());
		this.ComboLabel.Commit();
		this.ComboLabel.GetComponent<TweenScale>().ResetToBeginning();
		this.ComboLabel.GetComponent<TweenScale>().PlayForward();
	}

	void Update () {
		if(this.comboTime > 0)
		{
			// Time.deltaTime is 0 while Time.timeScale is 0, so the combo window stays frozen
			// while the save-me offer is shown.
			this.comboTime -= Time.deltaTime;
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (saveMeUI.activeSelf)
			{
				OnButtonExit();
			}
		}
	}

	void LateUpdate()
	{
		// While no streak runs, this repeats every frame, each time hiding the indicator and
		// setting killAmt to 0.
		if(this.comboTime <= 0)
		{
			OnComboBreak();
		}
	}
	
	void CalcCombo(int score, float posX, float posZ)
	{
		this.playerTempScore = score;

		// killComboAmt needs at least seven ascending thresholds, since i + 1 reaches 6. A streak
		// falls in bracket i when killComboAmt[i] <= killAmt < killComboAmt[i+1]. With thresholds
		// 0, 10, 20 and killAmt 12, bracket 1 applies and the score is multiplied by
		// killComboMultiplier[1]. If no bracket matches, nothing is added to playerScore, though
		// the floating text still shows the raw score.
		for(int i=0; i<6; i++)
		{
			// if condition met
			if(killAmt >= killComboAmt[i] && killAmt < killComboAmt[i+1])
			{
				// calculate as much as we can for the player gained score
				playerTempScore *= killComboMultiplier[i];
				playerScore += (int)playerTempScore;

				// spawn animation
				if(i > 0)
				{
					// Bracket 0 has no floating multiplier, so bracket i uses prefab i - 1.
					Instantiate(floatingMultiplier[i-1], objPlayer.transform.position, Quaternion.Euler(0, 0, 0));
				}

				// streak reached 100
				if(killAmt >= 100)
				{
					killAmt = 100;
				}
			}
		}
		
		// The text is set on the prefab before Instantiate, so the spawned copy shows this kill's
		// score.
		floatingScore.GetComponent<tk2dTextMesh>().text = playerTempScore.ToString();
		
		if(playerTempScore > 0)
		{
			// Floating text spawns at height 120 over the kill's x and z, turned 90 degrees about
			// x.
			Instantiate(floatingScore, new Vector3(posX, 120, posZ), Quaternion.Euler(90, 0, 0));
		}

		Messenger.Broadcast<int>("CurrencyUpdate", playerScore);
	}

	IEnumerator ScoreTimeDelay()
	{
		while(tempCalc)
		{
			yield return new WaitForSeconds(0.1f);

			// Applies the score on the first 0.1 second poll at which Time.time has reached
			// tempScoreTime + lastGainTime; clearing tempCalc ends the loop.
			if(Time.time - tempScoreTime >= lastGainTime)
			{
				tempCalc = false;
				ApplyScore();
			}
		}
	}

	void ApplyScore()
	{

		if(killAmt > maxCombo)
		{
			this.maxCombo = killAmt;
		}
		
		this.killAmt = 0;
		this.playerScore += this.playerComboScore;
		this.playerTempScore = 0;
		this.playerComboScore = 0;

		Messenger.Broadcast<int>("CurrencyUpdate", playerScore);
		// playerComboScore has just been zeroed, so this message carries 0.
		Messenger.Broadcast<int>("ComboCurrUpdate", playerComboScore);
	}

	public void AddScore(int score, float posX, float posZ)
	{
		// Adds the score as given, with no combo multiplier and no change to the streak.
		this.playerScore += score;
		
		floatingScore.GetComponent<tk2dTextMesh>().text = score.ToString();
		
		if(score > 0)
		{
			Instantiate(floatingScore, new Vector3(posX, 120, posZ), Quaternion.Euler(90, 0, 0));
		}
		
		Messenger.Broadcast<int>("CurrencyUpdate", playerScore);
	}

	void SaveMeOffer()
	{
		Debug.Log("Call SaveMeOffer()");

		AnalyticsManagerRedHead.Instance.AnalyticsGameFeature("Save Me", "usage");
		
		// Revives are offered while saveMeCounter is 1 to 3; after three revives the run ends at
		// once through CountScore. A timeScale of 0 pauses the game behind the offer.
		if(saveMeCounter <= 3)
		{
			SetDataSaveMeOfer();
			saveMeUI.SetActive(true);
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
			Messenger.Broadcast("CountScore");
		}
	}

	void OnButtonVideo()
	{
		Debug.Log("OnButtonVideo");

		// Analytics
		AnalyticsManagerRedHead.Instance.AnalyticsGameFeature("Save Me", "video ads");

		if (AdsManager.Instance.IsVideoReady)
		{
			Debug.Log("Video available");

			// The counter rises here, so the next offer costs one more diamond.
			saveMeCounter++;
			AdsManager.Instance.ShowVideoAd();
			Time.timeScale = 1;
			
			saveMeUI.SetActive(false);
			this.notificationText.SetActive(false);


			TFSM.Instance.SetState (this.objPlayer.GetComponent<PlayerController>(), typeof(PlayerController.Revived));
		}
		else
		{
			Debug.Log("Video is not available");

			DoNotif("video");
		}
	}

	void OnButtonDiamond()
	{
		Debug.Log("OnButtonDiamond");


		// Analytics
		AnalyticsManagerRedHead.Instance.AnalyticsGameFeature("Save Me", "diamond");

		// Cash is truncated to an int before the comparison; the cost equals saveMeCounter as it
		// was when the offer was shown.
		if((int)gameData.GetComponent<GameData>().cash >= this.diamondCost)
		{
			saveMeCounter++;
			gameData.GetComponent<GameData>().cash -= this.diamondCost;
			gameData.GetComponent<GameData>().SaveInventory();
			Time.timeScale = 1;


			saveMeUI.SetActive(false);
			this.notificationText.SetActive(false);
			this.addDiamondUI.SetActive(false);


			TFSM.Instance.SetState (this.objPlayer.GetComponent<PlayerController>(), typeof(PlayerController.Revived));
		}
		else
		{
			Debug.Log("Not Enough Diamonds");

			DoNotif("diamond");
		}
	}

	void OnButtonExit()
	{
		Debug.Log("OnButtonExit");

		saveMeUI.SetActive(false);
		Time.timeScale = 1;
		// CountScore is handled by OnCountScore on this object, which writes the results and
		// leaves the scene.
		Messenger.Broadcast("CountScore");
	}

	void DoNotif(string notifID)
	{
		if(notifID == "video")
		{
			notificationText.GetComponent<tk2dTextMesh>().text = "Video is not available";
		}
		else if (notifID == "diamond")
		{
			notificationText.GetComponent<tk2dTextMesh>().text = "Diamond is not enough";
		}
		else if (notifID == "countdown3s")
		{
			StartCoroutine(CountDown3s());
		}
		else
		{
			Debug.Log("Wrong notifID");
		}

		// The text is committed and shown for every id; an unknown id shows whatever text was last
		// set.
		notificationText.GetComponent<tk2dTextMesh>().Commit();
		notificationText.SetActive(true);
	}

	void SetDataSaveMeOfer()
	{
		// Counters outside 1 to 3 leave the previous cost and label unchanged.
		switch(saveMeCounter)
		{
		case 1:  	
			diamondCostText.text = "1";
			diamondCostText.Commit();
			diamondCost = 1;
			break;

		case 2:
			diamondCostText.text = "2";
			diamondCostText.Commit();
			diamondCost = 2;
			break;

		case 3:
			diamondCostText.text = "3";
			diamondCostText.Commit();
			diamondCost = 3;
			break;

		}
	}

	public IEnumerator CountDown3s()
	{
		int count3s = 3;
		while(count3s > 0)
		{
			// WaitForSeconds uses scaled time, so the countdown stalls while Time.timeScale is 0.
			// "3" shows after the first second, and the revive comes after three seconds.
			yield return new WaitForSeconds(1f);

			this.notificationText.GetComponent<tk2dTextMesh>().text = count3s.ToString();
			this.notificationText.GetComponent<tk2dTextMesh>().Commit();

			count3s--;
		}

		this.notificationText.GetComponent<tk2dTextMesh>().text = "Blast Off!";
		this.notificationText.GetComponent<tk2dTextMesh>().Commit();

		TFSM.Instance.SetState (this.objPlayer.GetComponent<PlayerController>(), typeof(PlayerController.Revived));
	}
}
