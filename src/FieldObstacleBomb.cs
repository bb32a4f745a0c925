/*
 * Handles triggers the same way as the plain obstacle, and also broadcasts a camera shake one
 * second after the bomb appears. Contacts with the player or enemies cost health, slow the target
 * and may raise a debuff. Most contacts schedule the bomb's removal through DestroyThis, unless
 * persistent keeps it alive against enemies, chargers and bosses. LateUpdate removes the bomb once
 * the game data object reports a mini-game.
 */
using UnityEngine;
using System.Collections;

public class FieldObstacleBomb : FieldItemController {
	public float damageValue;
	public float staminaDamageValue;
	public float speedPenaltyRank;
	public float durationValue;
	public bool destroyOnBulletContact;
	public bool ignorePlayer;
	public bool ignoreEnemies;
	public bool persistent;
	public bool destroyBullet;
	public int specialEffect;
	public bool plasma;
	
	protected override void Start () {
		base.Start ();
		// The delay is in whole seconds because CallShakeCamera takes an int.
		StartCoroutine (CallShakeCamera (1));	
	}
	
	IEnumerator CallShakeCamera(int delay)
	{
		yield return new WaitForSeconds(delay);
  		Messenger.Broadcast("ShakeCamera");
	}
	
	protected override void OnTriggerEnter (Collider col) {
		if(col.CompareTag("Player Object") || col.CompareTag("Enemy Object")) {
			if(objHit != null) {Instantiate(objHit,col.transform.position, Quaternion.Euler(0,0,0));}
		}
		
		// There is no once-only flag here, so objContact spawns on every trigger entry, including
		// from bullets and explosions.
		if(objContact != null) {Instantiate(objContact, transform.position, Quaternion.Euler(0,0,0));}
		
		if(col.CompareTag("Player Object") && ignorePlayer == false) {
			Messenger.Broadcast("ComboBreak");
			if(col.GetComponent<PlayerController>() != null) {
				col.GetComponent<PlayerController>().UpdateHealth(-damageValue);
			}
			Messenger.Broadcast<int,float> ("ChangeStatusPortrait", 2, durationValue);
			Messenger.Broadcast<float,float> ("ChangePlayerSpeed", speedPenaltyRank, durationValue);
			
			if(specialEffect > 0) { ApplyEffect(specialEffect); }
			DestroyThis(deathTime);
		}
		
		// An enemy object without an Enemy component returns here and skips the remaining checks.
		if(col.CompareTag("Enemy Object") && ignoreEnemies == false) {
			if(col.GetComponent<Enemy>() != null) {
				col.GetComponent<Enemy>().UpdateHealth(-damageValue);
				col.GetComponent<Enemy>().ApplySlow(speedPenaltyRank, durationValue);
				if(persistent == false) {
					DestroyThis(deathTime);
				}
			} else {
				return;
			}
		}
		
		
		
		if(col.CompareTag("Charger") && ignoreEnemies == false && persistent == false) {
			DestroyThis(deathTime);
		}
		
		if(col.CompareTag("Explosion")) {
			DestroyThis(deathTime);
		}
		
		if(col.CompareTag("Player Bullet") && destroyOnBulletContact == true) {
			DestroyThis(deathTime);
		}
		
		if(col.CompareTag("Boss Object")) {
			if(plasma) {
				Debug.Log ("Plasma Hit!");
				// Bosses take double damage, so damageValue 15 becomes UpdateHealth(-30).
				col.GetComponent<Enemy>().UpdateHealth(-damageValue*2f);
				Messenger.Broadcast("PlasmaHit");
			}
			if(persistent == false) {
				DestroyThis(deathTime);
			}
		}
	}
	
	/// <summary>
	/// Searches by tag each frame until the game data object exists, so that LateUpdate can read
	/// it.
	/// </summary>
	void Update () {
		if(gameData == null) {
			gameData = GameObject.FindGameObjectWithTag("Game Data");
		}
	}
	
	void LateUpdate() {
		if(gameData != null && gameData.GetComponent<GameData>() != null) {
			if(gameData.GetComponent<GameData>().isMiniGame) {
				Destroy(gameObject);
			}
		}
	}
	
	/// <summary>
	/// Values 1, 2 and 3 broadcast stun, wound and burn, and other values do nothing.
	/// </summary>
	protected void ApplyEffect(int status) {
		if(status == 1) {
			Messenger.Broadcast ("DebuffStun");
		}
		if(status == 2) {
			Messenger.Broadcast ("DebuffWound");
		}
		if(status == 3) {
			Messenger.Broadcast ("DebuffBurn");
		}
	}
}
