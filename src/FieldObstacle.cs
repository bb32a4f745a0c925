/*
 * Applies a hazard's effects when something enters its trigger. Hits on the player or on enemies
 * spawn a hit effect, cost health and slow the target, and a player hit may also broadcast a
 * debuff. The hazard then schedules its own removal through DestroyThis, unless the persistent
 * flag keeps it alive against enemies, chargers and bosses. Update looks up the game data object
 * by tag until it finds it, and LateUpdate removes the hazard as soon as that object reports a
 * mini-game.
 */
using UnityEngine;
using System.Collections;

public class FieldObstacle : FieldItemController {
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
	/// <summary>
	/// Set on the first trigger, so objContact is spawned at most once per instance however many
	/// colliders enter.
	/// </summary>
	private bool Contacted;
	
	protected override void Start () {
		base.Start ();
	}
	
	IEnumerator CallShakeCamera(int delay)
	{
		yield return new WaitForSeconds(delay);
  		Messenger.Broadcast("ShakeCamera");
	}

	/// <summary>
	/// Each tag check below is independent, and the only early return is for an enemy object that
	/// lacks an Enemy component.
	/// </summary>
	protected override void OnTriggerEnter (Collider col) {
		if(col.CompareTag("Player Object") || col.CompareTag("Enemy Object")) {
			if(objHit != null) {Instantiate(objHit,col.transform.position, Quaternion.Euler(0,0,0));}
		}
		
		if(objContact != null && !Contacted) {Contacted = true; Instantiate(objContact, transform.position, Quaternion.Euler(0,0,0));}
		
		if(col.CompareTag("Player Object") && ignorePlayer == false) {
			Messenger.Broadcast("ComboBreak");
			if(col.GetComponent<PlayerController>() != null) {
				col.GetComponent<PlayerController>().UpdateHealth(-damageValue);
			}
			Messenger.Broadcast<int,float> ("ChangeStatusPortrait", 2, durationValue);
			Messenger.Broadcast<float,float> ("ChangePlayerSpeed", speedPenaltyRank, durationValue);
			
			if(specialEffect > 0) { ApplyEffect(specialEffect); }
			// A player hit schedules removal without consulting persistent.
			DestroyThis(deathTime);
		}
		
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
				// Plasma doubles the damage on bosses, so damageValue 10 gives UpdateHealth(-20).
				col.GetComponent<Enemy>().UpdateHealth(-damageValue*2f);
				Messenger.Broadcast("PlasmaHit");
			}
			if(persistent == false) {
				DestroyThis(deathTime);
			}
		}
	}
	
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
	/// Values 1, 2 and 3 map to the stun, wound and burn debuff messages, and any other value
	/// broadcasts nothing.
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
