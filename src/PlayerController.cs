/*
 * Runs the player object through a state machine. Start reads chapter, level, stage and upgrade
 * levels from GameData, sets health and speeds, registers eight nested states and enters Intro.
 * Update then hands each frame to TFSM.Instance.Execute. Intro walks the player in, Normal handles
 * strafing, the camera and death, and the other states cover winning, the truck exit, dying, hits
 * and revival. When Intro ends, the UpdateDistance coroutine counts run distance and later
 * switches to Win or Die. Messenger events change speed, slow motion, movement and boss wins, and
 * the uninterruptible flag set by the states decides whether hits and speed changes apply.
 */
using System;
using System.Collections;
using UnityEngine;



public class PlayerController : MonoBehaviour, ITFSMClient
{
	#region CONST
	/// <summary>
	/// OnSlowMotion passes this to ActivateSlowMotion on every SlowMotion event.
	/// </summary>
	public const float SLOW_MOTION_DURATION = 10f;	
	#endregion

	#region Reference
		
	/// <summary>
	/// Found by tag in Awake; the GameData and LevelController components behind them are only read
	/// in Start, so _gameData and _levelController stay null until Start has run.
	/// </summary>
	[HideInInspector] public GameObject gameData;
	private GameData _gameData;
	[HideInInspector] public GameObject levelController;
	private LevelController _levelController;
	[HideInInspector] public GameObject theCamera;
	[HideInInspector] public GameObject uiRoot;			
		
	#endregion
	
	#region "Parameters"
	
	public bool scoreScreenShown;
		
	// Level info
	public int chapter;
	/// <summary>
	/// Intro uses level and stage to pick a column of completionDistance: (level - 1) * 5 + stage,
	/// so level 2 stage 3 reads column 8.
	/// </summary>
	public int level;
	public int stage;
	public bool isEndless;
	public int wave;
	/// <summary>
	/// Set by UpdateDistance when the first level's dream ends; while it is true the Die state
	/// records the level as survived.
	/// </summary>
	public bool isDream;
	
	// Player health
	[HideInInspector] public int playerHealthLevel;					
	/// <summary>
	/// UpdateHealth keeps this between 0 and playerMaxHealth.
	/// </summary>
	public float playerHealth;
	/// <summary>
	/// 40 plus 20 per level of upgradeLevels[0], set in Start and again on revival; upgrade level 2
	/// gives 80.
	/// </summary>
	public float playerMaxHealth;
	public float healthLevelMultiplier;
	
	// Control
	public float translation;
	
	// Run distance
	public float runDistance;
	[HideInInspector] public bool startingLevel;
	[HideInInspector] public bool completingLevel;
	/// <summary>
	/// Zero means the run never completes, because UpdateDistance only checks completion when this
	/// is non-zero; Intro sets it only outside endless mode.
	/// </summary>
	public float completionDist;
	
	// Position
	public float playerPosition;
	
	// Speed	
	public float minEnvSpeed;
	/// <summary>
	/// playerSpeed starts here, ChangeSpeed scales it down and RestoreSpeed puts it back to this
	/// value; UpdateDistance turns 100 into 0.4 distance per 0.1 s tick.
	/// </summary>
	public float defaultSpeed;
	/// <summary>
	/// 1 plus 0.75 per level of upgradeLevels[1], so level 2 gives 2.5; doubled while slow motion
	/// lasts.
	/// </summary>
	public float strafeSpeed;
	public float playerSpeed;
	public bool speedIsChanged;
	public float speedChangeValue;
	public float speedChangeTime;
		
	// Slow Motion	
	public bool isSlowMotion;
	public float slowMotionDuration;
		
	// Condition
	public bool isHit;
	/// <summary>
	/// Set only by UpdateHealth and cleared by Revived; Normal and UpdateDistance both read it to
	/// enter Die.
	/// </summary>
	public bool dead;
	/// <summary>
	/// True in Intro, GoToTruck, Win and Die and false in Normal; while true, isAttacked and
	/// OnChangePlayerSpeed ignore hits and speed changes.
	/// </summary>
	public bool uninterruptible;
		
	// Game condition
	public bool allowMovement;			
	public bool buffInvincible;			

	// Cat
	public int catCollected;
	public Transform[] CatAvailablePos;
	
	// FSM flag
	public bool levelComplete;

	private Transform _playerTransform;

