using UnityEngine;

// SCAFFOLD: members only, so that the build compiles; the combat issue gives it its behaviour.
public class EnemyJeep : Enemy {
}
