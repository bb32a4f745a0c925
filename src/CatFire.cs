/// <summary>
/// CatFire class is to provide cat weapon, cat fireMode and other cat fire behavior
/// </summary>

using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
/// Cat weapon logic: Start loads stats for weaponID from CatWeaponData and applies upgrades.
/// StartFire launches FireWeapon, which checks the cooldown about every 10 ms and starts a
/// ShootWeapon volley. When ammo runs out, ShootWeapon clears fireActive, ending the loop, and
/// starts ReloadWeapon. ReloadWeapon refills and calls StartFire again. Melee is separate: it
/// pauses firing, spawns a melee prefab and restarts firing.
/// </summary>
public class CatFire : MonoBehaviour
{

    /// <summary>
    /// Values for fireMode; ShootWeapon treats every value above FIREMODE_NORMAL as a multi-pellet
    /// volley.
    /// </summary>
    public const int FIRE_MANUAL = 0;
    public const int FIRE_AUTO = 1;

    public const int WEAPON_HANDGUN = 1;

    public const int BULLET_NORMAL = 0;
    public const int BULLET_PELLET_6 = 1;
    public const int BULLET_PELLET_8 = 2;
    public const int BULLET_PELLET_10 = 3;
    public const int BULLET_EXPLOSION_SMALL = 4;
    public const int BULLET_EXPLOSION_MEDIUM = 5;
    public const int BULLET_EXPLOSION_LARGE = 6;

    public const int FIREMODE_NORMAL = 0;
    public const int FIREMODE_BUCKSHOT = 1;
    public const int FIREMODE_3ROUNDBURST = 2;
    public const int FIREMODE_DUALWIELD = 3;

    public const float FIREANGLE_ACCURACY_100 = 0f;
    public const float FIREANGLE_ACCURACY_50 = 75f;

    /// <summary>
    /// Key shared by InitSingleObjectPool and the PoolManager.Pools lookup in Shoot.
    /// </summary>
    private string CatBulletPool = "CatBullet";

    public int meleeLevel;
    public bool meleeActive;
    public float lastMeleeTime;
    public float meleeCooldown;
    /// <summary>
    /// Seconds firing stays suspended after a melee swing before StartFire is called again.
    /// </summary>
    public float meleeFirePause;
    /// <summary>
    /// Whole seconds of melee cooldown left, counted down by ShowMeleeCooldown.
    /// </summary>
    public int meleeTimer;

    [HideInInspector]
    public GameObject objPlayer;

    [HideInInspector]
    public GameObject gameData;
    private GameData _gameData;

    [HideInInspector]
    public GameObject levelController;

    public GameObject objMelee;
    public GameObject objBullet;
    public GameObject objGun;
    public GameObject objMuzzleFlash;
    public GameObject objMuzzleLight;

    public Color MuzzleColor;

    [HideInInspector]
    public bool canFire;
    [HideInInspector]
    public bool fireActive;
    [HideInInspector]
    public bool manualFire;
    [HideInInspector]
    public bool reloadActive;

    /// <summary>
    /// Index into CatWeaponData.stats; FireWeapon only loops while weaponID is above 0.
    /// </summary>
    public int weaponID;
    /// <summary>
    /// Selects the bullet prefab and sound names, offset by one in sound names: weaponNum 0 plays
    /// "Sound_Weapon_1_…".
    /// </summary>
    public int weaponNum;
    public int weaponLvl;

    [HideInInspector]
    public float damage;

    [HideInInspector]
    public float accuracy;

    [HideInInspector]
    public float cooldown;

    [HideInInspector]
    public int bulletType;

    [HideInInspector]
    public bool piercingBullets;

    [HideInInspector]
    public int fireMode;

    [HideInInspector]
    public int ammo;

    [HideInInspector]
    public int maxAmmo;

    [HideInInspector]
    public float reload;

    [HideInInspector]
    public float shotAngle;

    [HideInInspector]
    public float burstDelay;

    [HideInInspector]
    public float buckshotDelay;

    [HideInInspector]
    public int pelletAmt;

    [HideInInspector]
    public float buckshotAngle;

    [HideInInspector]
    public int dualSide;