	/// <summary>
	/// Set on revival; a revived run can no longer count as perfect in Win.
	/// </summary>
	public bool hasRevived;
	
	#endregion
	
	#region Functions
	
 	void Awake()
	{
		catCollected = 0;
		
		// Awake runs before Start, so these lookups are ready when Start reads their components.
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		levelController = GameObject.FindGameObjectWithTag("Level Controller");
		theCamera = GameObject.FindGameObjectWithTag("MainCamera");
		uiRoot = GameObject.FindGameObjectWithTag("UI Root");
				
		_playerTransform = transform;
	}
	
	private void OnEnable()
	{
		// Each listener added here is removed in OnDisable with the same signature, so a disabled
		// or destroyed player stops receiving these events.
		Messenger.AddListener<float,float>("ChangePlayerSpeed",OnChangePlayerSpeed);
		Messenger.AddListener("SlowMotion",OnSlowMotion);
		Messenger.AddListener("BossKilled",OnBossKilled);
		Messenger.AddListener<bool>("SwitchAllowMovement",OnSwitchAllowMovement);
	}
	
	private void OnDisable()
	{
		Messenger.RemoveListener<float,float>("ChangePlayerSpeed",OnChangePlayerSpeed);		
		Messenger.RemoveListener("SlowMotion",OnSlowMotion);
		Messenger.RemoveListener("BossKilled",OnBossKilled);
		Messenger.RemoveListener<bool>("SwitchAllowMovement",OnSwitchAllowMovement);
		
		// Stop track sound when active object get destroy
		AudioController.Stop("Sound_Effect_Run_Dirt");
	}

	private void Start() 
	{
		_gameData = gameData.GetComponent<GameData>();
		_levelController = levelController.GetComponent<LevelController>();
				
		chapter = _gameData.chapter;
		level = _gameData.level;
		stage = _gameData.stage;
		
		healthLevelMultiplier = 20f;
		// Example: upgradeLevels[0] = 1 gives 40 + 20 = 60 health.
		playerMaxHealth = 40f + 20f*_gameData.upgradeLevels[0];		
		
		playerHealth = playerMaxHealth;
		// Tells listeners that health changed now that it starts at the maximum.
		Messenger.Broadcast("PlayerGainHealth");
		
		strafeSpeed = 1f + 0.75f*_gameData.upgradeLevels[1];
		defaultSpeed = 100f;
		
		playerSpeed = defaultSpeed;		
		minEnvSpeed = 5f;
		speedIsChanged = false;
		dead = false;
		
		// Stays false through Intro; Normal's PrepareToExecute turns it on.
		allowMovement = false;
			
		// All states are registered before the first SetState, which must come after _gameData and
		// _levelController are set because Intro reads both.
		TFSM.Instance.RegisterState<Intro>(typeof(PlayerController));
		TFSM.Instance.RegisterState<Normal>(typeof(PlayerController));
		TFSM.Instance.RegisterState<Win>(typeof(PlayerController));
		TFSM.Instance.RegisterState<Die>(typeof(PlayerController));
		TFSM.Instance.RegisterState<Attacked>(typeof(PlayerController));
		TFSM.Instance.RegisterState<Revived>(typeof(PlayerController));
		TFSM.Instance.RegisterState<GoToTruck>(typeof(PlayerController));
		TFSM.Instance.RegisterState<Idle>(typeof(PlayerController));
		TFSM.Instance.SetState(this, typeof(Intro));
	}

	/// <summary>
	/// Re-enters Intro; in endless mode runDistance and completionDist keep their values because
	/// Intro only resets them outside endless mode.
	/// </summary>
	public void GoingIntro(){
		TFSM.Instance.SetState(this,typeof(Intro));
	}

	public void EndlessTransition()
	{
		TFSM.Instance.SetState(this,typeof(GoToTruck));
	}
	
	void Update()
	{
		TFSM.Instance.Execute(this);
	}
		
	/// <summary>
	/// Adds the change, caps the result at playerMaxHealth and floors it at 0. A zero change
	/// broadcasts the gain message. Example: 30 health and a change of -45 gives -15, which becomes
	/// 0 and sets dead; the move to Die happens later, in Normal or UpdateDistance.
	/// </summary>
	public void UpdateHealth(float change)
	{
		playerHealth += change;
		if (playerHealth >= playerMaxHealth)
    	{
    		playerHealth = playerMaxHealth;
    	}
		
		if (change < 0)
		{			
			Messenger.Broadcast("PlayerLoseHealth");			
		}
    	else
    	{	
			Messenger.Broadcast("PlayerGainHealth");
		}
		
		if(playerHealth <= 0)
		{
			playerHealth = 0f;
	    	dead = true;
		}
	}
		
