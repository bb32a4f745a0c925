/*
 * Adds werewolf boss settings to the base enemy: hound, puppy and howl prefabs, jump, summon and
 * howl cooldowns, a hound cap, regeneration timing and an enrage threshold.
 */
using UnityEngine;

public class BossWerewolf : Enemy {

	public GameObject objHound, objPuppy, objHowl;
	public GameObject UIroot;

	// Jump Attack
	[HideInInspector]
	public float lastJump;
	public float jumpCooldown;
	// Summon
	[HideInInspector]
	public float lastHound;
	public float houndCooldown;
	public int houndAmt;
	public int houndMax;

	[HideInInspector]
	public float lastHowl;
	public float howlCooldown;

	public bool regenActive;
	[HideInInspector]
	public float regenStopped;
	public float regenDelay;
	public float regenRate;
	[HideInInspector]
	public float lastRegen;
	public float enragePercent;
	public bool lycanEnrage;
	
}
