using UnityEngine;
using System;

/// <summary>
/// This class manages particular characteristicss that are 
/// unique to falling objects and they behave. 
/// </summary>
public class FieldFallingObject : FieldObstacle
{
    /// <summary>
    /// The rate at which the object falls downwards.
    /// </summary>
    public float fallSpeed;

    /// <summary>
    /// Updates through Unity's FixedUpdate() function.
    /// </summary>
    protected override void FixedUpdate()
    {
        // Moves fallSpeed units per physics step in local space, equal on y and opposite on z;
        // e.g. fallSpeed -0.1 gives y -0.1, z +0.1 each step.
        transform.Translate(new Vector3(0, fallSpeed, -fallSpeed));
    }

    /// <summary>
    /// This method rules what happens when the FieldObstacle collider
    /// first makes contact with another object collider.
    /// Here it will interact with any object tagged: "Player Object", 
    /// "Ground", "Enemy Object", "Explosion", "Player Bullet" and "Boss Object"
    /// </summary>
    /// <param name="col">Col.</param>
    protected override void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player Object") && !ignorePlayer)
        {
            // Zero or negative means no effect.
            if (specialEffect > 0)
            {
                ApplyEffect(specialEffect);
            }

            DestroyThis(deathTime);            
        }

        if (col.CompareTag("Ground"))
        {
            DestroyThis(deathTime);
        }

        if (col.CompareTag("Enemy Object") && !ignoreEnemies)
        {
            // Objects tagged "Enemy Object" must carry an Enemy component.
            col.GetComponent<Enemy>().UpdateHealth(-damageValue);
            // Second argument is five times the rank, e.g. rank 2 gives 10.
            col.GetComponent<Enemy>().KnockBack(speedPenaltyRank, speedPenaltyRank * 5f);

            DestroyThis(deathTime);
        }

        if (col.CompareTag("Explosion"))
        {
            DestroyThis(deathTime);
        }
        
        if (col.CompareTag("Player Bullet") && destroyOnBulletContact)
        {
            DestroyThis(deathTime);
        }
        
        if (col.CompareTag("Boss Object"))
        {
            if(plasma)
            {
                Debug.Log("Plasma Hit!");
                // Bosses take double damage, e.g. damageValue 10 removes 20 health.
                col.GetComponent<Enemy>().UpdateHealth(-damageValue*2f);
                Messenger.Broadcast("PlasmaHit");
            }
            
            // Removed on boss contact even when not plasma, doing no damage.
            DestroyThis(deathTime);
        }
    }
}
