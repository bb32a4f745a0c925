/*
 * Moves a pooled enemy forward at a random speed. On the player's first touch it pays gold and
 * leaves a hit effect, a floating score and a flung corpse, then despawns to the Enemy pool.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using PathologicalGames;

public class EnemyHighway : MonoBehaviour
{
    public GameObject corpse;
    public GameObject hitEffect;
    public GameObject floatingScore;

    private float speed;
    private bool isHit = false;
    private float hitDirectionX;

    public int goldValue;

    void OnSpawned()
    {
        isHit = false;
        // Random.value lies in 0..1, so speed is 50..100; 0.5 gives 75. Set again here because
        // pooled instances are reused.
        speed = 50.0f + UnityEngine.Random.value * 50;
    }

    void Start()
    {
        speed = 50.0f + UnityEngine.Random.value * 50;
    }

    void FixedUpdate()
    {
        if (!isHit)
        {
            // Inside FixedUpdate, deltaTime is the fixed step. The enemy moves along local y and
            // negative local z at equal rates, and despawns below z -150.
            transform.Translate((0 * Time.deltaTime), ((Time.deltaTime) * speed), ((-Time.deltaTime) * speed));
            if (transform.position.z < -150)
            {
                DestroyBody();
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player Object"))
        {
            if (isHit == false)
            {
                isHit = true;
                AudioController.Play("Sound_Effect_Hit");
                Messenger.Broadcast("GainHighwayGold", goldValue);


                if (col.transform.position.x < this.transform.position.x)
                {
                    hitDirectionX = 1;
                } else
                {
                    hitDirectionX = -1;
                }

                Instantiate(hitEffect, transform.position, Quaternion.Euler(0, 0, 0));
                // The prefab fields are set before Instantiate, so the copies carry this gold text
                // and a fling away from the player: a player on the left gives moveX 100 and
                // rotateSpeed 5.
                floatingScore.GetComponent<tk2dTextMesh>().text = goldValue.ToString();
                floatingScore.GetComponent<tk2dTextMesh>().Commit();
                Instantiate(floatingScore, transform.position, Quaternion.Euler(90, 0, 0));
                corpse.GetComponent<FloatingObject>().moveX = 100 * hitDirectionX;
                corpse.GetComponent<FloatingObject>().rotateSpeed = 5 * hitDirectionX;
                Instantiate(corpse, transform.position, Quaternion.Euler(0, 0, 0));
                DestroyBody();
            }
        }
    }

    private void DestroyBody()
    {
        PoolManager.Pools["Enemy"].Despawn(transform);
    }
}
