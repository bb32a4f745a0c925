using UnityEngine;

public class FieldPowerUp : FieldItemController {
	public float healthValue;
	public float staminaValue;
	public int powerUpType;
	public int specialEffect;
	
	// Dropped behind the runner, a pick-up floats up its lane to the runner's row, at the ground's
	// pace, and waits there to be taken.
	protected override void FixedUpdate () {
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, transform.position.y, objPlayer.transform.position.z), objPlayer.GetComponent<PlayerController>().playerSpeed / 40);
	}
	
	protected override void OnTriggerEnter (Collider col) {
		if(col.CompareTag("Player Object") ) {
			Messenger.Broadcast<int>("ReceivePowerUp", powerUpType);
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
