/*
 * Drives each zombie with a per-object state machine: Start registers six nested states and enters
 * RunNormal, and every FixedUpdate hands the enemy to TFSM.Instance.Execute. Each state's
 * ExecuteStateLogic returns the type of the state to move to, or null to stay. The running states
 * rebuild translation from speed and player speed, apply any slow, clamp position and move.
 * Contact with the player leads to AttackPlayer, while zero health or a melee hit leads to Die.
 * Both paths end in EnemyDead or PerformAttack, which spawn effects and return the object to the
 * "Enemy" pool or destroy it, and OnDespawned resets what a pooled zombie reuses.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour, ITFSMClient{

	[HideInInspector]
	public GameObject objPlayer;
	private PlayerController _objPlayer;
	[HideInInspector]
	public GameObject levelController;
	[HideInInspector]
	public GameObject gameData;
	private GameData _gameData;

	public GameObject floatingScore;

	public GameObject zombieSprite;
	public GameObject objDeath;
	public GameObject objCorpse;
	public GameObject objAttack;
	public GameObject objBloodSpatter;
	public GameObject objMeleeHit;

	public float speed;
	public float minSpeed;
	public float maxSpeed;
	public float slowMinSpeed;
	public float tempMinSpeed;
	public bool speedIsChanged;

	public const float SPEED_MIN = -15;
	public const float SPEED_MAX = 25;
	public const float SPEED_SLOW_MIN = -15;

	public bool isZigZag; //Whether the zombie is zigzaging or not
	public bool isDead;

	/// <summary>
	/// playerPosition and the three ranges are z values, and only rangeMiddle and rangeClose decide
	/// a state change here.
	/// </summary>
	public float playerPosition;
	public float rangeFar;
	public float rangeMiddle;
	public float rangeClose;

	/// <summary>
	/// Rate used by StopMoving and the Distracted state; outside mini games, Start sets it to three
	/// quarters of the player's speed.
	/// </summary>
	public float stopSpeed;
	public bool closeEnough;
	public float closeEnoughRange;

	/// <summary>
	/// Per-step forward rate: CalcTranslation rebuilds it, SlowedSpeed and KnockBack lower it, and
	/// the Move methods receive it as step.
	/// </summary>
	public float translation;

	public float health;
	public float maxHealth;
	[HideInInspector]
	public float baseMaxHealth;	// maxHealth as the prefab gives it, before any endless bonus

	public float power;
	public int slowPower;

	/// <summary>
	/// Delay between the death effect and the corpse in EnemyDead; Start forces it to 0.1 s.
	/// </summary>
	public float deathTime;
	public int currency;

	public float spawnTime;

	public bool isMiniGame;
	public bool enraged;
	public bool distracted;

	public bool slowed;
	/// <summary>
	/// slowHit is the Time.time of the latest slow, and that slow lasts until slowHit +
	/// slowDuration.
	/// </summary>
	public float slowHit;
	public float slowDuration;
	public float slowedSpeed;
	public float slowResistance;
	
	public bool poisoned;
	public float poisonHit;
	public float poisonDuration;
	public float poisonDamage;

	// TFSM variables
	private TFSMState currentState;
	private TFSMState previousState;
	/// <summary>
	/// Exposed through ITFSMClient so TFSM can read and set the active nested state.
	/// </summary>
	public TFSMState CurrentState { get{return this.currentState;} set{this.currentState = value;} }
	public TFSMState PreviousState { get{return this.previousState;} set{this.previousState = value;} }

	// Cached transform, used instead of transform
	private Transform _zombieTransform;

	/// <summary>
	/// Resets what a pooled zombie needs before its next spawn: alive, full health, no slow or
	/// poison, collider on, and the machine back at RunNormal. Speed, power and the enraged flag
	/// are left as they are.
	/// </summary>
	protected virtual void OnDespawned() {
		this.isDead = false;
		this.health = this.maxHealth;

		this.slowed = false;
		this.poisoned = false;
		this.collider.enabled = true;
		this.closeEnough = false;
		this.distracted = false;
		TFSM.Instance.SetState(this, typeof(Enemy.RunNormal));
	}

	// Awake is called before Start
	public void Awake () {
		// Tag lookups give null when no object matches, and Start dereferences gameData and
		// objPlayer, so these tagged objects must exist when the enemy awakes.
		this.levelController = GameObject.FindGameObjectWithTag("Level Controller");
		this.objPlayer = GameObject.FindGameObjectWithTag ("Player Object");
		this.gameData = GameObject.FindGameObjectWithTag ("Game Data");
		this._zombieTransform = transform;
		// Copied in Awake, which runs before any Start, so it keeps the serialized value.
		this.baseMaxHealth = this.maxHealth;
	}

	// The bomb and freeze buttons, and a speed pick-up, reach every zombie on the field.
	void OnEnable () {
		// Subscribing here and unsubscribing in OnDisable keeps inactive pooled zombies from
		// reacting. GlobalDamage goes straight to UpdateHealth, so its float is added to health
		// and a negative value damages.
		Messenger.AddListener<float>("GlobalDamage", UpdateHealth);
		Messenger.AddListener<float, float>("GlobalSlow", ApplySlow);
		Messenger.AddListener("BuffSpeed", OnBuffSpeed);
	}

	void OnDisable () {
		Messenger.RemoveListener<float>("GlobalDamage", UpdateHealth);
		Messenger.RemoveListener<float, float>("GlobalSlow", ApplySlow);
		Messenger.RemoveListener("BuffSpeed", OnBuffSpeed);
	}

	// Use this for initialization
	public virtual void Start () {
		// Cached components read later by the states and by OnTriggerEnter.
		this._gameData = this.gameData.GetComponent<GameData>();
		this._objPlayer = this.objPlayer.GetComponent<PlayerController> ();
		this.health = this.maxHealth;
		// Loaded from Resources on every Start, replacing any Inspector value.
		this.objMeleeHit = (GameObject)Resources.Load ("projectile/effectMeleeHit");
		// The player's z at spawn; RunNormal refreshes this field each step, but the ranges below
		// are fixed from this first value.
		this.playerPosition = this.objPlayer.transform.position.z;

		this.health = this.maxHealth;
		
		this.rangeFar = this._zombieTransform.position.z;

		this.distracted = false;

		if (!this._gameData.isMiniGame) {
			// In a mini game stopSpeed keeps its serialized value.
			stopSpeed = this._objPlayer.playerSpeed * 0.75f;
		}

		this.closeEnoughRange = 0;

		this.rangeFar = this._zombieTransform.position.z;
		// Worked example: with the player at z = -100, rangeMiddle is -140 and rangeClose is -110,
		// so RunNormal hands over while z lies in [-140, -110).
		this.rangeMiddle = this.playerPosition - 40;
		this.rangeClose = this.playerPosition - 10;

		this.deathTime = 0.1f;

		this.isDead = false;
		this.speedIsChanged = false;

		// Randomly mirror the sprite
		if (Random.value < 0.5f) {
			this.zombieSprite.transform.localScale = new Vector3(-this.zombieSprite.transform.localScale.x, this.zombieSprite.transform.localScale.y, this.zombieSprite.transform.localScale.z);
		}
	
		// Registered under typeof(Enemy) even when the running object is a boss subclass.
		TFSM.Instance.RegisterState<Enemy.RunNormal>(typeof(Enemy));
		TFSM.Instance.RegisterState<Enemy.RunNearPlayer>(typeof(Enemy));
		TFSM.Instance.RegisterState<Enemy.RunSidePlayer>(typeof(Enemy));
		TFSM.Instance.RegisterState<Enemy.AttackPlayer>(typeof(Enemy));
		TFSM.Instance.RegisterState<Enemy.Die>(typeof(Enemy));
		TFSM.Instance.RegisterState<Enemy.Distracted>(typeof(Enemy));
		
		// Every enemy begins in RunNormal once the states are registered.
		TFSM.Instance.SetState(this, typeof(Enemy.RunNormal));
	}

	// Update is called once per frame
	void Update () {
		// Only objPlayer and _gameData are fetched again; _objPlayer keeps the component found in
		// Start.
		if (this.objPlayer == null) {
			this.objPlayer = GameObject.FindGameObjectWithTag("Player Object");
		}

		if (this._gameData == null) {
			this._gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
		}
	}

	// Through TFSM, determine Enemy behaviour
	public void FixedUpdate() {
		// Movement runs in the physics step, and inside FixedUpdate Unity reports Time.deltaTime
		// as the fixed step, so the Move methods scale by that.
		TFSM.Instance.Execute(this);
	}

	// Calculate Speed with each regular frame instead of keeping a variable
	public virtual void CalcTranslation() {
		// In a mini game translation is -10 and the body is despawned or destroyed at once through
		// DestroyBody.
		if (gameData.GetComponent<GameData>().isMiniGame) {
			this.translation = -10;
				
			//FOR MINIGAME
			DestroyBody();
				
		}else{
			// Worked example: speed 5 and player speed 80 give 100 + 15 - 80 = 35. A player faster
			// than 100 + 3 * speed makes it negative, which reverses MoveVertical.
			this.translation = 100 + 3 * speed - objPlayer.GetComponent<PlayerController>().playerSpeed;
		}
	}

	// Clamp so zombie is always within the playfield
	public virtual void ClampPosition() {
		// Reads localPosition but writes world position, so the two match only when the parent has
		// no offset; x stays within ±45, and y and z within ±120.
		this._zombieTransform.position = new Vector3 (Mathf.Clamp (this._zombieTransform.localPosition.x, -45, 45), Mathf.Clamp (this._zombieTransform.localPosition.y, -120, 120), Mathf.Clamp (this._zombieTransform.localPosition.z, -120, 120));
	}

	// When the zombie is hit by a bullet
	public virtual void OnBulletHit(float change) {
		// Flashes the colour animation, plays the hit sound and spawns blood before change is
		// applied. Bullets therefore pass a negative change, and UpdateHealth restarts the same
		// flash when health drops.
		this.GetComponentInChildren<ColorAnim>().ResetToBeginning();
		this.GetComponentInChildren<ColorAnim>().PlayForward();
		AudioController.Play ("Sound_Effect_Hit");
		if (this.objBloodSpatter != null) {
			Instantiate (this.objBloodSpatter, this._zombieTransform.position, Quaternion.Euler (0, 0, 0));
		}
		this.UpdateHealth (change);
	}

	// Takes away health from zombie
	public virtual void UpdateHealth (float change) {
		// change is added, so a negative value damages and a positive one heals; the flash only
		// plays when health fell.
		float preHealth = this.health; //Use for Animation check
		this.health += change;
		if(preHealth > this.health){
			this.GetComponentInChildren<ColorAnim>().ResetToBeginning();
			this.GetComponentInChildren<ColorAnim>().PlayForward();
		}

		//Kill Zombie
		if (this.health <= 0) {
			// Health floors at 0, and isDead makes the switch to Die happen once. For example,
			// health 10 with change -25 gives 0, and a later GlobalDamage doesn't enter Die again.
			this.health = 0;
			if(!this.isDead){
				this.isDead = true;
				TFSM.Instance.SetState(this, typeof(Enemy.Die));
			}
		}
	}
	
	// Knockback, causes zombie to slide up a little and slow down on climb
	public virtual void KnockBack(float knock, float stagger) {
		// Lifts by knock in y and pushes back by knock in world z, then lowers translation by
		// stagger, which lasts until the running state next recalculates it.
		this._zombieTransform.position = new Vector3 (this._zombieTransform.position.x, this._zombieTransform.position.y + knock, this._zombieTransform.position.z - knock);
		this.translation = this.translation - stagger;
		ClampTranslation();
	}

	protected void OnBuffSpeed () {
		// BuffSpeed swaps minSpeed for slowMinSpeed; NormalizeMinSpeed restores it from
		// tempMinSpeed, which must hold the normal value beforehand.
		this.minSpeed = this.slowMinSpeed;
	}

	protected void NormalizeMinSpeed () {
		this.minSpeed = this.tempMinSpeed;
	}

	// Clamp zombie speed
	public void ClampTranslation() {
	}

	// Stationary
	protected virtual void StopMoving() {
		// Moves up and back along local z, the opposite direction to MoveVertical, at stopSpeed.
		this._zombieTransform.Translate(new Vector3(0, Time.deltaTime * this.stopSpeed, -Time.deltaTime * this.stopSpeed));
	}

	// Move toward player
	public virtual void MoveVertical (float step) {
		if (!this.isZigZag) {
			// Local-space step: for example, translation 35 at a 0.02 s step moves 0.7 units down
			// in y and forward in z.
			this._zombieTransform.Translate (new Vector3(0, -Time.deltaTime * step, Time.deltaTime * step));
		} else {
			// The zig-zag offset of sin(2t) units per call is not scaled by deltaTime.
			this._zombieTransform.Translate (new Vector3(Mathf.Sin(Time.time * 2), -Time.deltaTime * step, Time.deltaTime * step));
		}
	}

	// Zombie slides to the left 
	protected virtual void MoveLeft (float step) {
		// Sideways movement runs at half the forward rate.
		this._zombieTransform.Translate (new Vector3(-Time.deltaTime * step * 0.5f,0,0));
	}

	// Zombie slides to the right 
	protected virtual void MoveRight (float step) {
		this._zombieTransform.Translate (new Vector3(Time.deltaTime * step * 0.5f,0,0));
	}

	// Zombie slides towards over to player
	protected virtual void MoveToPlayer (float step) {
		// Steps 0.5 units toward the player's x on every call, unscaled by deltaTime, while
		// closing in at 1.5 times the forward rate.
		if (this._zombieTransform.position.x < this.objPlayer.transform.position.x) {
			this._zombieTransform.Translate (new Vector3(0.5f, -Time.deltaTime * step, Time.deltaTime * step * 1.5f));
		} else {
			this._zombieTransform.Translate (new Vector3(-0.5f, -Time.deltaTime * step, Time.deltaTime * step * 1.5f));
		}
	}
	
	// Zombie jump over to the player
	protected virtual void JumpToPlayer () {
		// Shifts one whole unit toward the player's x per call.
		if (this._zombieTransform.position.x < this.objPlayer.transform.position.x) {
			this._zombieTransform.Translate (new Vector3(1, 0, 0));
		} else {
			this._zombieTransform.Translate (new Vector3(-1, 0, 0));
		}
	}

	// Zombie trigger behaviour
	protected virtual void OnTriggerEnter(Collider col) {
		// Touching the player starts AttackPlayer unless the level is complete.
		if (col.CompareTag("Player Object") && !this._objPlayer.levelComplete) {
			TFSM.Instance.SetState(this, typeof(Enemy.AttackPlayer));
		}
		
		// A melee hit goes straight to Die without UpdateHealth, so isDead is not set on this
		// path.
		if(col.CompareTag("Melee")){
			Instantiate (this.objMeleeHit, this._zombieTransform.position, this._zombieTransform.rotation);
			TFSM.Instance.SetState(this, typeof(Enemy.Die));
		}
	}

	public virtual void OnTriggerStay (Collider col) {
		// OnTriggerStay runs every physics step while colliders overlap, so the push and the
		// distraction pull repeat for as long as they touch.
		if (col.CompareTag("Enemy Object")) {
			EnemyCollision(col);
		}
		
		if (col.CompareTag("Enemy Attack")) {
			if(col.GetComponent<FieldEnemyAttacked>().attacked){

			}
		}

		if (col.CompareTag ("Distraction")) {
			EnemyDistracted(col);
		}
	}

	// When a zombie enters the player - this will start the violent crunch
	protected virtual IEnumerator AttackThePlayer() {
		// Turns the collider off so no more triggers arrive, waits one second, then runs the
		// normal death sequence.
		this.collider.enabled = false;
		yield return new WaitForSeconds (1);
		StartCoroutine (this.EnemyDead (deathTime));
	}

	// Behaviour for Enemy-to-Enemy collisions
	public virtual void EnemyCollision(Collider col) {
		// Two separate one-unit nudges in x: the first moves away from the other enemy's x, and
		// the second is +1 when the other is behind in z and -1 otherwise. An enemy to the left
		// and behind gives +2, while one to the left and ahead gives 0.
		if (col.transform.position.x < this.transform.position.x) {
			this._zombieTransform.position = new Vector3 (this._zombieTransform.position.x + 1, this._zombieTransform.position.y, this._zombieTransform.position.z);
		} else {
			this._zombieTransform.position = new Vector3 (this._zombieTransform.position.x - 1, this._zombieTransform.position.y, this._zombieTransform.position.z);
		}
		
		if (col.transform.position.z < this.transform.position.z) {
			this._zombieTransform.position = new Vector3 (this._zombieTransform.position.x + 1, this._zombieTransform.position.y, this._zombieTransform.position.z);
		} else {
			this._zombieTransform.position = new Vector3 (this._zombieTransform.position.x - 1, this._zombieTransform.position.y, this._zombieTransform.position.z);
		}
	}

	public virtual void EnemyDistracted (Collider col) {
		// Pulls toward the distraction at 50 units per second and sets the flag that every running
		// state checks first.
		this._zombieTransform.position = Vector3.MoveTowards(this._zombieTransform.position, col.transform.position, Time.deltaTime * 50);
		this.distracted = true;
	}

	// Enrage the zombie with conditions
	protected virtual void Enrage () {
		// The enraged flag makes this happen once: speed +1, both speed bounds +5 and power +10;
		// OnDespawned doesn't clear it.
		if (!this.enraged) {
			this.enraged = true;
			this.speed += 1;
			this.maxSpeed += 5;
			this.minSpeed += 5;
			this.power = this.power + 10;
		}
	}

	//slowAmt 0 = no slow | 100 = immobilized
	public virtual void ApplySlow(float slowAmt, float slowDur) {
		// A slow lands only if its amount exceeds slowResistance. A new slow refreshes start,
		// amount and duration, but SlowEffect starts only when none is running, so overlapping
		// slows extend rather than stack.
		if (slowAmt > this.slowResistance) {
			this.slowHit = Time.time;
			this.slowedSpeed = slowAmt;
			this.slowDuration = slowDur;

			if(!this.slowed){
				this.slowed = true;
				if (this != null) {
					StartCoroutine(SlowEffect());
				}
			}
		}
	}
	
	protected virtual void SlowedSpeed() {
		// Worked example: slowedSpeed 2 takes 40 off; the states call this right after
		// CalcTranslation, so it applies to a fresh value each step.
		translation -= 20 * this.slowedSpeed;
	}

	private IEnumerator SlowEffect() {
		// Polls every 0.1 s, so expiry can lag by up to that: a slow hit at t = 3.0 lasting 2 s
		// clears at the first poll after 5.0.
		while (this.slowed) {
			yield return new WaitForSeconds(0.1f);
			if (Time.time > this.slowHit + this.slowDuration) {
				this.slowed = false;
				CalcTranslation();
			}
		}
	}

	// Zombie death
	public virtual IEnumerator EnemyDead(float after) {
		if (this.objDeath != null) {
			// The flag is written to the referenced object before cloning, so the clone carries
			// it.
			this.objDeath.GetComponent<FieldItemController>().isMiniGame = this.isMiniGame;
			Instantiate (this.objDeath, new Vector3(this._zombieTransform.position.x, this._zombieTransform.position.y, this._zombieTransform.position.z), this._zombieTransform.rotation); // also drops items
		}
		
		yield return new WaitForSeconds (after);
		
		// The corpse appears where the body is after the wait, then the body is pooled back or
		// destroyed.
		if (this.objCorpse != null) {
			this.objCorpse.GetComponent<FieldItemController>().isMiniGame = this.isMiniGame;
			Instantiate (this.objCorpse, new Vector3(this._zombieTransform.position.x, this._zombieTransform.position.y, this._zombieTransform.position.z), this._zombieTransform.rotation);
		}
		DestroyBody();
	}
	
	public virtual void PerformAttack () {
		if (this.objAttack != null) {
			// Power is written to the referenced attack object before cloning. With no objAttack,
			// the enemy neither attacks nor is removed here.
			this.objAttack.GetComponent<FieldEnemyAttacked>().attackPower = this.power;
			Instantiate (this.objAttack, new Vector3(this._zombieTransform.position.x, this._zombieTransform.position.y, this._zombieTransform.position.z), this._zombieTransform.rotation);
			DestroyBody();
		}
	}

	// Destroy zombie game object and corpse
	public void DestroyBody () {
		// Despawns through the "Enemy" pool when this transform came from it, so OnDespawned can
		// reset it for reuse; any other enemy is destroyed.
		if (PathologicalGames.PoolManager.Pools["Enemy"].IsSpawned(this.transform)){
			PathologicalGames.PoolManager.Pools["Enemy"].Despawn(this.transform);
		}else{
			Destroy(this.gameObject);
		}
	}

	public virtual void ShowFloatingScore () {
		// Chooses the band whose range [killComboAmt[i], killComboAmt[i+1]) holds killAmt, so
		// killComboAmt needs at least seven entries. With bands 0, 5, 10 and killAmt 7, i is 1,
		// and currency 10 with multiplier 2 shows 20. When no band matches, the text keeps its
		// last value.
		for (int i=0; i<6; i++) {
			if (floatingScore != null && this.levelController.GetComponent<ScoreCalculator>().killAmt >= this.levelController.GetComponent<ScoreCalculator>().killComboAmt[i] && this.levelController.GetComponent<ScoreCalculator>().killAmt < this.levelController.GetComponent<ScoreCalculator>().killComboAmt[i+1]) {
				this.floatingScore.GetComponent<tk2dTextMesh>().text = (this.currency * this.levelController.GetComponent<ScoreCalculator>().killComboMultiplier[i]).ToString();
			}
		}
		if (floatingScore != null) {
			// Spawned at height 120 and turned 90° about x.
			Instantiate (floatingScore, new Vector3(this._zombieTransform.position.x, 120, this._zombieTransform.position.z), Quaternion.Euler(90,0,0));
		}
	}

// Zombie states
	#region
	// Zombie is far away from the player and is on ground level
	public class RunNormal: TFSMState {
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			Enemy typedObj = obj as Enemy;

			// Distraction is checked first in each running state, so it overrides movement.
			if (typedObj.distracted) { //DISTRACTED
				return typeof(Enemy.Distracted);
			}
			
			if (typedObj.transform.localPosition.z >= typedObj.rangeMiddle && typedObj.transform.localPosition.z < typedObj.rangeClose) { //Near to Player
				return typeof(Enemy.RunNearPlayer);
			}

			// Order matters: translation is rebuilt, then reduced by any slow, and the position is
			// clamped before the move.
			typedObj.playerPosition = typedObj.objPlayer.transform.position.z;
			typedObj.CalcTranslation ();
			if(typedObj.slowed)
				typedObj.SlowedSpeed();
			typedObj.ClampTranslation ();
			typedObj.ClampPosition ();
			typedObj.MoveVertical (typedObj.translation);

			return null;

		}
		
	}
	
	// Zombie is close to player, running ALONGSIDE
	public class RunNearPlayer: TFSMState {

		public override void PrepareToExecute(ITFSMClient obj) {
		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			Enemy typedObj = obj as Enemy;
			if (typedObj.distracted) { //DISTRACTED
				return typeof(Enemy.Distracted);
			}

			// Once within 10 z of the player while the player runs at 100 or less, the zombie
			// snaps 10 up and to 10 behind the player, then runs alongside. This test reads
			// PlayerController.playerPosition, not this enemy's field.
			if(typedObj._zombieTransform.position.z >= typedObj._objPlayer.playerPosition - (10) && typedObj._objPlayer.playerSpeed <= 100){
				typedObj._zombieTransform.position = new Vector3 (typedObj._zombieTransform.position.x, typedObj._zombieTransform.position.y + 10, typedObj.objPlayer.transform.position.z - 10);
				return typeof(Enemy.RunSidePlayer);
			}
			
			typedObj.CalcTranslation ();
			if(typedObj.slowed)
				typedObj.SlowedSpeed();
			typedObj.ClampTranslation ();
			typedObj.ClampPosition ();
			typedObj.MoveToPlayer (typedObj.translation);
			
			return null;
		}

	}
	
	// Zombie is close to player, running SIDE OF PLAYER
	public class RunSidePlayer: TFSMState {

		public override void PrepareToExecute(ITFSMClient obj) {
		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			Enemy typedObj = obj as Enemy;
			if (typedObj.distracted) { //DISTRACTED
				return typeof(Enemy.Distracted);
			}
			
			// Above 100 player speed it falls back to RunNearPlayer; otherwise it strafes toward
			// the player's x and its z stays put.
			if(typedObj._objPlayer.playerSpeed > 100){
				return typeof(Enemy.RunNearPlayer);
			} else {
				typedObj.CalcTranslation ();

				if(typedObj.slowed)
					typedObj.SlowedSpeed();

				typedObj.ClampTranslation ();
				typedObj.ClampPosition ();
				
				if (typedObj.objPlayer.transform.position.x < typedObj._zombieTransform.position.x) {
					typedObj.MoveLeft (typedObj.translation);
				} else {
					typedObj.MoveRight (typedObj.translation);
				}
			}
			
			return null;
		}
		
	}

	// [Optional] Zombie attacks player
	public class AttackPlayer: TFSMState {

		public override void PrepareToExecute(ITFSMClient obj) {
			Enemy typedObj = obj as Enemy;
			// Snaps just above and behind the player and disables the collider so the attack can't
			// retrigger. No EnemyKilled or currency is broadcast on this path, only ComboBreak.
			typedObj._zombieTransform.position = new Vector3 (typedObj.objPlayer.transform.position.x, typedObj.objPlayer.transform.position.y + 5, typedObj.objPlayer.transform.position.z - 5);
			typedObj.collider.enabled = false;

			//Ignore Attack on MiniGame mode
			if (typedObj._gameData.isMiniGame) {
				typedObj.StartCoroutine (typedObj.EnemyDead (typedObj.deathTime));
			} else {
				typedObj.PerformAttack ();
			}
			Messenger.Broadcast("ComboBreak");
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			return null;
		}

	}

	// Zombie dies
	public class Die: TFSMState {

		public override void PrepareToExecute(ITFSMClient obj) {
			Enemy typedObj = obj as Enemy;
			// Runs once on entry: disables the collider, counts the kill, updates the combo and
			// awards currency at the enemy's x and z.
			typedObj.collider.enabled = false;

			Messenger.Broadcast ("EnemyKilled");
			typedObj.levelController.GetComponent<ScoreCalculator>().UpdateComboValue();

			Messenger.Broadcast ("GainCurrency", typedObj.currency, typedObj._zombieTransform.position.x, typedObj._zombieTransform.position.z);

			// StartCoroutine can't run on an inactive object, so the death sequence starts only
			// when this one is active.
			if(typedObj.gameObject.activeSelf) {
				typedObj.StartCoroutine(typedObj.EnemyDead(typedObj.deathTime));
			}
		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			return null;
		}

	}

	// Zombie is distracted by object in field
	public class Distracted : TFSMState {
		public override System.Type ExecuteStateLogic(ITFSMClient obj) {
			Debug.Log("DISTRACTED");
			Enemy typedObj = obj as Enemy;
			// Drifts up and back at stopSpeed each step without ClampPosition. Past z -120 it
			// moves to Die, which still awards currency; nothing here clears distracted.
			typedObj._zombieTransform.Translate(new Vector3(0, Time.deltaTime * typedObj.stopSpeed, -Time.deltaTime * typedObj.stopSpeed));
			
			if(typedObj._zombieTransform.position.z < -120) {
				
				return typeof(Enemy.Die);				
			}
			return null;
		}
		
	}
	#endregion
}
