/*
 * Moves a projectile in a straight line each physics step, damages and slows enemies and bosses it
 * touches, and removes itself on hits, on timeout or on leaving the play band. Every removal goes
 * through DestroyObject, which returns pooled bullets to the "Bullet" pool or destroys the others.
 * OnDespawned and OnDestroy then spawn the optional explosion. Direction and speed depend on the
 * reverse flag read from the Game Data object.
 */
using UnityEngine;
using PathologicalGames;

public class Bullet : MonoBehaviour {
	
	// Object Reference
	public GameObject explosion;
	public GameObject gameData;
	public GameObject hitEffect;
	public string     soundEffect;
	
	// Bullet Variables
	public float speed;
	public float damage;
	
	public bool penetrate;
	public float duration;
	
	public float slowEffect;
	public float slowDuration;
	
	public float poisonDamage;
	public float poisonDuration;
	public bool poisonOverride;
	
	public bool reverse;
	
	// Bullet Memory
	public Transform _bulletTransform;

	protected virtual void Awake()
	{
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		// Awake runs once per object, so a pooled bullet keeps the reverse value it read when
		// first created.
		reverse  = gameData.GetComponent<GameData>().reverse;
		_bulletTransform = transform;
	}

	protected virtual void Start()
	{
		hitEffect = (GameObject)Resources.Load("projectile/effectBulletHit");
		
		OnSpawned();
		
		if(soundEffect != string.Empty)
		{
			AudioController.Play(soundEffect);
		}
	}

	// A pooled bullet runs Start once only, so each spawn from the pool sets its lifetime anew.
	void OnSpawned()
	{
		CancelInvoke("DestroyObject");
		if(duration > 0)
		{
			// The lifetime varies by up to a quarter of duration either way, so a duration of 2
			// removes the bullet after 1.5 to 2.5 seconds. A duration of zero or less never times
			// out.
			Invoke("DestroyObject", (duration) + Random.Range(-duration * 0.25f, duration * 0.25f));
		}
	}
	
	protected virtual void FixedUpdate () 
	{
		if(!reverse)
		{
			// Translate works in local space and moves the bullet up and backward by speed per
			// step. Passing local z -120 removes it.
			_bulletTransform.Translate(new Vector3(0, Time.deltaTime * speed, -Time.deltaTime * speed));
			
			if(_bulletTransform.localPosition.z < -120)
			{
				DestroyObject();
			}
		}
		else
		{
			// Reversed bullets travel the opposite way at four times speed and are removed past
			// local z 120.
			_bulletTransform.Translate(new Vector3(0, -Time.deltaTime * speed * 4, Time.deltaTime * speed * 4));
			if(_bulletTransform.localPosition.z > 120)
			{
				DestroyObject();
			}
		}
	}
	
	protected virtual void OnTriggerEnter(Collider col) 
	{
		if(col.CompareTag("Enemy Object") || col.CompareTag("Flying Enemy Object"))
		{	
			if(hitEffect != null)
			{
				Instantiate(hitEffect, _bulletTransform.position, _bulletTransform.rotation);
			}
			
			// Damage is passed negated, so a damage of 10 reaches the enemy as -10.
			col.GetComponent<Enemy>().OnBulletHit(-damage);
			
			if(slowDuration > 0)
			{
				col.GetComponent<Enemy>().ApplySlow(slowEffect, slowDuration);
			}
			
			if(!penetrate)
			{
				DestroyObject();
			}
		}
		if(col.CompareTag("Boss Object"))
		{
			if(hitEffect != null)
			{
				Instantiate(hitEffect, _bulletTransform.position, _bulletTransform.rotation);
			}
			
			col.GetComponent<Enemy>().OnBulletHit(-damage);
			
			if(slowDuration > 0)
			{
				// Bosses get half the slow strength for half as long, so a 0.4 slow for 2 seconds
				// becomes 0.2 for 1 second.
				col.GetComponent<Enemy>().ApplySlow(slowEffect/2, slowDuration/2);
			}
			
			if(!penetrate)
			{
				DestroyObject();
			}
		}

		if(col.CompareTag("Obstacle"))
		{
			if(!penetrate && col.GetComponent<FieldObstacle>().destroyBullet == true)
			{
				DestroyObject();
			}
		}

		// Shields stop every bullet, penetrating ones included.
		if(col.CompareTag("Enemy Shield"))
		{
			DestroyObject();
		}
	}

	/// <summary>
	/// Acts only while the object is active, so a call after a despawn has deactivated it does
	/// nothing. Bullets not spawned from the pool are destroyed instead.
	/// </summary>
	void DestroyObject()
	{
		// Active Object
		if(gameObject.activeSelf)
		{
			// Use Pool
			if (PoolManager.Pools["Bullet"].IsSpawned(transform))
				PoolManager.Pools["Bullet"].Despawn(transform);
			else
				Destroy(gameObject);
		}
	}

	// User for poolable object
	void OnDespawned()
	{
		// The explosion appears 10 units above the bullet's last position.
		if(explosion != null)
		{
			Instantiate(explosion, new Vector3(_bulletTransform.position.x, _bulletTransform.position.y + 10, _bulletTransform.position.z), new Quaternion(0, 0, 0, 0));
		}
	}

	public void OnDestroy()
	{
		if(explosion != null)
		{
			Instantiate(explosion, new Vector3(_bulletTransform.position.x, _bulletTransform.position.y + 10, _bulletTransform.position.z), new Quaternion(0, 0, 0, 0));
		}
	}
}