	#region TFSMState	
	
	/// <summary>
	/// waitState compares this state's StateName to decide whether the truck exit is still running.
	/// </summary>
	public TFSMState CurrentState { get; set; }	
	
	public TFSMState PreviousState { get; set; }
	 	
	#endregion	
	#region FSM State
	// STATE
	// Intro
	public class Intro: TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			PlayerController currentObj = obj as PlayerController;
			
			currentObj.uninterruptible = true;
			currentObj.levelComplete = false;
			
			// Applies the last strafe amount once on entry.
			currentObj._playerTransform.Translate(currentObj.translation,0f,0f);
			
			if(!currentObj._gameData.isEndless){
				currentObj.runDistance = 0f;
			}			

			
			if(!currentObj._gameData.isEndless){
				// Outside endless mode the target distance comes from the LevelController table
				// for this chapter, level and stage.
				currentObj.completionDist = currentObj._levelController.completionDistance [currentObj.chapter, (currentObj.level - 1)*5 + currentObj.stage];
			}			

			
			// Starts the run sound only if it is not already playing, so re-entering Intro does
			// not restart it.
			if (!AudioController.IsPlaying("Sound_Effect_Run_Dirt"))
			{
				AudioController.Play("Sound_Effect_Run_Dirt");
			}
		}
		
		/// <summary>
		/// Moves the player forward 2 units along local z each frame. Once localPosition.z reaches
		/// playerPosition it snaps y to -playerPosition and z to playerPosition, then hands back
		/// Normal as the next state.
		/// </summary>
		public override Type ExecuteStateLogic(ITFSMClient obj)
		{
			PlayerController currentObj = obj as PlayerController;

			currentObj._playerTransform.Translate(currentObj.translation,0f,2f);
			
			if (currentObj._playerTransform.localPosition.z >= currentObj.playerPosition)
			{
				currentObj._playerTransform.localPosition = new Vector3(currentObj._playerTransform.position.x,-currentObj.playerPosition,currentObj.playerPosition);
				return typeof(Normal);
			}
			
			return null;
		}
		
		/// <summary>
		/// Distance counting, firing and all spawners start only when the intro walk finishes.
		/// </summary>
		public override void ExecutionDone(ITFSMClient obj)
		{
			PlayerController currentObj = obj as PlayerController;

			// Run the level
			currentObj.StartCoroutine(currentObj.UpdateDistance());
			
			AudioController.Stop("Sound_Effect_Run_Dirt");
			
			// Broadcasting messsages to objects in this scene
			Messenger.Broadcast("PlayerStartFire");
			Messenger.Broadcast("StartEnemySpawner");
			Messenger.Broadcast("StartObstacleSpawner");
			Messenger.Broadcast("StartCatSpawner");				
		}
	}
	
	// Normal
	public class Normal: TFSMState
	{		
		public override void PrepareToExecute(ITFSMClient obj)
		{
			PlayerController currentObj = obj as PlayerController;
						
			currentObj.uninterruptible = false;
			currentObj.allowMovement = true;
			
		}
				
		/// <summary>
		/// While the game is paused (timeScale 0) or movement is off, nothing moves and dead is not
		/// checked.
		/// </summary>
		public override Type ExecuteStateLogic(ITFSMClient obj)	
		{
			PlayerController currentObj = obj as PlayerController;
						
			if(Time.timeScale!=0 && currentObj.allowMovement)
			{
				// Tilt Control
				if (currentObj._gameData.controlType == 0)
				{
					if(Application.isEditor)
					{
						// Control types 0 and 2 behave alike: the keyboard axis in the editor, and
						// on a device the accelerometer x scaled by the sensitivity setting.
						currentObj.translation = Input.GetAxis ("Horizontal") * currentObj.strafeSpeed;
						currentObj._playerTransform.Translate(new Vector3 (currentObj.translation, 0, 0));
					}
					else
					{
						currentObj.translation = Input.acceleration.x * currentObj.strafeSpeed * currentObj._gameData.sensitivity;
						currentObj._playerTransform.Translate(new Vector3 (currentObj.translation, 0, 0));
					}				
				}
				
				// Touch Control
				else if (currentObj._gameData.controlType == 1)
		    	{
			        // A press on the left half of the screen strafes left and one on the right
			        // half strafes right; without a press the player does not strafe.
			        if (Input.GetButton("Fire1"))
					{
						if(Input.mousePosition.x < Screen.width/2f)
						{
							currentObj.translation = -currentObj.strafeSpeed;
						}
						else
						{
							currentObj.translation = currentObj.strafeSpeed;
						}
						
						currentObj._playerTransform.Translate(new Vector3(currentObj.translation, 0, 0));
					}
				}
		        else if (currentObj._gameData.controlType == 2)
		        {
					if(Application.isEditor)
					{
						currentObj.translation = Input.GetAxis ("Horizontal") * currentObj.strafeSpeed;
						currentObj._playerTransform.Translate(new Vector3 (currentObj.translation, 0, 0));
					}
					else
					{
						currentObj.translation = Input.acceleration.x * currentObj.strafeSpeed * currentObj._gameData.sensitivity;
						currentObj._playerTransform.Translate(new Vector3 (currentObj.translation, 0, 0));
					}		
		        }
				
				// Clamping
				currentObj._playerTransform.position = new Vector3
				(
					Mathf.Clamp(currentObj.transform.localPosition.x, -50f, 50f),
					Mathf.Clamp(currentObj.transform.localPosition.y, -120f, 120f),
					Mathf.Clamp(currentObj.transform.localPosition.z, -120f, 120f)
				);
				
				// Camera movement
				if (currentObj._gameData.cameraType == 0)
				{
					// Camera type 0 stays fixed above the field at height 300.
					currentObj.theCamera.transform.position = new Vector3
					(
						0f,
						300f,
						0f
					);
				}
				else if (currentObj._gameData.cameraType == 1)
				{
					// Camera type 1 follows the player's x, clamped to -30..30, at a fixed height
					// and z.
					currentObj.theCamera.transform.position = currentObj._playerTransform.position;
					currentObj.theCamera.transform.position = new Vector3
					(
						Mathf.Clamp(currentObj.theCamera.transform.localPosition.x, -30f, 30f),
						300f,
						0f
					);
				}
				
				
				// Auto move to center position
				if(currentObj.isHit && currentObj._playerTransform.position.z > (currentObj.playerPosition - 20f))
				{
					// After a hit the player drifts back, up to 20 units behind playerPosition.
					// Otherwise it moves forward and down until it reaches playerPosition again.
					currentObj._playerTransform.Translate(new Vector3(0f, 0.5f, -0.25f));
				}
				else
				{
					if(currentObj._playerTransform.position.z < (currentObj.playerPosition))
						currentObj._playerTransform.Translate(new Vector3(0f, -0.5f, 0.5f));
				}
				
				if(currentObj.dead)
				{
					return typeof(Die);
				}
				
				return null;
			}
			
			return null;
		}

		public override void ExecutionDone(ITFSMClient obj)
		{
			PlayerController currentObj = obj as PlayerController;
						
			// Any exit from Normal, including a hit through Attacked, turns movement off;
			// re-entering Normal turns it back on.
			currentObj.allowMovement = false;
		}
	}
		
	// Cast of Truck	
	public class GoToTruck : TFSMState
	{
		
		public override void PrepareToExecute (ITFSMClient obj)
		{
			PlayerController currentObj = obj as PlayerController;
			
			// Marks the level complete and stops PlayerFire, plus CatFire on a child when one
			// exists.
			currentObj.uninterruptible = true;
			
			currentObj.levelComplete = true;
			
			// Stop fire when succeeds.
			currentObj.GetComponent<PlayerFire>().fireActive = false;
			if(currentObj.GetComponentInChildren<CatFire>()!=null)
				currentObj.GetComponentInChildren<CatFire>().fireActive = false;
			
		}
		
		public override Type ExecuteStateLogic(ITFSMClient obj)	
		{
			PlayerController currentObj = obj as PlayerController;
			
			currentObj._playerTransform.Translate(0f,-1f,1f);		
			// Starts a new two-second waitState on each frame in this state; each one acts only if
			// the state is still GoToTruck when its wait ends.
			currentObj.StartCoroutine(currentObj.waitState(2f));
			return null;
		}

        public override void ExecutionDone(ITFSMClient obj)
        {
		}
	}



	// Idle
	public class Idle : TFSMState
	{		
		/// <summary>
		/// Does nothing; the player rests here after the truck exit.
		/// </summary>
		public override void PrepareToExecute(ITFSMClient obj)
		{			
		}
		
		public override Type ExecuteStateLogic(ITFSMClient obj)	
		{	
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
		}
		
	}
	
	// Win
	public class Win: TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			PlayerController currentObj = obj as PlayerController;
			
			currentObj.uninterruptible = true;
			
			currentObj.levelComplete = true;
			
			// Stop fire when succeeds.
			currentObj.GetComponent<PlayerFire>().fireActive = false;
			if(currentObj.GetComponentInChildren<CatFire>()!=null)
				currentObj.GetComponentInChildren<CatFire>().fireActive = false;
			
			// Same setup as GoToTruck, plus the run sound and a CastOff broadcast.
			AudioController.Play("Sound_Effect_Run_Dirt");
			
			Messenger.Broadcast("CastOff");
		}
		
		public override Type ExecuteStateLogic(ITFSMClient obj)	
		{
			PlayerController currentObj = obj as PlayerController;
			
			currentObj._playerTransform.Translate(0f,-1f,1f);
			
			// Once the player passes z = 120 the level counts as survived. The run is perfect only
			// if health exactly equals the maximum and the player never revived, for example 80 of
			// 80.
			if(currentObj._playerTransform.localPosition.z > 120f)
			{
				currentObj._gameData.levelSurvive = true;
				
				if(currentObj.playerHealth == currentObj.playerMaxHealth  && !currentObj.hasRevived)
				{
					currentObj._gameData.perfectRun = true;
				}
                else
                {
                    currentObj._gameData.perfectRun = false;
                }

				Messenger.Broadcast("CountScore");
				return null;
			}			
			
			return null;
		}
		
	  	public override void ExecutionDone(ITFSMClient obj)
	  	{
		}
	}

	// Die
	public class Die: TFSMState
	{				
		public override void PrepareToExecute(ITFSMClient obj)
		{
			PlayerController currentObj = obj as PlayerController;
			
			// Hits and speed changes are ignored while SaveMeOffer is pending.
			currentObj.uninterruptible = true;
			Messenger.Broadcast("SaveMeOffer");

        }
		
		public override Type ExecuteStateLogic(ITFSMClient obj)	
		{
			PlayerController currentObj = obj as PlayerController;

            // The dream ending on the first level ends in Die, yet it still counts as survived.
            if (currentObj.isDream)
            {
                currentObj._gameData.levelSurvive = true;
            }
            else
            {
                currentObj._gameData.levelSurvive = false;
            }

            return null;
		}
		
        public override void ExecutionDone(ITFSMClient obj)
        {
	    }
	}
	
		// Collision
		public class Attacked: TFSMState
		{
			public override void PrepareToExecute(ITFSMClient obj)
			{
			}
			
			public override Type ExecuteStateLogic(ITFSMClient obj)	
			{
				// Hands back Normal at once, so a hit is a short detour out of Normal.
				return typeof(Normal);
			}
			
		  	public override void ExecutionDone(ITFSMClient obj)
		  	{
			}
		}
	
		// Revived
		public class Revived: TFSMState		
		{
			public override void PrepareToExecute(ITFSMClient obj)
			{
				PlayerController currentObj = obj as PlayerController;
									
				// Uses the same max-health formula as Start, restores full health and clears dead
				// so Normal does not fall straight back into Die.
				currentObj.playerMaxHealth = 40f + 20f*currentObj._gameData.upgradeLevels[0];
				currentObj.playerHealth = currentObj.playerMaxHealth;
                Messenger.Broadcast("PlayerGainHealth");
				currentObj.hasRevived = true;
				currentObj.dead = false;
			}
			
			public override Type ExecuteStateLogic(ITFSMClient obj)
			{
				return typeof(Normal);
			}
			
			public override void ExecutionDone(ITFSMClient obj)
			{
			}
		}

	#endregion
		
	#region Coroutines	

	IEnumerator waitState(float value)
	{
		yield return new WaitForSeconds(value);

		// Switches to Idle and starts the endless controller only if the truck exit has not
		// already been left.
		if(CurrentState.StateName == typeof(GoToTruck).ToString())
		{
			TFSM.Instance.SetState(this,typeof(Idle));
			levelController.GetComponent<EndlessNewController>().Init(true);
		}
	}
		
	#endregion
				
	#region Player collision detection
	// Collison
	public void isAttacked(float enemyPower)
	{
		// Hits are ignored while uninterruptible. Otherwise damage is applied through UpdateHealth
		// before entering Attacked.
		if (!uninterruptible)
		{
			Messenger.Broadcast<int,float>("ChangeStatusPortrait",2,0.5f);

			UpdateHealth(-enemyPower);
							
			TFSM.Instance.SetState(this,typeof(Attacked));
		}

	}
	#endregion
	
	#region Player speed
	private void OnChangePlayerSpeed(float penalty, float duration)
	{
		// Speed changes are ignored while uninterruptible.
		if (!uninterruptible)
		{
			ChangeSpeed(penalty,duration);
		}
	}
	
	private void ChangeSpeed(float penalty, float duration)
    {
		speedIsChanged = true;
		if (penalty > 0)
		isHit = true;

		// Each penalty point removes 10 percent of the current speed, so changes compound: penalty
		// 3 turns 100 into 70, and a second penalty 3 gives 49. A negative penalty speeds the
		// player up without setting isHit.
		playerSpeed = playerSpeed * (1 - 0.1f*penalty);
		
		StartCoroutine(RestoreSpeed(duration));		
    }

	/// <summary>
	/// Every ChangeSpeed starts one of these. When any of them finishes, speed goes back to
	/// defaultSpeed rather than undoing a single change.
	/// </summary>
	private IEnumerator RestoreSpeed(float duration)
    {
		if (speedIsChanged)
        {
		    yield return new WaitForSeconds(duration);
        
		    speedIsChanged = false;
		    if (isHit)
		    {
			    isHit = false;
		    }
		    playerSpeed = defaultSpeed;
        }
    }
	#endregion
	
	#region Slow Motion
	private void OnSlowMotion()
	{
		// Slow motion always lasts SLOW_MOTION_DURATION.
		slowMotionDuration = SLOW_MOTION_DURATION;
		StartCoroutine(ActivateSlowMotion (slowMotionDuration)); 
	}
	#endregion
	
	#region Run distance
	IEnumerator UpdateDistance()
	{
		// WaitForSeconds uses scaled time, so during slow motion each tick takes 0.2 real seconds
		// and real-time progress halves.
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			
        	runDistance += playerSpeed/250;
			if (completionDist != 0)
			{
				if (runDistance >= completionDist)
				{
					runDistance = completionDist;
					
		            // First level of the game is cut-off as dream scene
		            if (_levelController.chapter == 1 && _levelController.level == 1 && _levelController.stage == 1 && isDream == false)
		            {
		                // Send an event flag to inform "GameEvent" script to start dream ending scene.
		                Messenger.Broadcast("EndDream");
                        isDream = true;
		            }
		            else
					{
						TFSM.Instance.SetState(this,typeof(Win));
					}

		            break;
				}
        		else 
				{
		        	// Before the target distance is reached, a dead player is sent to Die on each
		        	// tick.
		        	if(dead)
					{
						TFSM.Instance.SetState(this,typeof(Die));
					}
				}
			}

		}
	}
	#endregion

	#region Slow Motion
	/// <summary>
	/// Halves time and doubles strafe speed, then undoes both after the wait. The doubling and
	/// halving must pair so that strafeSpeed returns to its value, for example 2.5 to 5 and back to
	/// 2.5.
	/// </summary>
	IEnumerator ActivateSlowMotion(float dur)
	{
		// Decrease time passes
        Time.timeScale = 0.5f;
        
		// Increase the control speed to strength the perception
        strafeSpeed *= 2f;
        
        isSlowMotion = true;
        
        // At timeScale 0.5, dur*0.5 scaled seconds take dur real seconds: 10 s for SLOW_MOTION_DURATION.
        yield return new WaitForSeconds(dur*0.5f);
        
        // Revert time passes
        Time.timeScale = 1f;
        
        // Revert the control speed
        strafeSpeed *= 0.5f;

        isSlowMotion = false;
	}
	#endregion
	
	#region Event handler
	private void OnBossKilled()
	{
		// Enters Win whatever the current state is.
		TFSM.Instance.SetState(this,typeof(Win));
	} 	
	
	
	private void OnSwitchAllowMovement(bool allow)
	{
		allowMovement = allow;
	}
	#endregion
	
	#endregion
}