    /// <summary>
    /// Time.time of the last volley start; every running FireWeapon loop reads and writes it.
    /// </summary>
    [HideInInspector]
    public float lastShot;

    public WeaponType catWeaponType;

    private CatWeaponData _catData;

    public enum WeaponType
    {
        meele = 0,
        gun = 1
    }

    private void Awake()
    {
        gameData = GameObject.FindGameObjectWithTag("Game Data");
        objPlayer = GameObject.FindGameObjectWithTag("Player Object");
        levelController = GameObject.FindGameObjectWithTag("Level Controller");
    }

    /// <summary>
    /// The messages reach every enabled cat: "CatStartFire" starts firing, and "ManualFire" mirrors
    /// the fire button state.
    /// </summary>
    private void OnEnable()
    {
        Messenger.AddListener("CatStartFire", OnCatStartFire);
        Messenger.AddListener("PerformCatMelee", OnPerformMelee);
        Messenger.AddListener<bool>("ManualFire", OnManualFire);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("CatStartFire", OnCatStartFire);
        Messenger.RemoveListener("PerformCatMelee", OnPerformMelee);
        Messenger.RemoveListener<bool>("ManualFire", OnManualFire);
    }

    // Use this for initialization
    void Start()
    {
        _gameData = gameData.GetComponent<GameData>();
        _catData = gameData.GetComponent<CatWeaponData>();

        // E.g. weaponNum 2 loads "projectile/bullet_cat2". That prefab becomes the pooled bullet.
        objBullet = (GameObject)Resources.Load("projectile/bullet_cat" + weaponNum);
        PoolingManager.InitSingleObjectPool(CatBulletPool, objBullet.transform);

        //Get stats from CatWeaponData.cs
        damage = _catData.stats[weaponID].weaponDamage;
        accuracy = _catData.stats[weaponID].weaponAcc;
        cooldown = _catData.stats[weaponID].weaponCooldown;

        if (_gameData.upgradeLevels[11] > 0)
        {
            // Upgrade 11 shortens the cooldown by a fifth, e.g. 0.5 s to 0.4 s.
            cooldown *= 0.8f;
        }

        bulletType = _catData.stats[weaponID].weaponBulletType;
        fireMode = _catData.stats[weaponID].weaponMode;

        maxAmmo = _catData.stats[weaponID].weaponMaxAmmo;
        reload = _catData.stats[weaponID].weaponReload;

        if (_gameData.upgradeLevels[10] > 0)
        {
            ammo = maxAmmo * 2;
        }
        else
        {
            ammo = maxAmmo;
        }

        // Spread in degrees: accuracy 80 gives 30, so shots land within ±15°; accuracy 100 gives
        // 0.
        shotAngle = (100 - accuracy) * 1.5f;
        buckshotDelay = 0f;
        buckshotAngle = 45f;

        dualSide = 0;

        // Other bullet types leave pelletAmt at its default 0, which ShootWeapon's multi-pellet
        // branch uses as its pellet count.
        if (bulletType == BULLET_PELLET_6)
        {
            pelletAmt = 6;
        }
        else if (bulletType == BULLET_PELLET_8)
        {
            pelletAmt = 8;
        }
        else if (bulletType == BULLET_PELLET_10)
        {
            pelletAmt = 10;
        }

        meleeLevel = _gameData.upgradeLevels[3];
        // Level 1 gives a 1-second cooldown and level 0 gives 3 seconds; level 0 also fails
        // OnPerformMelee's upgrade check.
        meleeCooldown = 3 - 2 * _gameData.upgradeLevels[3];
        objMelee = (GameObject)Resources.Load("projectile/melee" + _gameData.upgradeLevels[3]);
        // Back-dated by one cooldown so the first melee is available at once.
        lastMeleeTime = Time.time - meleeCooldown;

        if (_gameData.upgradeLevels[8] > 0)
        {
            piercingBullets = true;
        }
    }

    #region Public Method

    /// <summary>
    /// This method was executed when cat firing activate
    /// </summary>
    public void OnCatStartFire()
    {
        StartFire();
    }

