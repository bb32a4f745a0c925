using UnityEngine;

/// <summary>
/// The helper cats' weapon stats, on the "Game Data" object, indexed by a cat's weaponID
/// (1 to 4, one for each cat level; 0 never fires).
/// </summary>
public class CatWeaponData : MonoBehaviour {

	[System.Serializable]
	public class CatWeaponStats {
		public float weaponDamage;
		public float weaponAcc;
		public float weaponCooldown;
		public int weaponBulletType;
		public int weaponMode;
		public int weaponMaxAmmo;

		public CatWeaponStats(float damage, float acc, float cooldown, int bulletType, int mode, int maxAmmo) {
			weaponDamage = damage;
			weaponAcc = acc;
			weaponCooldown = cooldown;
			weaponBulletType = bulletType;
			weaponMode = mode;
			weaponMaxAmmo = maxAmmo;
		}
	}

	public CatWeaponStats[] stats = {
		null,
		new CatWeaponStats(8, 90, 0.5f, CatFire.BULLET_NORMAL, CatFire.FIREMODE_NORMAL, 10),
		new CatWeaponStats(5, 60, 0.9f, CatFire.BULLET_PELLET_6, CatFire.FIREMODE_BUCKSHOT, 6),
		new CatWeaponStats(8, 85, 0.6f, CatFire.BULLET_NORMAL, CatFire.FIREMODE_3ROUNDBURST, 21),
		new CatWeaponStats(25, 90, 1.1f, CatFire.BULLET_EXPLOSION_SMALL, CatFire.FIREMODE_NORMAL, 4),
	};
}
