// Stand-in for PathologicalGames PoolManager: named pools that really spawn (reusing a despawned
// instance of the prefab, or instantiating one) and despawn (deactivating), sending OnSpawned and
// OnDespawned. A pool lives on an object of the scene and goes with it.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string poolName] { get { return pools[poolName]; } }

		public bool ContainsKey(string poolName) { return pools.ContainsKey(poolName); }

		public SpawnPool Create(string poolName)
		{
			SpawnPool pool = new GameObject(poolName + "Pool").AddComponent<SpawnPool>();
			pool.poolName = poolName;
			pools[poolName] = pool;
			return pool;
		}

		internal void Remove(SpawnPool pool)
		{
			SpawnPool current;
			if (pools.TryGetValue(pool.poolName, out current) && ReferenceEquals(current, pool)) pools.Remove(pool.poolName);
		}
	}

	public class PrefabPool
	{
		public Transform prefab;
		public int preloadAmount = 1;
		/// <summary>
		/// cullDespawned, cullAbove, cullDelay, cullMaxPerPass and limitInstances are never read
		/// here, so despawned instances stay in the pool for good and spawning has no cap.
		/// PoolManager instead culls surplus despawned instances after the delay and can limit how
		/// many instances a prefab pool makes.
		/// </summary>
		public bool cullDespawned;
		public int cullAbove = 50;
		public int cullDelay = 60;
		public int cullMaxPerPass = 5;
		public bool limitInstances;

		internal readonly List<Transform> spawned = new List<Transform>();
		internal readonly List<Transform> despawned = new List<Transform>();

		public PrefabPool(Transform prefab) { this.prefab = prefab; }
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";
		readonly List<PrefabPool> prefabPools = new List<PrefabPool>();

		public void CreatePrefabPool(PrefabPool prefabPool)
		{
			if (prefabPools.Exists(p => p.prefab == prefabPool.prefab)) return;
			prefabPools.Add(prefabPool);
			for (int i = 0; i < prefabPool.preloadAmount; i++)
			{
				Transform instance = New(prefabPool, Vector3.zero, Quaternion.identity);
				instance.gameObject.SetActive(false);
				prefabPool.despawned.Add(instance);
			}
		}

		Transform New(PrefabPool prefabPool, Vector3 pos, Quaternion rot)
		{
			var instance = (Transform)Instantiate(prefabPool.prefab, pos, rot);
			instance.name = prefabPool.prefab.name + (prefabPool.spawned.Count + prefabPool.despawned.Count + 1).ToString("000");
			instance.parent = transform;
			return instance;
		}

		public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot) { return Spawn(prefab.transform, pos, rot); }

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			PrefabPool prefabPool = prefabPools.Find(p => p.prefab == prefab);
			if (prefabPool == null)
			{
				prefabPool = new PrefabPool(prefab) { preloadAmount = 0 };
				prefabPools.Add(prefabPool);
			}
			prefabPool.despawned.RemoveAll(t => t == null);
			Transform instance;
			if (prefabPool.despawned.Count > 0)
			{
				instance = prefabPool.despawned[0];
				prefabPool.despawned.RemoveAt(0);
				instance.position = pos;
				instance.rotation = rot;
				instance.gameObject.SetActive(true);
			}
			else instance = New(prefabPool, pos, rot);
			prefabPool.spawned.Add(instance);
			instance.gameObject.BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
			return instance;
		}

		public bool IsSpawned(Transform instance)
		{
			return prefabPools.Exists(p => p.spawned.Contains(instance));
		}

		public void Despawn(Transform instance)
		{
			PrefabPool prefabPool = prefabPools.Find(p => p.spawned.Contains(instance));
			if (prefabPool == null)
			{
				Debug.LogError("SpawnPool " + poolName + ": " + instance.name + " is not spawned by this pool");
				return;
			}
			prefabPool.spawned.Remove(instance);
			prefabPool.despawned.Add(instance);
			instance.gameObject.BroadcastMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
			instance.gameObject.SetActive(false);
		}

		void OnDestroy() { PoolManager.Pools.Remove(this); }
	}
}
