/*
 * Holds tuning data for a boss built on the shared enemy state machine: prefabs and sounds for
 * bullets, grenades and interceptors, a shield with break and regen values, and one toggle per
 * behaviour. Each attack has a cooldown and ammo pair, with its last-use time and current count
 * hidden from the Inspector. No methods are declared, so movement, damage and death come from the
 * base enemy class.
 */
using UnityEngine;

public class BossCyMEDS : Enemy {

	public GameObject bossShield;
	public GameObject bossBullet, bossGrenade, bossInterceptors;
	public GameObject targetCrosshair, UIroot;

	public AudioClip shotSound, grenadeSound, interceptorSound;
	public int bossState;

	// Boss related
	public float enragePercent;
	public float bulletPower;
	public float bulletPlasmaPower;
	/// <summary>
	/// Hidden from the Inspector, unlike the regen value beside it, so it can't be tuned in the
	/// editor.
	/// </summary>
	[HideInInspector]
	public float bossShieldBreak;
	public float bossShieldRegen;
	
	public bool bossThinking;
	public bool bossMoveActive;
	public bool bossShieldActive;

	public bool bossFireActive;
	public bool bossGrenadeActive;
	public bool bossInterceptorsActive;
	public bool bossEmergencyProtocolActive;
	
	// Positioning
	[HideInInspector]
	public float randomizer;
	[HideInInspector]
	public int currentPos;
	
	// Bullet
	[HideInInspector]
	public float lastShot;
	public float shotCooldown;
	public float bossAccuracy;
	public float shotAngle;
	[HideInInspector]
	public int bulletAmmo;
	public int bulletMaxAmmo;
	
	// Grenade
	[HideInInspector]
	public float lastThrow;
	public float throwCooldown;
	[HideInInspector]
	public float grenadeAmmo;
	public float grenadeMaxAmmo;
	
	// Plasma Interceptors
	[HideInInspector]
	public float lastLaunch;
	public float launchCooldown;
	[HideInInspector]
	public float interceptorsAmmo;
	public float interceptorsMaxAmmo;

	public float[] horizontalPos;
			
}
