/*
 * Adds riot-squad boss settings to the base enemy: bullet, shield and grenade prefabs, shot and
 * reload sounds, ammo, shield duration and cooldowns. It declares no methods.
 */
using UnityEngine;

public class BossRiotSquad : Enemy {

	public GameObject bossBullet, bossShield, bossGrenade;
	public GameObject UIroot;

	public AudioClip shotSound, reloadSound;
	public int bossState;

	public float bulletPower;
	public float bossShieldDuration;
	public int bossAmmo;
	public int bossMaxAmmo;

	public bool bossShieldActive;
	public bool bossFireActive;
	public bool bossReloadActive;

	// Shooting
	[HideInInspector]
	public float lastShot;
	public float shotCooldown;
	public float bossAccuracy;
	public float shotAngle;

	// Grenade
	[HideInInspector]
	public float lastGrenade;
	public float grenadeCooldown;

}
