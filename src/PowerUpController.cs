using UnityEngine;
using System.Collections;

/// <summary>
/// Picks power-up drops, keeps the inventory slots and runs the effects. It also owns
/// damageMultiplier, which PlayerFire reads on every shot.
/// </summary>
public class PowerUpController : MonoBehaviour {
	/*
		Power Up
		0 - NONE 
		1 - Speed Boost		4
		2 - Distraction		5
		3 - Bomb			6
		4 - Healing			
		5 - Damage Boost
		6 - Flamethrower	9
	*/

	public GameObject gameData;

	public GameObject objPlayer;
	public GameObject[] powerUpSlots;
	public GameObject[] powerUpButtons;
	public GameObject[] powerUpSprites;
	public GameObject[] floatingPowerUp;

	public GameObject melee;
	public GameObject effectItemGain;
	public GameObject healing;
	public GameObject distraction;
	public GameObject explosion;

	// Miscellaneous
	public GameObject textDoubleDamage;

	// Power Ups Attributes
	public float healingAmt;
	public float damageGainTime;
	public bool isDamageBoosted;
	public float damageMultiplier;
	public float damageMultiplierBonus;		// Fixed value of 100% bonus for damage boost
	public float damageDuration;			// Fixed value of 10 seconds of duration for damage boost
	public float scoreMultiplier;
	public float scoreMultiplierDuration;

	public int gainedPowerUpAmt;

	// Inventory
	public int slotSize;
	/// <summary>
	/// Each entry is a power-up type; 0 means empty.
	/// </summary>
	public int[] slots;

	// Available Power Up Injection
	public bool[] possiblePowerUps;
	public int possiblePowerUpAmt;
	public int[] availablePowerUps;
	public int gainedPowerUp;

	public int conversionValue;			// Power Up will be convert to score if inventory is full

	// Flamethrower
	public int flamethrowerActive;

	// Level Detail
	public int chapter;
	public int level;
	public int stage;
	public int progression = 0;


	public tk2dSpriteCollectionData spriteCollection;
	public int spriteID;

	public GameObject MaySpecial;
	public tk2dSpriteAnimator MaySpecialAnim;
	public tk2dSprite throwedItem;
	private string throwedItemName;

	void Awake(){
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		objPlayer = GameObject.FindGameObjectWithTag("Player Object");
		MaySpecial = GameObject.Find("MaySpecial");
	}

	void OnEnable(){
		Messenger.AddListener<float, float>("GeneratePowerUp", new Callback<float, float>(OnGeneratePowerUp));
		Messenger.AddListener<int>("ReceivePowerUp", new Callback<int>(OnReceivePowerUp));
		Messenger.AddListener<int>("UsePowerUp", new Callback<int>(OnUsePowerUp));
		Messenger.AddListener<float>("ActivateDamageBoost", new Callback<float>(OnActivateDamageBoost));
		Messenger.AddListener<float> ("ActivateScoreMultiplier", new Callback<float>(OnActivateScoreMultiplier));
		Messenger.AddListener("PlayerStartFire", new Callback(OnPlayerStartFire));
	}

	void OnDisable(){
		Messenger.RemoveListener<float, float>("GeneratePowerUp", new Callback<float, float>(OnGeneratePowerUp));
		Messenger.RemoveListener<int>("ReceivePowerUp", new Callback<int>(OnReceivePowerUp));
		Messenger.RemoveListener<int>("UsePowerUp", new Callback<int>(OnUsePowerUp));
		Messenger.RemoveListener<float>("ActivateDamageBoost", new Callback<float>(OnActivateDamageBoost));
		Messenger.RemoveListener<float> ("ActivateScoreMultiplier", new Callback<float>(OnActivateScoreMultiplier));
		Messenger.RemoveListener("PlayerStartFire", new Callback(OnPlayerStartFire));
	}

