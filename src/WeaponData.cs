using UnityEngine;

/// <summary>
/// The player weapons' stats and prices, on the "Game Data" object. A weapon ID is
/// (weapon-1)*4 + level, weapons 1 to 4 and levels 1 to 4; slot 0 is unused. Levels 1 to 3 cost
/// coins (weaponPrice), level 4 costs diamonds (weaponPremPrice).
/// </summary>
public class WeaponData : MonoBehaviour {

	[System.Serializable]
	public class WeaponStats {
		public float weaponDamage;
		public float weaponAcc;
		public float weaponCooldown;
		public int weaponBulletType;
		public int weaponMode;
		public int weaponMaxAmmo;
		public float weaponReload;
		public int weaponPrice;
		public int weaponPremPrice;

		public WeaponStats(float damage, float acc, float cooldown, int bulletType, int mode, int maxAmmo, float reload, int price, int premPrice) {
			weaponDamage = damage;
			weaponAcc = acc;
			weaponCooldown = cooldown;
			weaponBulletType = bulletType;
			weaponMode = mode;
			weaponMaxAmmo = maxAmmo;
			weaponReload = reload;
			weaponPrice = price;
			weaponPremPrice = premPrice;
		}
	}

	public WeaponStats[] stats = {
		null,
		// Weapon 1: handgun, single shots.
		new WeaponStats(10, 90, 0.4f, PlayerFire.BULLET_NORMAL, PlayerFire.FIREMODE_NORMAL, 12, 1.5f, 0, 0),
		new WeaponStats(14, 90, 0.35f, PlayerFire.BULLET_NORMAL, PlayerFire.FIREMODE_NORMAL, 14, 1.4f, 5000, 0),
		new WeaponStats(18, 95, 0.3f, PlayerFire.BULLET_NORMAL, PlayerFire.FIREMODE_NORMAL, 16, 1.3f, 15000, 0),
		new WeaponStats(24, 100, 0.25f, PlayerFire.BULLET_NORMAL, PlayerFire.FIREMODE_NORMAL, 20, 1.2f, 0, 30),
		// Weapon 2: rifle, single shots (PlayerFire fires pellets in every mode above normal).
		new WeaponStats(9, 80, 0.6f, PlayerFire.BULLET_NORMAL, PlayerFire.FIREMODE_NORMAL, 24, 2f, 10000, 0),
		new WeaponStats(11, 85, 0.55f, PlayerFire.BULLET_NORMAL, PlayerFire.FIREMODE_NORMAL, 27, 1.9f, 20000, 0),
		new WeaponStats(13, 90, 0.5f, PlayerFire.BULLET_NORMAL, PlayerFire.FIREMODE_NORMAL, 30, 1.8f, 40000, 0),
		new WeaponStats(16, 95, 0.45f, PlayerFire.BULLET_NORMAL, PlayerFire.FIREMODE_NORMAL, 36, 1.6f, 0, 40),
		// Weapon 3: shotgun, pellets in a spread.
		new WeaponStats(6, 50, 0.9f, PlayerFire.BULLET_PELLET_6, PlayerFire.FIREMODE_BUCKSHOT, 6, 2f, 25000, 0),
		new WeaponStats(7, 55, 0.85f, PlayerFire.BULLET_PELLET_6, PlayerFire.FIREMODE_BUCKSHOT, 7, 1.9f, 50000, 0),
		new WeaponStats(8, 60, 0.8f, PlayerFire.BULLET_PELLET_8, PlayerFire.FIREMODE_BUCKSHOT, 8, 1.8f, 80000, 0),
		new WeaponStats(9, 65, 0.7f, PlayerFire.BULLET_PELLET_10, PlayerFire.FIREMODE_BUCKSHOT, 10, 1.6f, 0, 50),
		// Weapon 4: grenade launcher, exploding rounds.
		new WeaponStats(30, 85, 1.2f, PlayerFire.BULLET_EXPLOSION_SMALL, PlayerFire.FIREMODE_NORMAL, 4, 2.5f, 60000, 0),
		new WeaponStats(40, 85, 1.1f, PlayerFire.BULLET_EXPLOSION_MEDIUM, PlayerFire.FIREMODE_NORMAL, 5, 2.4f, 100000, 0),
		new WeaponStats(50, 90, 1f, PlayerFire.BULLET_EXPLOSION_MEDIUM, PlayerFire.FIREMODE_NORMAL, 6, 2.3f, 150000, 0),
		new WeaponStats(65, 95, 0.9f, PlayerFire.BULLET_EXPLOSION_LARGE, PlayerFire.FIREMODE_NORMAL, 8, 2f, 0, 60),
	};
}
