using UnityEngine;

/// <summary>
/// Static helpers that create a PoolManager pool once per name; a later call with a name already
/// present does nothing.
/// </summary>
public class PoolingManager : MonoBehaviour {
	
	// *********************** Everything for Pooling the ObjectTypes in Different Pools ***************
	
	public static void InitSingleObjectPool (string PoolName, Transform ObjectToPool) 
	{
		if (!PathologicalGames.PoolManager.Pools.ContainsKey(PoolName))
		{
			PathologicalGames.PoolManager.Pools.Create(PoolName);
			PathologicalGames.PrefabPool ObjectsPrefabPoolToSet = new PathologicalGames.PrefabPool(ObjectToPool);
			// Single-prefab pools preload 10 instances; array pools preload 3 of each prefab.
			SetPrefabPoolingObject(ObjectsPrefabPoolToSet, 10, PoolName);
		}
	}
	
	public static void InitArrayObjectPooling (string PoolName, Transform[] ArrayObjectToPool) 
	{
		if (!PathologicalGames.PoolManager.Pools.ContainsKey(PoolName))
		{
			PathologicalGames.PoolManager.Pools.Create(PoolName);
			
			PathologicalGames.PrefabPool[] ArrayObjectPrefabPools = new PathologicalGames.PrefabPool[ArrayObjectToPool.Length];
			
			// An empty array still creates the named pool, just with no prefab pools.
			for (int i = 0; i < ArrayObjectToPool.Length; i++)
			{
				ArrayObjectPrefabPools[i] = new PathologicalGames.PrefabPool(ArrayObjectToPool[i]);
				
				SetPrefabPoolingObject(ArrayObjectPrefabPools[i], 3, PoolName);
			}
		}
	}
	
	
	/// <summary>
	/// Shared settings: despawned instances above 20 are culled, at most 5 per pass with a
	/// cullDelay of 5, and the instance count is not capped. Then the prefab pool is registered,
	/// once, in the named pool.
	/// </summary>
	private static void SetPrefabPoolingObject(PathologicalGames.PrefabPool PrefabPoolToSet, int startAmount, string PoolNameForPrefab)
	{
		PrefabPoolToSet.preloadAmount = startAmount;//SPAWNING
		PrefabPoolToSet.cullDespawned = true;//CULLING
		PrefabPoolToSet.cullAbove = 20;
		PrefabPoolToSet.cullDelay = 5;
		PrefabPoolToSet.cullMaxPerPass = 5;
		PrefabPoolToSet.limitInstances = false;
		
		PathologicalGames.PoolManager.Pools[PoolNameForPrefab].CreatePrefabPool(PrefabPoolToSet);
	}
	
}
