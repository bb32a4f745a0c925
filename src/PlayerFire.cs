/*
 * Sets up the player's weapon from saved game data when the stage starts, then fires it through a
 * set of coroutines driven by Messenger events. StartFire launches FireWeapon, a loop that starts
 * one ShootWeapon coroutine each time the cooldown has passed, and each call spends one round.
 * When the magazine empties or a reload is requested, fireActive is cleared so the loop ends, and
 * ReloadWeapon refills ammo and calls StartFire again. Melee and the flamethrower also clear
 * fireActive and call StartFire when they finish. fireActive, reloadActive, ammo and lastShot are
 * shared by all of these coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class PlayerFire : MonoBehaviour
{
	public const int FIRE_MANUAL 			= 0;
	public const int FIRE_AUTO 				= 1;

	// Weapons List
	public const int WEAPON_HANDGUN			= 1;

	// Bullet types
	public const int BULLET_NORMAL			= 0;
	/// <summary>
	/// The three pellet types set pelletAmt to 6, 8 and 10 in Start; any other bullet type leaves
	/// pelletAmt at 0.
	/// </summary>
	public const int BULLET_PELLET_6		= 1;
	public const int BULLET_PELLET_8		= 2;
	public const int BULLET_PELLET_10		= 3;
	public const int BULLET_EXPLOSION_SMALL	= 4;
	public const int BULLET_EXPLOSION_MEDIUM= 5;
	public const int BULLET_EXPLOSION_LARGE	= 6;

	// Fire modes
	public const int FIREMODE_NORMAL		= 0;
	/// <summary>
	/// ShootWeapon handles every mode above FIREMODE_NORMAL the same way: it fires pelletAmt
	/// pellets per volley.
	/// </summary>
	public const int FIREMODE_BUCKSHOT		= 1;
	public const int FIREMODE_3ROUNDBURST	= 2;
	public const int FIREMODE_DUALWIELD		= 3;

	// Firing accuracy
	public const float FIREANGLE_ACCURACY_100	= 0f;	// Perfect accuracy
	public const float FIREANGLE_ACCURACY_50	= 75f;	// Normal accuracy

	[HideInInspector]public GameObject objPlayer;
	[HideInInspector]public GameObject gameData;
	[HideInInspector]public GameObject levelController;
	public GameObject objBullet;
	public GameObject objGun;
	public GameObject objMuzzleFlash;
	public GameObject objMuzzleLight;
	[HideInInspector]public bool 	canFire					= false;		// If true then the player is allowed to fire in FIRE_MANUAL mode
	[HideInInspector]public bool 	fireActive				= false;		// Currently firing?
	[HideInInspector]public bool 	manualFire				= false;		// If in manual mode, this is to determine whether player manuall pressing the trigger or not
	[HideInInspector]public bool 	reloadActive			= false;		// Currently reloading?
	public int weaponID;
	public int weaponNum;
	public int weaponLvl;
	
	// Weapon Stats
	[HideInInspector]public float damage;
	[HideInInspector]public float accuracy;
	public float cooldown;
	[HideInInspector]public int bulletType;
	[HideInInspector]public bool piercingBullets;
	[HideInInspector]public int fireMode;
	[HideInInspector]public int ammo;
	[HideInInspector]public int maxAmmo;
	[HideInInspector]public float reload;
	[HideInInspector]public float shotAngle;
	[HideInInspector]public float burstDelay;
	[HideInInspector]public float buckshotDelay;
	[HideInInspector]public int pelletAmt;
	[HideInInspector]public float buckshotAngle;
	[HideInInspector]public int dualSide;

	/// <summary>
	/// Time of the most recent volley; FireWeapon fires again once Time.time - cooldown reaches it.
	/// </summary>
	[HideInInspector]public float lastShot;

	// Melee
	public GameObject objMelee;
	public GameObject spriteMelee;
	public GameObject labelCooldown;
	public int meleeLevel;
	public bool meleeActive;
	public float lastMeleeTime;
	public float meleeCooldown;
	public float meleeFirePause;
	public int meleeTimer;

	// Flame Thrower
	public GameObject objFlame;
	public bool flamethrowerActive;
	public float flamethrowerStartTime;
	/// <summary>
	/// Indexed by flamethrower level minus one, so levels 1 to 3 last 4, 5 and 6 seconds.
	/// </summary>
	public float[] flamethrowerDurations;

	/// <summary>
	/// Used both to create the pool in Start and to look it up in Shoot, so the two must stay the
	/// same.
	/// </summary>
	private string BulletPool = "Bullet";

	/// <summary>
	/// Other objects are found by tag here so Start and the message handlers can use them; if a tag
	/// is missing, the lookup returns null and later calls on it throw.
	/// </summary>
	void Awake(){
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		objPlayer = GameObject.FindGameObjectWithTag("Player Object");
		levelController = GameObject.FindGameObjectWithTag("Level Controller");
	}

	void OnEnable(){
		Messenger.AddListener("PlayerStartFire", new Callback(OnPlayerStartFire));
		Messenger.AddListener("ReloadWeapon", new Callback(OnReloadWeapon));
		Messenger.AddListener<bool>("ManualFire", new Callback<bool>(OnManualFire));
		Messenger.AddListener<int>("StartFlamethrower", new Callback<int>(OnStartFlamethrower));
		Messenger.AddListener("PerformMelee", new Callback(OnPerformMelee));
	}

	void OnDisable(){
		Messenger.RemoveListener("PlayerStartFire", OnPlayerStartFire);
		Messenger.RemoveListener("ReloadWeapon", new Callback(OnReloadWeapon));
		Messenger.RemoveListener<bool>("ManualFire", new Callback<bool>(OnManualFire));
		Messenger.RemoveListener<int>("StartFlamethrower", new Callback<int>(OnStartFlamethrower));
		Messenger.RemoveListener("PerformMelee", new Callback(OnPerformMelee));
	}
	// Use this for initialization
	void Start () {
		// Setup some weapon stats depend on player choosen weapon
		if(
			levelController.GetComponent<LevelController>().chapter == 1 && 
			levelController.GetComponent<LevelController>().level == 1 && 
			levelController.GetComponent<LevelController>().stage == 1){
			// The int Range excludes its upper bound, so the first stage picks a weapon ID from 1
			// to 16.
			weaponID = UnityEngine.Random.Range(1, 17);
		}
		else{
			weaponID = gameData.GetComponent<GameData>().weapon;
		}

		// IDs come in groups of four: weaponID 7 gives weaponNum (7+3)/4 = 2 and weaponLvl
		// (7+3)%4+1 = 3, and weaponID 8 gives 2 and 4.
		weaponNum = (weaponID + 3)/ 4;
		weaponLvl = (weaponID + 3) % 4 + 1;

		// Setting cosmetics
		if(weaponID == 4){
			gameData.GetComponent<GameData>().cosmeticHead = 1;
		}
		else if(weaponID == 8){
			gameData.GetComponent<GameData>().cosmeticHead = 2;
		}
		else if(weaponID == 12){
			gameData.GetComponent<GameData>().cosmeticHead = 3;
		}
		else if(weaponID == 16){
			gameData.GetComponent<GameData>().cosmeticHead = 4;
		}
		else{
			gameData.GetComponent<GameData>().cosmeticHead = 0;
		}

		// For weaponID 7 this loads "projectile/bullet2_3"; if the asset is missing, the pool
		// setup on the next line throws.
		objBullet = (GameObject)Resources.Load("projectile/bullet" + weaponNum + "_" + weaponLvl);

		// The pool must exist before Shoot spawns from it.
		PoolingManager.InitSingleObjectPool(BulletPool, objBullet.transform);

		// Setting up the rest of the other stats
		damage = gameData.GetComponent<WeaponData>().stats[weaponID].weaponDamage;
		accuracy = gameData.GetComponent<WeaponData>().stats[weaponID].weaponAcc;
		cooldown = gameData.GetComponent<WeaponData>().stats[weaponID].weaponCooldown;
		// Upgrade 11 cuts the cooldown by a fifth, so 0.5 s becomes 0.4 s.
		if(gameData.GetComponent<GameData>().upgradeLevels[11] > 0){
			cooldown *= 0.8f;
		}
		bulletType = gameData.GetComponent<WeaponData>().stats[weaponID].weaponBulletType;
		fireMode = gameData.GetComponent<WeaponData>().stats[weaponID].weaponMode;
		maxAmmo = gameData.GetComponent<WeaponData>().stats[weaponID].weaponMaxAmmo;
		reload = gameData.GetComponent<WeaponData>().stats[weaponID].weaponReload;
		// Upgrade 10 doubles the magazine; ReloadWeapon applies the same rule when it refills.
		if(gameData.GetComponent<GameData>().upgradeLevels[10] > 0){
			ammo = maxAmmo * 2;
		}
		else{
			ammo = maxAmmo;
		}
		// Broadcast so listeners show the starting ammo before the first shot.
		Messenger.Broadcast<int>("PlayerReload", ammo);

		// Setup the firing mode
		shotAngle = (100f - accuracy) * 1.5f;
		buckshotDelay = 0f;
		// Pellets land within ±22.5 degrees.
		buckshotAngle = 45;
		// Side 0 makes Shoot spawn bullets at the gun's own position.
		dualSide = 0;
		if(bulletType == BULLET_PELLET_6){
			pelletAmt = 6;
		}
		else if(bulletType == BULLET_PELLET_8){
			pelletAmt = 8;
		}
		else if(bulletType == BULLET_PELLET_10){
			pelletAmt = 10;
		}

		// Without the melee upgrade the button is hidden. With it, the cooldown is 12 - 2×level,
		// so level 2 gives 8 s, and lastMeleeTime is set back so the first melee is ready at once.
		if(gameData.GetComponent<GameData>().upgradeLevels[3] < 1){
			spriteMelee.SetActive(false);
		}
		else{
			meleeLevel = gameData.GetComponent<GameData>().upgradeLevels[3];
			meleeCooldown = 12f - (2f * gameData.GetComponent<GameData>().upgradeLevels[3]);
			objMelee = (GameObject)Resources.Load("projectile/melee" + gameData.GetComponent<GameData>().upgradeLevels[3]);
			spriteMelee.SetActive(true);
			lastMeleeTime = Time.time - meleeCooldown;
			labelCooldown.SetActive(false);
		}

		if(gameData.GetComponent<GameData>().upgradeLevels[8] > 0){
			piercingBullets = true;
		}

		// ShootFlame spawns this prefab, so it is loaded only when the flamethrower upgrade
		// exists.
		if(gameData.GetComponent<GameData>().upgradeLevels[9] > 0){
			objFlame = (GameObject)Resources.Load("projectile/flame_" + gameData.GetComponent<GameData>().upgradeLevels[9]);
		}

		flamethrowerDurations = new float[3];
		flamethrowerDurations[0] = 4f;
		flamethrowerDurations[1] = 5f;
		flamethrowerDurations[2] = 6f;
	}

	void OnPlayerStartFire(){
		StartFire();
	}

	void StartFire(){
		// fireActive stays unchanged when the level is complete or in a mini game; the coroutine
		// below still starts, but its loop exits at once if fireActive is false.
		if(!objPlayer.GetComponent<PlayerController>().levelComplete && !gameData.GetComponent<GameData>().isMiniGame){
			fireActive = true;
		}
		// The stats are passed by value, so changing the fields later does not affect a loop that
		// is already running.
		StartCoroutine(FireWeapon(damage, shotAngle, cooldown, bulletType, fireMode, maxAmmo, reload));
	}

	void OnManualFire(bool firing){
		manualFire = firing;
	}

	IEnumerator FireWeapon(float dmg, float angleRange, float cd, int bullet, int mode, int capacity, float reload){
		// Setting lastShot one cooldown back lets the first volley fire on the first pass, after
		// the 0.01 s wait.
		lastShot = Time.time - cd;

		// Ends when melee, the flamethrower, a reload or an empty magazine clears fireActive.
		while(fireActive && weaponID > 0){
			yield return new WaitForSeconds(0.01f);

			if(gameData.GetComponent<GameData>().controlType != 2){
				// If not using a manual fire
				if(Time.time - cd >= lastShot){
					lastShot = Time.time;
					// Each volley runs as its own coroutine, so pellet delays do not hold up this
					// loop's timing.
					StartCoroutine(ShootWeapon(dmg, angleRange, cd, bullet, mode, capacity, reload));
				}
			}
			else{
				// If using a manual fire
				if(manualFire && !reloadActive && Time.time - cd >= lastShot){
					lastShot = Time.time;
					StartCoroutine(ShootWeapon(dmg, angleRange, cd, bullet, mode, capacity, reload));
				}
			}
		}
		
	}

	IEnumerator ShootWeapon(float dmg, float angleRange, float cd, int bullet, int mode, int capacity, float reload){
		// When there is no ammo, this branch clears fireActive, which ends FireWeapon, and starts
		// a reload with the capacity the loop was given.
		if(ammo > 0 && fireActive){
			// Execute fire mode accordingly
			if(mode == FIREMODE_NORMAL){
				// The angle is uniform across the spread: with angleRange 75 it falls between
				// -37.5 and 37.5 degrees.
				Shoot(UnityEngine.Random.value * angleRange - angleRange / 2, objGun.transform, dmg, bullet);

				ShootSound();
				ShowMuzzleFlash();

				ammo--;
				Messenger.Broadcast<int>("PlayerFire", ammo);
			}
			else if(mode > FIREMODE_NORMAL){
				// A whole pellet volley costs a single round.
				for(int i = 0; i < pelletAmt; i++){
					Shoot(UnityEngine.Random.Range(-buckshotAngle/2, buckshotAngle/2), objGun.transform, dmg, bullet);
					// Wait before next pellet fires
					yield return new WaitForSeconds(buckshotDelay);
				}

				ShootSound();
				ShowMuzzleFlash();

				ammo--;
				Messenger.Broadcast<int>("PlayerFire", ammo);
			}
		}
		else{
			// Just in case Reload occurs before hand, still cooling down from shotting, stop it from firing after reload
			fireActive = false;
			reloadActive = true;
			StartCoroutine(ReloadWeapon(capacity, reload));
		}
	}

	/// <summary>
	/// Requested reloads always refill to maxAmmo, not to the capacity the loop was started with.
	/// </summary>
	void OnReloadWeapon(){
		// The running loop stops as on an empty magazine; the reload starts firing again.
		fireActive = false;
		reloadActive = true;
		StartCoroutine(ReloadWeapon(maxAmmo, reload));
	}

	IEnumerator ReloadWeapon(int cartridge, float time){
		// The body runs once, because reloadActive is cleared inside it.
		while(reloadActive){
			// Play reloading sound
			AudioController.Play("Sound_Weapon_" + weaponNum + "_reload");

			// The wait is randomised up to 20% longer: a reload time of 2 gives 2 to 2.4 s.
			yield return new WaitForSeconds(UnityEngine.Random.Range(time, time + time * 0.2f));
			
			if(gameData.GetComponent<GameData>().upgradeLevels[10] > 0){
				ammo = cartridge * 2;
			}
			else{
				ammo = cartridge;
			}
			
			Messenger.Broadcast<int>("PlayerReload", ammo);

			reloadActive = false;

			// Firing does not resume while the flamethrower runs, because ShootFlamethrower calls
			// StartFire itself when it ends.
			if(!objPlayer.GetComponent<PlayerController>().levelComplete && !flamethrowerActive){
				StartFire();
			}
		}
	}

	void Shoot(float angle, Transform gun, float dmg, int type){
		// Uses the damage multiplier in effect at the moment the bullet spawns, so a damage boost
		// applies only to shots fired while it lasts.
		dmg *= levelController.GetComponent<PowerUpController>().damageMultiplier;
		Transform bullet = null;

		// Side 0 spawns at the gun, and sides 1 and 2 shift the spawn 2 units left or right on x.
		if(dualSide == 0){
			bullet = PoolManager.Pools[BulletPool].Spawn(objBullet.transform, gun.position, Quaternion.Euler(0, angle, 0));
		}
		else if(dualSide == 1){
			bullet = PoolManager.Pools[BulletPool].Spawn(objBullet.transform, new Vector3(gun.position.x - 2, gun.position.y, gun.position.z), Quaternion.Euler(0, angle, 0));
		}
		else if(dualSide == 2){
			bullet = PoolManager.Pools[BulletPool].Spawn(objBullet.transform, new Vector3(gun.position.x + 2, gun.position.y, gun.position.z), Quaternion.Euler(0, angle, 0));
		}
		// Set on the bullet spawned, as a pooled one keeps what its earlier shot left.
		bullet.GetComponent<Bullet>().damage = dmg;

		// Set only when the piercing upgrade is owned.
		if(piercingBullets){
			bullet.GetComponent<Bullet>().penetrate = true;
		}
	}

	void ShootSound(){
		// For weapon 2 at level 3 this plays "Sound_Weapon_2_shot3".
		AudioController.Play("Sound_Weapon_" + weaponNum + "_shot" + weaponLvl);
	}

	void ShowMuzzleFlash(){
		// The flash spawns at the gun and the light at this object's position, each as a new
		// instance on every volley.
		Instantiate(objMuzzleFlash, objGun.transform.position, Quaternion.Euler(0, 0, 0));
		Instantiate(objMuzzleLight, transform.position, Quaternion.Euler(0, 0, 0));
	}

	void OnPerformMelee(){
		if(gameData.GetComponent<GameData>().upgradeLevels[3] > 0){
			// A melee needs the cooldown to have passed, no melee already running, and the player
			// to be interruptible.
			if(Time.time >= (lastMeleeTime + meleeCooldown) && !meleeActive && !objPlayer.GetComponent<PlayerController>().uninterruptible){
				lastMeleeTime = Time.time;
				Messenger.Broadcast("PerformMeleeAnimation");
				StartCoroutine(MeleeAttack());
			}
		}
	}

	/// <summary>
	/// Clears fireActive to stop the running fire loop, then restarts firing after meleeFirePause
	/// unless the level is complete.
	/// </summary>
	IEnumerator MeleeAttack(){
		meleeActive = true;
		fireActive = false;

		// The button stays at a quarter opacity until ShowMeleeCooldown reaches zero.
		spriteMelee.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.25f);
		Instantiate(objMelee, transform.position, Quaternion.Euler(0, 0, 0));

		StartCoroutine(ShowMeleeCooldown());

		yield return new WaitForSeconds(meleeFirePause);

		meleeActive = false;
		
		if(!objPlayer.GetComponent<PlayerController>().levelComplete){
			StartFire();
		}
	}

	IEnumerator ShowMeleeCooldown(){
		labelCooldown.SetActive(true);
		// The cast truncates toward zero, so a cooldown of 8 shows 8, then 7, and so on, once a
		// second.
		meleeTimer = (int)meleeCooldown;
		labelCooldown.GetComponent<tk2dTextMesh>().text = meleeTimer.ToString();
		labelCooldown.GetComponent<tk2dTextMesh>().Commit();

		while(Time.time < lastMeleeTime + meleeCooldown){
			yield return new WaitForSeconds(1f);
			meleeTimer--;
			// At zero the label is hidden and the button returns to full opacity.
			if(meleeTimer > 0){
				labelCooldown.GetComponent<tk2dTextMesh>().text = meleeTimer.ToString();
				labelCooldown.GetComponent<tk2dTextMesh>().Commit();
			}
			else{
				labelCooldown.SetActive(false);
				spriteMelee.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
			}
		}
	}

	void OnStartFlamethrower(int lvl){
		StartCoroutine(ShootFlamethrower(lvl));
	}

	/// <summary>
	/// Fires a flame every 0.1 s until the duration for lvl runs out; lvl must be 1 to 3 to index
	/// flamethrowerDurations.
	/// </summary>
	IEnumerator ShootFlamethrower(int lvl){
		// Stop the current weapon
		fireActive = false;
		flamethrowerActive = true;
		flamethrowerStartTime = Time.time;

		while(flamethrowerActive){
			yield return new WaitForSeconds(0.1f);
			ShootFlame();

			// When time runs out, normal firing restarts unless the level is complete.
			if(Time.time >= flamethrowerStartTime + flamethrowerDurations[lvl - 1]){
				flamethrowerActive = false;
				if(!objPlayer.GetComponent<PlayerController>().levelComplete){
					StartFire();
				}
			}
		}
	}

	void ShootFlame(){
		AudioController.Play("Sound_Flamethrower");
		// Each flame gets a random yaw between -15 and 15 degrees.
		GameObject flame = (GameObject)Instantiate(objFlame, objGun.transform.position, Quaternion.Euler(0, Random.Range(-15f, 15f), 0));
		// Set on the flame shot, as the prefab's own damage would grow with every flame.
		flame.GetComponent<Bullet>().damage *= levelController.GetComponent<PowerUpController>().damageMultiplier;
	}
}
