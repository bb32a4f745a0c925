using UnityEngine;

/// <summary>
/// The helper cats' weapon stats, on the "Game Data" object, indexed by a cat's weaponID
/// (1 to 4, one for each cat level; 0 never fires). Cats are not sold, so their prices stay 0.
/// </summary>
public class CatWeaponData : MonoBehaviour {
	public WeaponData.WeaponStats[] stats = {
		null,
		new WeaponData.WeaponStats(8, 90, 0.5f, CatFire.BULLET_NORMAL, CatFire.FIREMODE_NORMAL, 10, 1.5f, 0, 0),
		new WeaponData.WeaponStats(5, 60, 0.9f, CatFire.BULLET_PELLET_6, CatFire.FIREMODE_BUCKSHOT, 6, 2f, 0, 0),
		new WeaponData.WeaponStats(8, 85, 0.4f, CatFire.BULLET_NORMAL, CatFire.FIREMODE_NORMAL, 21, 2f, 0, 0),
		new WeaponData.WeaponStats(25, 90, 1.1f, CatFire.BULLET_EXPLOSION_SMALL, CatFire.FIREMODE_NORMAL, 4, 2.5f, 0, 0),
	};
}
