using UnityEngine;

/// <summary>
/// What a power-up carrier leaves where it falls (its Enemy.objDeath): it asks the level for a
/// power-up there, and is gone deathTime later.
/// </summary>
public class FieldPowerUpDrop : FieldItemController {
	protected override void Start () {
		base.Start();
		Messenger.Broadcast<float, float>("GeneratePowerUp", transform.position.x, transform.position.z);
		DestroyThis(deathTime);
	}
}