	// Use this for initialization
	void Start () {
		MaySpecialAnim = MaySpecial.GetComponentInChildren<tk2dSpriteAnimator>();

		chapter = gameData.GetComponent<GameData>().chapter;
		level = gameData.GetComponent<GameData>().level;
		stage = gameData.GetComponent<GameData>().stage;
		progression = gameData.GetComponent<GameData>().progression;

		// Set up the powerup slot
		slotSize = gameData.GetComponent<GameData>().upgradeLevels[2];
		// The slot objects are handled as three, so slotSize must not exceed 3.
		slots = new int[slotSize];
		for(int i = 0; i < 3; i++){
			powerUpSlots[i].SetActive(false);
		}
		for(int i = 0; i < slotSize; i++){
			powerUpSlots[i].SetActive(true);
			slots[i] = 0;
			powerUpButtons[i].SetActive(false);
		}

		// Turn on melee button if exist
		if(gameData.GetComponent<GameData>().upgradeLevels[3] > 0){
			melee.SetActive(true);
		}
		else{
			melee.SetActive(false);
		}

		// Setup the rest of the power ups settings
		gainedPowerUpAmt = 0;

		healingAmt = 20;

		damageMultiplier = 1;
		damageMultiplierBonus = 2f;
		damageDuration = 10f;

		scoreMultiplier = 1f;
		scoreMultiplierDuration = 10f;

		conversionValue = 200;

		// Allocate the available Power Up to the 
		AssignPossiblePowerUp();
		CountPossiblePowerUp();
		AssignAvailablePowerUp();
	}

	void OnPlayerStartFire(){
		// When the stage begins, check for boost status
		// if boosted, add the boosted power up to the player slots
		if(gameData.GetComponent<GameData>().boost > 0){
			// Boosts 1–4 map to the same type, and 5 and above shift up by one, so boost 5 gives
			// the flamethrower (6) rather than the damage boost (5).
			if(gameData.GetComponent<GameData>().boost < 5){
				gainedPowerUp = gameData.GetComponent<GameData>().boost;
				// Set first because OnReceivePowerUp stores gainedPowerUp, not its argument, in
				// the slot.
				OnReceivePowerUp(gameData.GetComponent<GameData>().boost);
			}
			else{
				gainedPowerUp = gameData.GetComponent<GameData>().boost + 1;
				OnReceivePowerUp(gameData.GetComponent<GameData>().boost + 1);
			}
			// Cleared so a boost is granted only once.
			gameData.GetComponent<GameData>().boost = 0;
		}
	}

	void AssignPossiblePowerUp(){
		// Indexed by power-up type; index 0 (NONE) stays false.
		possiblePowerUps = new bool[7];
		// Initialize all powerups unavailable
		for(int i = 0; i < possiblePowerUps.Length; i++){
			possiblePowerUps[i] = false;
		}

		// Check whether there use any powerups during the stage
		// if yes then make it available on random list

		// Speed boost - Check array[4]
		if(gameData.GetComponent<GameData>().upgradeLevels[4] > 0){
			possiblePowerUps[1] = true;
		}

		// Distraction - Check array[5]
		if(gameData.GetComponent<GameData>().upgradeLevels[5] > 0){
			possiblePowerUps[2] = true;
		}

		// Bomb - Check array[6]
		if(gameData.GetComponent<GameData>().upgradeLevels[6] > 0){
			possiblePowerUps[3] = true;
		}

		// Healing - Check array[4]
		if(gameData.GetComponent<GameData>().upgradeLevels[4] > 0){
			possiblePowerUps[4] = true;
		}

		// Damage Boost - Check array[4]
		if(gameData.GetComponent<GameData>().upgradeLevels[4] > 0){
			possiblePowerUps[5] = true;
		}

		// Flamethrower - Check array[9]
		if(gameData.GetComponent<GameData>().upgradeLevels[9] > 0){
			possiblePowerUps[6] = true;
		}
	}

	void CountPossiblePowerUp(){
		// Basically storing the values of allocated 
		possiblePowerUpAmt = 0;
		for(int i = 0; i < possiblePowerUps.Length; i++){
			if(possiblePowerUps[i]){
				possiblePowerUpAmt++;
			}
		}
	}

	void AssignAvailablePowerUp(){
		// Allocate the ready-to-deploy powerup available from the allocated list
		availablePowerUps = new int[possiblePowerUpAmt];

		int activePowerUp = 0;
		for(int i = 0; i < possiblePowerUps.Length; i++){
			if(possiblePowerUps[i]){
				availablePowerUps[activePowerUp] = i;
				activePowerUp++;
			}
		}
	}

	void OnGeneratePowerUp(float posX, float posZ){
		// With no power-up unlocked yet, the carrier leaves nothing.
		if(possiblePowerUpAmt == 0) return;
		gainedPowerUp = availablePowerUps[Random.Range(0, possiblePowerUpAmt)];

		ShowFloatingPowerUp(gainedPowerUp, posX, posZ);
	}

