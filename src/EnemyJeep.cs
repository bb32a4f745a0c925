using UnityEngine;

/// <summary>
/// The chapter-1 boss (Resources "enemies/enemyJeep"): it drives in, sways behind the runner,
/// enrages and dies as the other chapters' bosses do, and DistanceIndicator reads its health for
/// the boss bar.
/// </summary>
public class EnemyJeep : EnemyBoss {
}
