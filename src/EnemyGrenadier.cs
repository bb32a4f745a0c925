/*
 * Adds a grenade prefab and throw cooldown fields to Enemy.
 */
using UnityEngine;
using AssemblyCSharp;

public class EnemyGrenadier : Enemy
{
    public GameObject objGrenade;
    [HideInInspector]
    public float lastThrow;
    public float throwCooldown;
}