	void ShowFloatingPowerUp(int type, float posX, float posZ){
		// Healing and damage boost always use level-1 art; the others use upgrade level type+3,
		// e.g. speed 1→[4] and flamethrower 6→[9].
		if(type == 4 || type == 5){
			Instantiate(Resources.Load("floating/floating_" + type + "_1"), new Vector3(posX, 120f, posZ), Quaternion.Euler(0, 0, 0));
		}
		else{
			Instantiate(Resources.Load("floating/floating_" + type + "_" + gameData.GetComponent<GameData>().upgradeLevels[type + 3]), new Vector3(posX, 120f, posZ), Quaternion.Euler(0, 0, 0));
		}
	}

	void OnUsePowerUp(int num){
		StartCoroutine(PlayMaySpecialAnimation(num));
	}
	public void ResumeTime(){
		// A timeScale of 0 is left alone.
		if(Time.timeScale != 0f)
			Time.timeScale = 1f;
	}
	IEnumerator PlayMaySpecialAnimation(int inventoryNum){
		// inventoryNum is a 1-based slot number.
		if(slots[inventoryNum-1] == 2 ||slots[inventoryNum-1] == 3){
			MaySpecial.GetComponent<TweenScale> ().Play ();
			MaySpecialAnim.Play ();


			if(slots[inventoryNum-1] == 2){
				throwedItemName = "upgrade6_"+gameData.GetComponent<GameData>().upgradeLevels[5];
			}
			else if(slots[inventoryNum-1] == 3){
				throwedItemName= "upgrade7_"+gameData.GetComponent<GameData>().upgradeLevels[6];
			}
			throwedItem.SetSprite(throwedItemName);

			// Slows the game to a tenth; ResumeTime, at the end of the throw, restores it.
			Time.timeScale = 0.1f;
			yield return new WaitForEndOfFrame();
		}

		// Type 5 has no branch because damage boosts are applied on pickup and never stored.
		if(slots[inventoryNum-1] == 1){
			SpeedBoost(gameData.GetComponent<GameData>().upgradeLevels[4]);
		}
		else if(slots[inventoryNum-1] == 2){
			Distraction(gameData.GetComponent<GameData>().upgradeLevels[5]);
		}
		else if(slots[inventoryNum-1] == 3){
			Bomb(gameData.GetComponent<GameData>().upgradeLevels[6]);
		}
		else if(slots[inventoryNum-1] == 4){
			Healing();
		}
		else if(slots[inventoryNum-1] == 6){
			Flamethrower(gameData.GetComponent<GameData>().upgradeLevels[9]);
		}
		
		// Commit the power up to the slot
		slots[inventoryNum-1] = 0;
	}
	private void Healing(){
		AnalyticsManagerRedHead.Instance.AnalyticsGameFeature("PowerUp", "Pacifier");

		Instantiate(Resources.Load("powerups/healing"), objPlayer.transform.position, Quaternion.Euler(0,0,0));
		objPlayer.GetComponent<PlayerController>().UpdateHealth(healingAmt);
	}

	private void SpeedBoost(int level){
		AnalyticsManagerRedHead.Instance.AnalyticsGameFeature("PowerUp", "Thunder");

		// The second value is 1 + 0.5 × level, e.g. 2.0 at level 2.
		Messenger.Broadcast<float, float>("ChangePlayerSpeed", -5f, 1f + (level * 0.5f));
		Instantiate(Resources.Load("powerups/speed_" + level), objPlayer.transform.position, Quaternion.Euler(0,0,0));
		Messenger.Broadcast("CastOff");
	}

	private void Distraction(int level){
		AnalyticsManagerRedHead.Instance.AnalyticsGameFeature("PowerUp", "Doll");

		Instantiate(Resources.Load("powerups/distraction_" + level), objPlayer.transform.position, Quaternion.Euler(0,0,0));
	}

	private void Bomb(int level){
		AnalyticsManagerRedHead.Instance.AnalyticsGameFeature("PowerUp", "Bomb");

		// Spawned at the player's x, at a fixed z of 50.
		Instantiate(Resources.Load("powerups/bomb_" + level), new Vector3(objPlayer.transform.position.x, 0, 50), Quaternion.Euler(0,0,0));
	}

