using UnityEngine;

/// <summary>
/// The bite a zombie leaves when it reaches the runner (Enemy.PerformAttack): its first touch of
/// the runner hurts it by the zombie's power, and it is gone deathTime later.
/// </summary>
public class FieldEnemyAttacked : FieldItemController {
	public bool attacked;
	public float attackPower;

	protected override void OnTriggerEnter (Collider col) {
		if(col.CompareTag("Player Object") && !attacked) {
			attacked = true;
			col.GetComponent<PlayerController>().isAttacked(attackPower);
			DestroyThis(deathTime);
		}
	}
}
