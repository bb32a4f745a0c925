using UnityEngine;

// SCAFFOLD: members only, so that the build compiles; the combat issue gives it its behaviour.
public class FieldEnemyAttacked : MonoBehaviour {
	public bool attacked;
	public float attackPower;
}
