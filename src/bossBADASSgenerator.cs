/*
 * Holds settings for a boss built on the shared enemy behaviour: prefabs for shield, bullets and
 * electrodes, an array of cooling-system objects, and one toggle per behaviour. It also carries
 * overheat and reboot timings, cooldown and ammo pairs for each attack, and a set of horizontal
 * positions. It declares no methods, so its movement, damage and death come from the base enemy
 * class.
 */
using UnityEngine;

public class bossBADASSgenerator : Enemy {

	public GameObject bossShield;
	public GameObject bossBullet, bossElectrode;
	public GameObject[] bossCoolingSystem;
	public GameObject targetCrosshair, UIroot;

	public AudioClip shotSound;

	public int bossState;
	public float bulletPower;

	public bool bossSystemActive;
	public bool bossFireActive;
	public bool bossElectrodesActive;
	public bool bossSummonActive;

	[HideInInspector]
	public float bossOverheatTime;
	public float bossTimeToOverheat;
	public float bossRebootTime;
	
	public bool bossThinking;
	public bool bossMoveActive;
	public bool bossShieldActive;

	// Bullet
	[HideInInspector]
	public float lastShot;
	public float shotCooldown;
	public float bossAccuracy;
	public float shotAngle;	
	[HideInInspector]
	public int bulletAmmo;
	public int bulletMaxAmmo;

	// Electrode
	[HideInInspector]
	public float lastElectrodes;
	public float electrodesCooldown;
	public int electrodesAmmo;
	public int electrodesMaxAmmo;

	// Summon
	[HideInInspector]
	public float lastSummon;
	public float summonCooldown;

	// Positioning
	[HideInInspector]
	public float randomizer;
	public float[] horizontalPos;
	public int currentPos;
}