    /// <summary>
    /// This method was executed when cat firing deactivate
    /// </summary>
    public void OnCatStopFire()
    {
        fireActive = false;
        // Halts every coroutine on this behaviour: the fire loop, unfinished pellet volleys, a
        // pending reload and the cooldown display.
        StopAllCoroutines();
    }

    /// <summary>
    /// Start cat firing activate + starting weapon behavior
    /// </summary>
    private void StartFire()
    {
        // If the level is complete or a mini-game is running, fireActive stays as it was, and a
        // false value ends FireWeapon's loop at its first check.
        if (objPlayer.GetComponent<PlayerController>().levelComplete == false && !_gameData.isMiniGame)
        {
            fireActive = true;
        }

        // A cat that joins while the fire button is held fires with the runner.
        manualFire = objPlayer.GetComponent<PlayerFire>().manualFire;

        // Unity cannot start a coroutine on an inactive object.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(FireWeapon(damage, shotAngle, cooldown, bulletType, fireMode, maxAmmo, reload));
        }
    }

    /// <summary>
    /// Trigger fire weapon behavior
    /// </summary>
    private IEnumerator FireWeapon(float dmg, float angleRange, float cd, int bullet, int mode, int capacity, float reload)
    {
        // Back-dated so the first check fires immediately.
        lastShot = Time.time - cd;

        while (fireActive && weaponID > 0)
        {
            // Repeated StartFire calls add loops, but with a positive cd the first loop to fire
            // updates lastShot, so the others wait.
            yield return new WaitForSeconds(0.01f);

            // Other control types fire on cooldown alone; type 2 also needs manualFire and no
            // reload in progress.
            if (_gameData.controlType != 2)
            {
                if (Time.time - cd >= lastShot)
                {
                    lastShot = Time.time;
                    StartCoroutine(ShootWeapon(dmg, angleRange, cd, bullet, mode, capacity, reload));
                }
            }
            else
            {
                if (manualFire && !reloadActive)
                {
                    if (Time.time - cd >= lastShot)
                    {
                        lastShot = Time.time;
                        StartCoroutine(ShootWeapon(dmg, angleRange, cd, bullet, mode, capacity, reload));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Cat weapon behavior when shooting
    /// </summary>
    private IEnumerator ShootWeapon(float dmg, float angleRange, float cd, int bullet, int mode, int capacity, float reload)
    {
        // Parameters are fixed when FireWeapon starts, but ammo and fireActive are read live.
        if (ammo > 0 && fireActive)
        {
            if (mode == FIREMODE_NORMAL)
            {
                // Uniform angle in [−angleRange/2, angleRange/2], e.g. −15° to 15° for a 30°
                // spread.
                Shoot(Random.value * angleRange - (angleRange / 2), objGun.transform, dmg, bullet);
                ShootSound();
                ShowMuzzleFlash();
                ammo--;
            }
            else if (mode > FIREMODE_NORMAL)
            {
                for (int i = 0; i < pelletAmt; i++)
                {
                    // Pellets fan across ±22.5° regardless of accuracy; the sound, flash and
                    // single ammo cost come once after all of them.
                    Shoot(Random.Range(-buckshotAngle / 2, buckshotAngle / 2), objGun.transform, dmg, bullet);
                    yield return new WaitForSeconds(buckshotDelay);
                }

                ShootSound();
                ShowMuzzleFlash();
                ammo--;
            }
        }
        else
        {
            // Clearing fireActive ends FireWeapon at its next check; reloadActive also blocks the
            // type-2 path.
            fireActive = false;
            reloadActive = true;
            StartCoroutine(ReloadWeapon(capacity, reload));
        }
    }

    #endregion

    #region Private Method

    // The fire button of the manual-fire control type fires the cat's gun too.
    private void OnManualFire(bool firing)
    {
        manualFire = firing;
    }

    private void OnReloadWeapon()
    {
        reloadActive = true;
        StartCoroutine(ReloadWeapon(maxAmmo, reload));
    }

    private IEnumerator ReloadWeapon(int cartridge, float time)
    {
        // The body clears reloadActive, so it runs once per reload.
        while (reloadActive)
        {
            AudioController.Play("Sound_Weapon_" + (weaponNum + 1) + "_reload");
            // Waits between time and 1.2 × time, e.g. a 2-second reload lasts 2 to 2.4 seconds.
            yield return new WaitForSeconds(Random.Range(time, time + time * 0.2f));

            if (_gameData.upgradeLevels[10] > 0)
            {
                // Upgrade 10 doubles the refill, matching Start's starting ammo.
                ammo = cartridge * 2;
            }
            else
            {
                ammo = cartridge;
            }

            reloadActive = false;

            // StartFire also rechecks the mini-game flag before enabling fire again.
            if (objPlayer.GetComponent<PlayerController>().levelComplete == false)
            {
                StartFire();
            }
        }
    }

    private void Shoot(float angle, Transform gun, float dmg, int type)
    {
        // The multiplier is read per shot, so a power-up takes effect on the next bullet, e.g. 10
        // × 2 = 20 damage.
        dmg = dmg * levelController.GetComponent<PowerUpController>().damageMultiplier;
        Transform bullet = null;

        if (dualSide == 0)
        {
            // The bullet yaws around y by the spread angle at the gun's position.
            bullet = PoolManager.Pools[CatBulletPool].Spawn(objBullet.transform, gun.position, Quaternion.Euler(0f, angle, 0f));
        }
        else if (dualSide == 1)
        {
            bullet = PoolManager.Pools[CatBulletPool].Spawn(objBullet.transform, gun.position, Quaternion.Euler(0f, angle, 0f));
        }
        else if (dualSide == 2)
        {
            bullet = PoolManager.Pools[CatBulletPool].Spawn(objBullet.transform, gun.position, Quaternion.Euler(0f, angle, 0f));
        }

        // Set on the bullet spawned, as a pooled one keeps what it was made or last shot with.
        bullet.GetComponent<Bullet>().damage = dmg;

        if (piercingBullets == true)
        {
            bullet.GetComponent<Bullet>().penetrate = true;
        }
    }

    private void ShootSound()
    {
        // E.g. weaponNum 0 and weaponLvl 2 play "Sound_Weapon_1_shot2".
        AudioController.Play("Sound_Weapon_" + (weaponNum + 1) + "_shot" + weaponLvl);
    }

    GameObject newMuzzle;
    private void ShowMuzzleFlash()
    {
        // The flash sits at the gun tinted with MuzzleColor; the light sits at the cat itself.
        newMuzzle = Instantiate(objMuzzleFlash, objGun.transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
        newMuzzle.GetComponentInChildren<tk2dAnimatedSprite>().color = MuzzleColor;
        Instantiate(objMuzzleLight, transform.position, Quaternion.Euler(0, 0, 0));
    }

    public void OnPerformMelee()
    {
        // Requires the melee upgrade, an elapsed cooldown, no swing in progress and an
        // interruptible player. The broadcast plays the melee animation on every enabled
        // CatAnimation listener.
        if (_gameData.upgradeLevels[3] > 0 && Time.time >= lastMeleeTime + meleeCooldown && meleeActive == false && objPlayer.GetComponent<PlayerController>().uninterruptible == false)
        {
            lastMeleeTime = Time.time;
            Messenger.Broadcast("PerformCatMeleeAnimation");
            StartCoroutine(MeleeAttack());
        }
    }

    private IEnumerator MeleeAttack()
    {
        meleeActive = true;
        // Clearing fireActive ends the fire loop at its next check, so no bullets fly during the
        // pause.
        fireActive = false;
        Instantiate(objMelee, transform.position, Quaternion.Euler(0, 0, 0));
        StartCoroutine(ShowMeleeCooldown());
        yield return new WaitForSeconds(meleeFirePause);
        meleeActive = false;

        if (objPlayer.GetComponent<PlayerController>().levelComplete == false)
        {
            StartFire();
        }
    }

    private IEnumerator ShowMeleeCooldown()
    {
        // E.g. with a 3-second cooldown the value goes 3, 2, 1, 0 and the loop then exits.
        meleeTimer = (int)meleeCooldown;

        while (Time.time < lastMeleeTime + meleeCooldown)
        {
            yield return new WaitForSeconds(1);
            meleeTimer--;
        }
    }
    #endregion

}