	private void Flamethrower(int level){
		AnalyticsManagerRedHead.Instance.AnalyticsGameFeature("PowerUp", "Flame Thrower");

		Messenger.Broadcast<int>("StartFlamethrower", level);
	}

	private void OnActivateDamageBoost(float boost){
		StartCoroutine(DamageBoost(boost));
	}

	IEnumerator DamageBoost(float boost){
		textDoubleDamage.SetActive(true);
		textDoubleDamage.GetComponent<AnimateScale>().isAnimating = true;
		// A boost picked up while one runs extends it, since every running loop reads this shared
		// start time.
		damageGainTime = Time.time;
		isDamageBoosted = true;
		damageMultiplier = boost;

		while(isDamageBoosted){
			yield return new WaitForSeconds(0.1f);
			// Checked every 0.1s, so the boost can end up to 0.1s after damageDuration.
			if(Time.time >= damageGainTime + damageDuration){
				textDoubleDamage.GetComponent<AnimateScale>().isAnimating = false;
				textDoubleDamage.SetActive(false);
				isDamageBoosted = false;
				damageMultiplier = 1;
			}
		}
	}

	private void OnActivateScoreMultiplier(float multiplier){
		StartCoroutine(ScoreMultiplier(multiplier));
	}

	IEnumerator ScoreMultiplier(float multiplier){
		scoreMultiplier = multiplier;
		yield return new WaitForSeconds(scoreMultiplierDuration);
		scoreMultiplier = 1f;
	}

	void OnReceivePowerUp(int type){
		// Play Sound
		AudioController.Play("Sound_Effect_Powerup");
		Instantiate(effectItemGain, objPlayer.transform.position, Quaternion.Euler(0, 0, 0));

		// Counted even when the pickup turns into score.
		gainedPowerUpAmt++;

		// If Health Pack then healing
		if(type == 4){
			// If not on full health, then heal player
			if(objPlayer.GetComponent<PlayerController>().playerHealth < objPlayer.GetComponent<PlayerController>().playerMaxHealth 
					&& objPlayer.GetComponent<PlayerController>().playerHealth > 0){
				Healing();
			}
			else{
				// If exist space in the slot, stock to free space
				for(int i = 0; i < slotSize; i++){
					// Fills the first empty slot from the left.
					if(slots[i] < 1){
						// Stores gainedPowerUp, so callers must set it before calling.
						slots[i] = gainedPowerUp;
						ShowIcon(type, i);
						return;
					}
				}
				// if slot is full, then convert to score
				ConvertToScore(conversionValue, objPlayer.transform.position.x, objPlayer.transform.position.z);
			}
		}
		else if(type == 5){
			// A damage boost never takes a slot.
			StartCoroutine(DamageBoost(damageMultiplierBonus));
		}
		else{
			// If exist space in the slot, stock to free space
			for(int i = 0; i < slotSize; i++){
				if(slots[i] < 1){
					slots[i] = gainedPowerUp;
					ShowIcon(type, i);
					return;
				}
			}
			// if slot is full, then convert to score
			ConvertToScore(conversionValue, objPlayer.transform.position.x, objPlayer.transform.position.z);
		}
	}

	void ShowIcon(int type, int slot){
		powerUpButtons[slot].SetActive(true);
		// Type 5 has no icon; it is never stored.
		if(type == 1){
			spriteID = powerUpSprites[slot].GetComponent<tk2dSprite>().GetSpriteIdByName("button_speed");
		}
		else if(type == 2){
			spriteID = powerUpSprites[slot].GetComponent<tk2dSprite>().GetSpriteIdByName("button_distraction");
		}
		else if(type == 3){
			spriteID = powerUpSprites[slot].GetComponent<tk2dSprite>().GetSpriteIdByName("button_bomb");
		}
		else if(type == 4){
			spriteID = powerUpSprites[slot].GetComponent<tk2dSprite>().GetSpriteIdByName("button_healing");
		}
		else if(type == 6){
			spriteID = powerUpSprites[slot].GetComponent<tk2dSprite>().GetSpriteIdByName("button_flamethrower");
		}
		powerUpSprites[slot].GetComponent<tk2dSprite>().spriteId = spriteID;
	}

	void ConvertToScore(int amt, float posX, float posZ){
		// Each full-inventory pickup adds conversionValue (200) at the player's position.
		GetComponent<ScoreCalculator>().AddScore(amt, posX, posZ);
	}
}
