using UnityEngine;

public class FieldPowerUp : FieldItemController {
	public float healthValue;
	public float staminaValue;
	public int powerUpType;
	public int specialEffect;
	
	protected override void OnTriggerEnter (Collider col) {
		if(col.CompareTag("Player Object") ) {
			// Only a player pickup applies the buff; enemies and bosses just consume it.
			if(specialEffect > 0) { ApplyEffect(specialEffect); }
			DestroyThis(deathTime);
		}
		
		if(col.CompareTag("Enemy Object")) {
			DestroyThis(deathTime);
		}
		
		if(col.CompareTag("Boss Object")) {
			DestroyThis(deathTime);
		}
		

		if(col.CompareTag("Obstacle")) {
			// Obstacles and chargers remove the power-up at once, without waiting deathTime.
			Destroy(this.gameObject);
		}

		if(col.CompareTag("Charger"))  {
			Destroy(this.gameObject);
		}
	}
	
	void ApplyEffect(int status) {
		if(status == 1) {
			Messenger.Broadcast ("BuffSpeed");
		}
		if(status == 2) {
			Messenger.Broadcast ("BuffInvincible");
		}
	}
}
