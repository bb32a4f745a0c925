/*
 * Spawns a level's enemies, bosses, pop-ups, power-up zombies and collectible zombies once a start
 * message arrives. Awake finds the scene objects by tag, then Start calls initData, which builds
 * the per-level table, reads the current entry, and sets lanes, cooldowns and mode overrides.
 * OnStartEnemySpawner then starts coroutines that wait a random time and call SpawnEnemy while
 * spawnMode allows. SpawnEnemy maps an enemy id to a concrete variant, picks a lane and spawns the
 * enemy from the pool. FixedUpdate recounts live enemies so SpawnEnemy can keep to enemyMaxAmt,
 * and the stop message sets spawnMode to 0 so the loops end after their current wait.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawner : MonoBehaviour
{
    /// <summary>
    /// Assigned by the tag lookup in Awake, which overwrites any serialized value.
    /// </summary>
    [HideInInspector]
    public GameObject objPlayer;
    /// <summary>
    /// Prefab that SpawnPopUp instantiates at the fixed point (0, 200, -20), not in a lane.
    /// </summary>
    public GameObject objPopUp;

    /// <summary>
    /// Found by tag in Awake. initData reads its GameData component, so Awake has to run before
    /// initData is called.
    /// </summary>
    public GameObject gameData;
    /// <summary>
    /// Cached by initData and null until then, so nothing that reads it may run before initData.
    /// </summary>
    GameData _gameData;
    /// <summary>
    /// Found by tag in Awake. initData reads its LevelController from it, and SpawnBoss calls Init
    /// on its DistanceIndicator.
    /// </summary>
    public GameObject levelController;
    LevelController _levelController;

    /// <summary>
    /// Prefabs for variants below 100. Indices 0 to 7 serve normal play and 8 to 11 the mini game,
    /// so the array needs at least 12 entries.
    /// </summary>
    public GameObject[] walkers;
    /// <summary>
    /// Last enemy taken from the pool. Every spawn overwrites it, and the spawn then passes it to
    /// AlterStatus.
    /// </summary>
    public Transform thisEnemy;

    /// <summary>
    /// Prefab that SpawnPowerUp instantiates in a random lane.
    /// </summary>
    public GameObject BackpackZombie;
    /// <summary>
    /// Prefab that SpawnCollectibles instantiates in a random lane, up to maxCollectiblesAmt per
    /// run.
    /// </summary>
    public GameObject CollectiblesZombie;

    [HideInInspector]
    public float randomizer;
    /// <summary>
    /// Cap on collectible zombies per run of initData, which resets the count. The count only goes
    /// up, in SpawnCollectibles.
    /// </summary>
    int maxCollectiblesAmt = 5;
    int currentCollectiblesAmt = 0;

    // 1. Level data
    public int chapter, level, stage;
    /// <summary>
    /// Copied from the level controller in GetLevelInfo and left as it was in the mini game. It
    /// picks the endless branch in OnStartEnemySpawner and turns on the per-wave health bonus in
    /// AlterStatus.
    /// </summary>
    public bool isEndless;

    /// <summary>
    /// Refreshed from the level controller at the top of each endless slot loop. AlterStatus reads
    /// it for the health bonus.
    /// </summary>
    public int wave;
    /// <summary>
    /// Live enemy count. FixedUpdate replaces it with a tag count every physics step, so the
    /// changes made by OnEnemySpawn and OnEnemyDead last only until the next count.
    /// </summary>
    public int enemyAmt;
    /// <summary>
    /// spawnMode 0 stops the loops and 1 keeps them spawning, and TimedEnemySpawner also handles 2.
    /// spawnRate is only checked for being above 0 in this class.
    /// </summary>
    public int spawnMode, spawnRate;
    /// <summary>
    /// Bounds for RandomizeDelay, in seconds.
    /// </summary>
    public float minSpawnDelay, maxSpawnDelay;
    /// <summary>
    /// Per-slot wait bounds in seconds for slots 0 to 3. GetLevelInfo fills them from the level
    /// table.
    /// </summary>
    public float[] minSpawnDelays, maxSpawnDelays;
    [HideInInspector]
    public float lastSpawnPosX;
    [HideInInspector]
    public float[] spawnPosX;
    /// <summary>
    /// Used as y and, negated, as z for every lane spawn and boss, so 120 gives (x, 120, -120).
    /// </summary>
    public float spawnPosY;
    [HideInInspector]
    public float[] spawnRatio;
    /// <summary>
    /// Guards SpawnBoss so at most one boss appears per run of initData, which resets it.
    /// </summary>
    public bool bossIsSpawned;

    // 2. PopUp
    public bool spawnPopUp;
    /// <summary>
    /// Time of the last pop-up. SpawnPopUp sets it and TimedEnemySpawner back-dates it.
    /// </summary>
    public float lastPopUp;

    // 3. PowerUp
    public bool spawnPowerUp;
    /// <summary>
    /// Set by initData, where only story levels past the first stage and outside nightmare mode
    /// turn it on.
    /// </summary>
    public bool isSpawnCollectibles;
    /// <summary>
    /// Timestamps and waits in seconds for power-up and collectible spawns. initData derives both
    /// cooldowns from an upgrade level.
    /// </summary>
    public float lastPowerUp, powerUpCooldown, collectiblesCooldown;

    public bool reverse;
    /// <summary>
    /// Set by OnEndDream. It keeps DreamEndSpawner looping and, outside endless mode, makes
    /// AlterStatus apply the dream stats.
    /// </summary>
    public bool isDream;
    /// <summary>
    /// Copied from GameData in initData. It skips the level lookup, selects the mini-game spawner
    /// and prefabs, and blocks the boss and the prefab-loaded variants.
    /// </summary>
    public bool isMiniGame;

    /// <summary>
    /// One table entry holds four enemy slots, each an enemy id with a min and max wait in seconds,
    /// then the pop-up cooldown, a boss id and the live-enemy cap. An id of 0 in a slot spawns
    /// nothing, and a boss id of 0 means no boss.
    /// </summary>
    public struct EnemyList
    {
        public int enemyFirst;
        public float enemyFirstMin;
        public float enemyFirstMax;
        public int enemySecond;
        public float enemySecondMin;
        public float enemySecondMax;
        public int enemyThird;
        public float enemyThirdMin;
        public float enemyThirdMax;
        public int enemyFourth;
        public float enemyFourthMin;
        public float enemyFourthMax;
        public float enemyPopUpCD;
        public int enemyBoss;
        public int enemyMaxAmt;

        /// <summary>
        /// Copies the arguments in order, one group per slot. This matches the three-number lines
        /// used in InitializeEnemyList.
        /// </summary>
        public EnemyList(int first, float firstMin, float firstMax,
                         int second, float secondMin, float secondMax,
                         int third, float thirdMin, float thirdMax,
                         int fourth, float fourthMin, float fourthMax,
                         float popUpCD, int boss, int maxAmt)
        {
            enemyFirst = first;
            enemyFirstMin = firstMin;
            enemyFirstMax = firstMax;

            enemySecond = second;
            enemySecondMin = secondMin;
            enemySecondMax = secondMax;

            enemyThird = third;
            enemyThirdMin = thirdMin;
            enemyThirdMax = thirdMax;

            enemyFourth = fourth;
            enemyFourthMin = fourthMin;
            enemyFourthMax = fourthMax;

            enemyPopUpCD = popUpCD;
            enemyBoss = boss;
            enemyMaxAmt = maxAmt;
        }
    }

    /// <summary>
    /// Indexed as [chapter, (level - 1) * 5 + stage]. Row 0 and column 0 are never filled, so they
    /// hold default entries.
    /// </summary>
    public EnemyList[,] list;
    /// <summary>
    /// Enemy ids of the current level's four slots, copied from the table by GetLevelInfo.
    /// </summary>
    public int first, second, third, fourth;
    public float firstMin, firstMax;
    public float secondMin, secondMax;
    public float thirdMin, thirdMax;
    public float fourthMin, fourthMax;
    /// <summary>
    /// Seconds between pop-ups. A value of 0 or less makes initData turn pop-ups off.
    /// </summary>
    public float popUpCooldown;
    /// <summary>
    /// Boss id for SpawnBoss. In story levels, 0 or less means no boss; the endless boss spawner
    /// overwrites it based on the chapter.
    /// </summary>
    public int boss;
    /// <summary>
    /// Live-enemy cap for SpawnEnemy. It comes from the table, and is overridden to 20 in the mini
    /// game and nightmare mode, to 4 + wave in endless mode, and to 30 once the dream ends.
    /// </summary>
    public int enemyMaxAmt;
    /// <summary>
    /// Set by SpawnCollectibles and back-dated by TimedEnemySpawner.
    /// </summary>
    public float lastCollectibles;
    /// <summary>
    /// Time of the last spawn in TimedEnemySpawner, compared against its delay on each poll.
    /// </summary>
    public float lastSpawn;

	/// <summary>
	/// Looks up the three scene objects by tag. Awake runs before Start, so initData can rely on
	/// them; if a tag has no object, the field stays null and the GetComponent call in initData
	/// throws.
	/// </summary>
	private void Awake ()
    {
        levelController = GameObject.FindGameObjectWithTag("Level Controller");
        objPlayer = GameObject.FindGameObjectWithTag("Player Object");
        gameData = GameObject.FindGameObjectWithTag("Game Data");
    }
	
    /// <summary>
    /// Resets per-run state and derives all spawn settings. The order matters: the table has to
    /// exist before GetLevelInfo reads it, and GetLevelInfo has to set popUpCooldown and
    /// enemyMaxAmt before the checks and mode overrides below use or replace them.
    /// </summary>
    public void initData()
    {
        _gameData = gameData.GetComponent<GameData>();
        _levelController = levelController.GetComponent<LevelController>();
        currentCollectiblesAmt = 0;
        reverse = _gameData.reverse;

        isMiniGame = _gameData.isMiniGame;
        InitializeEnemyList();
        // The mini game skips the level lookup, so chapter, level, stage, the slot ids and the
        // delay arrays keep whatever they held before.
        if(!isMiniGame)
        {
            GetLevelInfo();
        }

        // Counters and the boss flag start fresh on each call, so calling initData again allows
        // another boss.
        enemyAmt = 0;
        spawnRate = 1;
        lastSpawnPosX = 0;
        bossIsSpawned = false;

        // The lane layout depends on the control type. Below 3 gives 8 lanes 10 apart; anything
        // else gives 5 lanes 25 apart.
        if (_gameData.controlType < 3)
        {
            // Default
            spawnPosX = new float[8];
            
            for (int i = 0; i < spawnPosX.Length; i++)
            {
                // i = 0 gives -40 and i = 7 gives 30, so the lanes span -40 to 30.
                spawnPosX[i] = i * 10 - 40;
            }
        }
        else
        {
            // Invisible walls
            spawnPosX = new float[5];
            spawnPosX[0] = -50;
            spawnPosX[1] = -25;
            spawnPosX[2] = 0;
            spawnPosX[3] = 25;
            spawnPosX[4] = 50;
        }
        
        // A cooldown of 0, as in chapter 1 columns 1 to 8, turns pop-ups off, and PopUpSpawner
        // then returns before its first wait.
        if(popUpCooldown <= 0)
        {
            spawnPopUp = false;
        }
        else
        {
            spawnPopUp = true;
        }

        // Only chapter 1, level 1 with a stage below 2 gets neither collectibles nor power-ups.
        if(chapter == 1 && level == 1 && stage < 2)
        {
            isSpawnCollectibles = false;
            spawnPowerUp = false;
        }
        else
        {
            // Collectibles need story play. This check reads the endless flag from GameData rather
            // than from the level controller.
            if(!_gameData.isEndless && !_gameData.isMiniGame)
            {
                isSpawnCollectibles = true;
            }
            spawnPowerUp = true;
        }

        // Each level of this upgrade takes 3 s off both waits. At level 2, power-ups come every 9
        // s and collectibles every 5 s.
        powerUpCooldown = 15 - (_gameData.upgradeLevels[7]*3);
        collectiblesCooldown = 11 - (_gameData.upgradeLevels[7]*3);

        // The mode overrides run last, so they win over the table values and the flags set above.
        if(isMiniGame)
        {
            spawnRate = 1;
            
            spawnPopUp = false;
            spawnPowerUp = false;
            // The mini game spawns at y -100, so spawn positions are (x, -100, 100).
            spawnPosY = -100;
            enemyMaxAmt = 20;
        }
        else if(_gameData.isNightmareMode)
        {
            // Nightmare mode turns off pop-ups, power-ups and collectibles and sets the cap to 20.
            // spawnRate 4 still only counts as being above 0 here.
            spawnRate = 4;
            spawnPopUp = false;
            spawnPowerUp = false;
            spawnPosY = 120;
            enemyMaxAmt = 20;
            isSpawnCollectibles = false;
        }
        else
        {
            spawnRate = 1;
            spawnPosY = 120;
        }
    }

    /// <summary>
    /// Prefabs passed to the pool setup in Start, together with the pool name that SpawnEnemy looks
    /// up.
    /// </summary>
    public Transform[] EnemyToPool;
    /// <summary>
    /// Pool name shared by the setup in Start and every pool spawn in SpawnEnemy. Both have to use
    /// the same string.
    /// </summary>
    private string EnemyPool = "Enemy";

    /// <summary>
    /// initData runs before the pool setup. Both run after every object's Awake, so the tag lookups
    /// have already been made.
    /// </summary>
    void Start ()
    {
        initData();

        PoolingManager.InitArrayObjectPooling(EnemyPool, EnemyToPool);
    }

	/// <summary>
	/// The listeners pair with the removals in OnDisable, so a disabled spawner hears no start,
	/// stop or dream-end message.
	/// </summary>
	private void OnEnable ()
    {
        Messenger.AddListener("StartEnemySpawner", OnStartEnemySpawner);
        Messenger.AddListener("StopEnemySpawner", OnStopEnemySpawner);
        Messenger.AddListener("EndDream", OnEndDream);
    }

    private void OnDisable ()
    {
        Messenger.RemoveListener("StartEnemySpawner", OnStartEnemySpawner);
        Messenger.RemoveListener("StopEnemySpawner", OnStopEnemySpawner);
        Messenger.RemoveListener("EndDream", OnEndDream);
    }

    /// <summary>
    /// The slot loops in IndividualEnemySpawner and EndlessEnemySpawner and the three side spawners
    /// check spawnMode again after each wait, so setting it to 0 ends them without a last spawn.
    /// </summary>
    void OnStopEnemySpawner()
    {
        spawnMode = 0;
        CoroutineManager.DestroyAllCoroutines();
    }
    
	/// <summary>
	/// Recounts live enemies every physics step, so the cap in SpawnEnemy uses a count at most one
	/// step old.
	/// </summary>
	void FixedUpdate ()
    {
        CountEnemy();
    }

    /// <summary>
    /// spawnMode is set to 1 before the coroutines start because each loop checks it on entry. The
    /// endless branch wins over the mini-game branch when both flags are set. A second start
    /// message while spawning starts a second set of loops, which doubles the spawn attempts.
    /// </summary>
    void OnStartEnemySpawner()
    {
        if (spawnRate > 0)
        {
            spawnMode = 1;

            if (isEndless)
            {
                // Six endless slots run side by side. EndlessEnemySpawner derives their waits and
                // ids from the wave and the chapter.
                for(int i = 0; i < 6; i++)
                {
                    StartCoroutine(EndlessEnemySpawner(i));
                }

                StartCoroutine(EndlessModeBossSpawner());
            }
            else if(isMiniGame)
            {
                for(int i=0; i<4; i++)
                {
                    StartCoroutine(MiniGameEnemySpawner(i));
                }
            }
            else
            {
                for(int i=0; i<4; i++)
                {
                    // Each slot gets its own wait range from the table. A slot whose id is 0 still
                    // loops, but SpawnEnemy spawns nothing for it.
                    StartCoroutine(IndividualEnemySpawner(i, minSpawnDelays[i], maxSpawnDelays[i]));
                }
            }

            // The side spawners start in every mode, and each one returns at once when its own
            // flag is off.
            StartCoroutine(PopUpSpawner());
            StartCoroutine(PowerUpSpawner());
            StartCoroutine(CollectiblesSpawner());
        }
    }

    void OnEnemySpawn()
    {
        // Only lasts until the next FixedUpdate recount replaces enemyAmt.
        enemyAmt++;
    }

    void OnEnemyDead()
    {
        enemyAmt--;
        // The clamp keeps a duplicate death report from pushing the count below zero.
        if (enemyAmt < 0)
        {
            enemyAmt = 0;
        }
    }

    /// <summary>
    /// Raises the cap to 30 and starts the dream loop whatever spawnMode is. Each further message
    /// starts another loop, adding four spawn attempts per second.
    /// </summary>
    void OnEndDream()
    {
        enemyMaxAmt = 30;
        isDream = true;
        StartCoroutine(DreamEndSpawner());
    }

    IEnumerator DreamEndSpawner()
    {
        while(isDream)
        {
            // Integer Random.Range excludes the upper bound, so this picks 1, 2 or 3 evenly. Every
            // quarter second that gives a basic enemy, a 21 or a 31, subject to the cap.
            int random = Random.Range(1, 4);
            switch(random)
            {
                case 1:
                    SpawnEnemy(1);
                    break;
                case 2:
                    SpawnEnemy(21);
                    break;
                case 3:
                    SpawnEnemy(31);
                    break;
            }

            yield return new WaitForSeconds(.25f);
        }
    }

    void CountEnemy()
    {
        // FindGameObjectsWithTag only returns active objects, so enemies back in the pool and
        // inactive are not counted.
        enemyAmt = GameObject.FindGameObjectsWithTag("Enemy Object").Length;
    }

    void InitializeEnemyList()
    {
        // Sized five by sixteen so chapters 1 to 4 and stage indices 1 to 15 can be used directly.
        // Each chapter fills its 15 entries.
        list = new EnemyList[5,16];

        // Chapter 1
        #region Chapter 1
        list[1, 1] = new EnemyList(1, 3.0f, 5.0f,
                                   1, 3.0f, 5.0f,
                                   0, 0.0f, 0.0f,
                                   0, 0.0f, 0.0f,
                                   0.0f, 0, 3);

        // Each argument line is one slot, read as id, min wait, max wait. The last line holds the
        // pop-up cooldown, the boss id and the live-enemy cap, so this stage allows 5 live
        // enemies.
        list[1, 2] = new EnemyList(1, 3.0f, 5.0f,
                                   1, 3.0f, 5.0f,
                                   1, 5.0f, 7.0f,
                                   0, 0.0f, 0.0f,
                                   0.0f, 0, 5);

        list[1, 3] = new EnemyList(1, 3.0f, 5.0f,
                                   1, 3.0f, 5.0f,
                                   1, 5.0f, 7.0f,
                                   1, 7.0f, 9.0f,
                                   0.0f, 0, 7);

        list[1, 4] = new EnemyList(1, 3.0f, 5.0f,
                                   1, 3.0f, 5.0f,
                                   21, 5.0f, 7.0f,
                                   0, 0.0f, 0.0f,
                                   0.0f, 0, 5);

        list[1, 5] = new EnemyList(1, 3.0f, 5.0f,
                                   1, 3.0f, 5.0f,
                                   21, 5.0f, 7.0f,
                                   21, 7.0f, 9.0f,
                                   0.0f, 0, 7);

        list[1, 6] = new EnemyList(1, 2.0f, 4.0f,
                                   1, 3.0f, 5.0f,
                                   31, 5.0f, 7.0f,
                                   0, 0.0f, 0.0f,
                                   0.0f, 0, 5);

        list[1, 7] = new EnemyList(1, 2.0f, 4.0f,
                                   1, 3.0f, 5.0f,
                                   31, 5.0f, 7.0f,
                                   31, 7.0f, 9.0f,
                                   0.0f, 0, 7);

        list[1, 8] = new EnemyList(1, 2.0f, 4.0f,
                                   1, 3.0f, 5.0f,
                                   21, 5.0f, 7.0f,
                                   31, 5.0f, 7.0f,
                                   0.0f, 0, 7);

        list[1, 9] = new EnemyList(1, 2.0f, 4.0f,
                                   1, 3.0f, 5.0f,
                                   1, 5.0f, 7.0f,
                                   0, 0.0f, 0.0f,
                                   15.0f, 0, 5);

        list[1, 10] = new EnemyList(1, 2.0f, 4.0f,
                                   1, 3.0f, 5.0f,
                                   21, 5.0f, 7.0f,
                                   31, 5.0f, 7.0f,
                                   15.0f, 0, 7);

        list[1, 11] = new EnemyList(1, 1.0f, 3.0f,
                                   1, 2.0f, 4.0f,
                                   1, 3.0f, 5.0f,
                                   0, 0.0f, 0.0f,
                                   15.0f, 0, 5);

        list[1, 12] = new EnemyList(1, 1.0f, 3.0f,
                                   1, 2.0f, 4.0f,
                                   1, 3.0f, 5.0f,
                                   1, 5.0f, 7.0f,
                                   10.0f, 0, 7);

        list[1, 13] = new EnemyList(1, 1.0f, 3.0f,
                                   1, 2.0f, 4.0f,
                                   21, 4.0f, 6.0f,
                                   21, 4.0f, 6.0f,
                                   10.0f, 0, 7);

        list[1, 14] = new EnemyList(1, 1.0f, 3.0f,
                                   1, 2.0f, 4.0f,
                                   31, 4.0f, 6.0f,
                                   31, 4.0f, 6.0f,
                                   10.0f, 0, 7);

        // The last stage is the only chapter-1 entry with a boss. Its id 4 is the same one
        // EndlessModeBossSpawner picks for chapter 1.
        list[1, 15] = new EnemyList(1, 1.0f, 3.0f,
                                   1, 2.0f, 4.0f,
                                   21, 3.0f, 5.0f,
                                   31, 3.0f, 5.0f,
                                   10.0f, 4, 7);
        #endregion

        // Chapter 2
        #region Chapter 2
        list[2, 1] = new EnemyList(1, 1.0f, 2.0f,
                                   1, 2.0f, 4.0f,
                                   22, 3.0f, 5.0f,
                                   0, 0.0f, 0.0f,
                                   0.0f, 0, 9);

        list[2, 2] = new EnemyList(1, 1.0f, 2.0f,
                                   1, 2.0f, 4.0f,
                                   22, 3.0f, 5.0f,
                                   22, 4.0f, 6.0f,
                                   10.0f, 0, 12);

        list[2, 3] = new EnemyList(1, 1.0f, 2.0f,
                                   1, 2.0f, 4.0f,
                                   32, 3.0f, 5.0f,
                                   0, 0.0f, 0.0f,
                                   0.0f, 0, 9);

        list[2, 4] = new EnemyList(1, 1.0f, 2.0f,
                                   1, 2.0f, 4.0f,
                                   32, 3.0f, 5.0f,
                                   32, 4.0f, 6.0f,
                                   10.0f, 0, 12);

        list[2, 5] = new EnemyList(1, 1.0f, 2.0f,
                                   1, 2.0f, 4.0f,
                                   22, 3.0f, 5.0f,
                                   32, 3.0f, 5.0f,
                                   10.0f, 0, 12);

        list[2, 6] = new EnemyList(1, 1.0f, 2.0f,
                                   1, 2.0f, 4.0f,
                                   42, 3.0f, 5.0f,
                                   0, 0.0f, 0.0f,
                                   0.0f, 0, 12);

        list[2, 7] = new EnemyList(1, 1.0f, 2.0f,
                                   1, 2.0f, 4.0f,
                                   22, 3.0f, 5.0f,
                                   42, 3.0f, 5.0f,
                                   10.0f, 0, 12);

        list[2, 8] = new EnemyList(1, 1.0f, 2.0f,
                                   1, 2.0f, 4.0f,
                                   32, 3.0f, 5.0f,
                                   42, 3.0f, 5.0f,
                                   10.0f, 0, 12);

        list[2, 9] = new EnemyList(1, 1.0f, 2.0f,
                                   22, 2.0f, 4.0f,
                                   32, 3.0f, 5.0f,
                                   42, 3.0f, 5.0f,
                                   10.0f, 0, 12);

        list[2, 10] = new EnemyList(1, 1.0f, 2.0f,
                                   6, 2.0f, 4.0f,
                                   52, 3.0f, 5.0f,
                                   0, 0.0f, 0.0f,
                                   10.0f, 0, 12);

        list[2, 11] = new EnemyList(1, 1.0f, 2.0f,
                                   6, 2.0f, 4.0f,
                                   22, 3.0f, 5.0f,
                                   52, 3.0f, 5.0f,
                                   10.0f, 0, 12);

        list[2, 12] = new EnemyList(1, 1.0f, 2.0f,
                                   6, 2.0f, 4.0f,
                                   32, 3.0f, 5.0f,
                                   52, 3.0f, 5.0f,
                                   10.0f, 0, 12);

        list[2, 13] = new EnemyList(1, 1.0f, 2.0f,
                                   6, 2.0f, 4.0f,
                                   42, 3.0f, 5.0f,
                                   52, 3.0f, 5.0f,
                                   10.0f, 0, 12);

        list[2, 14] = new EnemyList(6, 2.0f, 3.0f,
                                   52, 2.0f, 4.0f,
                                   52, 3.0f, 5.0f,
                                   52, 4.0f, 6.0f,
                                   10.0f, 0, 7);

        // Boss id 1 on the last stage of chapter 2 matches the endless boss mapping for chapter 2.
        list[2, 15] = new EnemyList(6, 4.0f, 6.0f,
                                   22, 5.0f, 7.0f,
                                   32, 6.0f, 8.0f,
                                   0, 0.0f, 0.0f,
                                   10.0f, 1, 7);
        #endregion

        // Chapter 3
        #region Chapter 3
        list[3, 1] = new EnemyList(6, 2.0f, 3.0f,
                                   23, 2.0f, 4.0f,
                                   23, 3.0f, 5.0f,
                                   0, 0.0f, 0.0f,
                                   10.0f, 0, 12);

        list[3, 2] = new EnemyList(6, 2.0f, 3.0f,
                                   33, 2.0f, 4.0f,
                                   33, 3.0f, 5.0f,
                                   0, 0.0f, 0.0f,
                                   10.0f, 0, 12);

        list[3, 3] = new EnemyList(6, 2.0f, 3.0f,
                                   23, 2.0f, 4.0f,
                                   33, 3.0f, 5.0f,
                                   0, 0.0f, 0.0f,
                                   10.0f, 0, 12);

        list[3, 4] = new EnemyList(6, 2.0f, 3.0f,
                                   23, 2.0f, 4.0f,
                                   33, 1.0f, 5.0f,
                                   43, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[3, 5] = new EnemyList(6, 2.0f, 3.0f,
                                   43, 2.0f, 3.0f,
                                   43, 2.0f, 4.0f,
                                   43, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[3, 6] = new EnemyList(6, 1.0f, 3.0f,
                                   6, 2.0f, 4.0f,
                                   23, 2.0f, 4.0f,
                                   43, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[3, 7] = new EnemyList(6, 1.0f, 3.0f,
                                   6, 2.0f, 4.0f,
                                   33, 2.0f, 4.0f,
                                   43, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[3, 8] = new EnemyList(6, 1.0f, 3.0f,
                                   6, 2.0f, 4.0f,
                                   43, 2.0f, 4.0f,
                                   53, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[3, 9] = new EnemyList(6, 1.0f, 3.0f,
                                   23, 1.0f, 3.0f,
                                   43, 2.0f, 4.0f,
                                   53, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[3, 10] = new EnemyList(6, 1.0f, 3.0f,
                                   33, 1.0f, 3.0f,
                                   43, 2.0f, 4.0f,
                                   53, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[3, 11] = new EnemyList(6, 1.0f, 2.0f,
                                   23, 1.0f, 3.0f,
                                   33, 2.0f, 4.0f,
                                   43, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[3, 12] = new EnemyList(6, 1.0f, 2.0f,
                                   23, 1.0f, 3.0f,
                                   33, 2.0f, 4.0f,
                                   53, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[3, 13] = new EnemyList(6, 1.0f, 2.0f,
                                   33, 1.0f, 3.0f,
                                   43, 2.0f, 4.0f,
                                   53, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[3, 14] = new EnemyList(23, 1.0f, 3.0f,
                                   33, 1.0f, 3.0f,
                                   43, 2.0f, 4.0f,
                                   53, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        // Boss id 2 on the last stage of chapter 3, with a 20 s pop-up cooldown and a cap of 7.
        list[3, 15] = new EnemyList(6, 2.0f, 4.0f,
                                   6, 3.0f, 5.0f,
                                   23, 6.0f, 8.0f,
                                   33, 7.0f, 9.0f,
                                   20.0f, 2, 7);
        #endregion

        // Chapter 4
        #region Chapter 4
        list[4, 1] = new EnemyList(6, 1.0f, 3.0f,
                                   6, 2.0f, 4.0f,
                                   24, 3.0f, 5.0f,
                                   34, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[4, 2] = new EnemyList(6, 1.0f, 3.0f,
                                   24, 2.0f, 4.0f,
                                   34, 2.0f, 4.0f,
                                   44, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[4, 3] = new EnemyList(6, 1.0f, 3.0f,
                                   24, 2.0f, 4.0f,
                                   34, 2.0f, 4.0f,
                                   54, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[4, 4] = new EnemyList(6, 1.0f, 3.0f,
                                   6, 2.0f, 4.0f,
                                   74, 3.0f, 5.0f,
                                   0, 0.0f, 0.0f,
                                   10.0f, 0, 15);

        list[4, 5] = new EnemyList(6, 1.0f, 3.0f,
                                   24, 2.0f, 4.0f,
                                   34, 2.0f, 4.0f,
                                   74, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[4, 6] = new EnemyList(6, 1.0f, 2.0f,
                                   24, 2.0f, 4.0f,
                                   44, 2.0f, 4.0f,
                                   74, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[4, 7] = new EnemyList(6, 1.0f, 2.0f,
                                   34, 2.0f, 4.0f,
                                   54, 2.0f, 4.0f,
                                   74, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[4, 8] = new EnemyList(6, 1.0f, 2.0f,
                                   34, 2.0f, 4.0f,
                                   43, 2.0f, 4.0f,
                                   74, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[4, 9] = new EnemyList(6, 1.0f, 2.0f,
                                   24, 2.0f, 4.0f,
                                   54, 2.0f, 4.0f,
                                   74, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[4, 10] = new EnemyList(6, 1.0f, 2.0f,
                                   44, 2.0f, 4.0f,
                                   54, 2.0f, 4.0f,
                                   74, 3.0f, 5.0f,
                                   10.0f, 0, 15);
        
        list[4, 11] = new EnemyList(6, 1.0f, 2.0f,
                                   6, 1.0f, 3.0f,
                                   74, 2.0f, 4.0f,
                                   74, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[4, 12] = new EnemyList(24, 1.0f, 3.0f,
                                   34, 2.0f, 3.0f,
                                   44, 2.0f, 4.0f,
                                   74, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[4, 13] = new EnemyList(24, 1.0f, 3.0f,
                                   34, 2.0f, 3.0f,
                                   54, 2.0f, 4.0f,
                                   74, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        list[4, 14] = new EnemyList(24, 1.0f, 3.0f,
                                   34, 2.0f, 3.0f,
                                   74, 2.0f, 4.0f,
                                   74, 3.0f, 5.0f,
                                   10.0f, 0, 15);

        // Boss id 3 on the last stage of chapter 4. The fourth slot is empty, so only three slots
        // spawn here.
        list[4, 15] = new EnemyList(6, 2.0f, 4.0f,
                                   6, 3.0f, 5.0f,                                   
                                   74, 6.0f, 8.0f,
                                   0, 0.0f, 0.0f,
                                   20.0f, 3, 7);
        #endregion
    }

    /// <summary>
    /// Copies the current entry into the slot fields. The column is (level - 1) * 5 + stage, so
    /// level 2 stage 3 reads column 8. Any column above 15, such as level 4 stage 1, or a chapter
    /// above 4, throws IndexOutOfRangeException.
    /// </summary>
    public void GetLevelInfo()
    {
        // Allocated only here, so the arrays stay null in the mini game, where this method is
        // skipped. Only the story branch of OnStartEnemySpawner reads them.
        minSpawnDelays = new float[4];
        maxSpawnDelays = new float[4];

        chapter = _levelController.chapter;
        level = _levelController.level;
        stage = _levelController.stage;
        // In the mini game this copy is skipped, and isEndless keeps its earlier value.
        isEndless = _levelController.isEndless;

        first = list[chapter, (level - 1) * 5 + stage].enemyFirst;
        minSpawnDelays[0] = list[chapter, (level - 1) * 5 + stage].enemyFirstMin;
        maxSpawnDelays[0] = list[chapter, (level - 1) * 5 + stage].enemyFirstMax;
        second = list[chapter, (level - 1) * 5 + stage].enemySecond;
        minSpawnDelays[1] = list[chapter, (level - 1) * 5 + stage].enemySecondMin;
        maxSpawnDelays[1] = list[chapter, (level - 1) * 5 + stage].enemySecondMax;
        third = list[chapter, (level - 1) * 5 + stage].enemyThird;
        minSpawnDelays[2] = list[chapter, (level - 1) * 5 + stage].enemyThirdMin;
        maxSpawnDelays[2] = list[chapter, (level - 1) * 5 + stage].enemyThirdMax;
        fourth = list[chapter, (level - 1) * 5 + stage].enemyFourth;
        minSpawnDelays[3] = list[chapter, (level - 1) * 5 + stage].enemyFourthMin;
        maxSpawnDelays[3] = list[chapter, (level - 1) * 5 + stage].enemyFourthMax;
        popUpCooldown = list[chapter, (level - 1) * 5 + stage].enemyPopUpCD;
        boss = list[chapter, (level - 1) * 5 + stage].enemyBoss;
        enemyMaxAmt = list[chapter, (level - 1) * 5 + stage].enemyMaxAmt;
    }

    /// <summary>
    /// Sets the chapter's boss id, waits, and then spawns the boss once. Integer Random.Range(45,
    /// 90) gives 45 to 89 whole seconds. A chapter outside 1 to 4 leaves boss unchanged.
    /// </summary>
    IEnumerator EndlessModeBossSpawner()
    {
        switch(chapter)
        {
            case 1:
                boss = 4;
                break;
            case 2:
                boss = 1;
                break;
            case 3:
                boss = 2;
                break;
            case 4:
                boss = 3;
                break;
        }

        yield return new WaitForSeconds(Random.Range(45,90));

        // Checked again after the long wait, so a stop during it means no boss. The mini-game flag
        // is read straight from GameData here.
        if(spawnMode > 0 && !gameData.GetComponent<GameData>().isMiniGame)
        {
            SpawnBoss(boss);
        }
    }

    /// <summary>
    /// Polls every 0.1 s and spawns one enemy once delay seconds have passed since the last spawn,
    /// picking the slot by weight. In spawnMode 2 it waits for the field to clear and, if there is
    /// no boss, ends the level.
    /// </summary>
    IEnumerator TimedEnemySpawner(float delay)
    {
        // Back-dating the timestamps makes the first poll count as past its wait, so the first
        // spawn comes after 0.1 s.
        lastSpawn = Time.time - delay;
        lastPopUp = Time.time - popUpCooldown;
        lastPowerUp = Time.time - powerUpCooldown;
        lastCollectibles = Time.time - popUpCooldown;

        while (spawnMode > 0)
        {
            yield return new WaitForSeconds(.1f);

            if (((Time.time - delay) > lastSpawn))
            {
                lastSpawn = Time.time;

                if (spawnMode == 1)
                {
                    // The thresholds add up as they go. With ratios 40, 30, 20 and 10, a roll of
                    // 65 passes 40 and falls below 70, so the second slot spawns. Ratios that sum
                    // to less than 100 leave rolls above the sum with no spawn.
                    randomizer = Random.value * 100;
                    if (randomizer < spawnRatio[0])
                    {
                        SpawnEnemy(first);
                    }
                    else if (randomizer < (spawnRatio[0] + spawnRatio[1]))
                    {
                        SpawnEnemy(second);
                    }
                    else if (randomizer < (spawnRatio[0] + spawnRatio[1] + spawnRatio[2]))
                    {
                        SpawnEnemy(third);
                    }
                    else if (randomizer < (spawnRatio[0] + spawnRatio[1] + spawnRatio[2] + spawnRatio[3]))
                    {
                        SpawnEnemy(fourth);
                    }
                }
                else if (spawnMode == 2 && enemyAmt <= 0)
                {
                    // With an empty field and no boss id, the loop stops and reports the level
                    // complete. Because spawnMode becomes 0, the report happens only once.
                    if (boss <= 0)
                    {
                        spawnMode = 0;
                        _levelController.OnLevelComplete();
                    }
                }

                //Random enemy spawn delay
                RandomizeDelay();
            }
        }
    }

    /// <summary>
    /// Runs one table slot: it waits a random time in [min, max], then spawns that slot's enemy,
    /// until spawnMode leaves 1. The boss check runs before the first yield, so of the four copies
    /// started in a row, the first spawns the boss and sets bossIsSpawned, and the other three skip
    /// it.
    /// </summary>
    IEnumerator IndividualEnemySpawner(int slot, float min, float max)
    {
        if (boss > 0 && !bossIsSpawned)
        {
            SpawnBoss(boss);
        }

        while (spawnMode == 1)
        {
            // Float Random.Range includes both ends, so a range of 3 to 5 can wait exactly 3 or 5
            // s.
            yield return new WaitForSeconds(Random.Range(min, max));
            // Checking the mode again means a stop during the wait spawns nothing.
            if (spawnMode == 1)
            {
                if (slot == 0)
                {
                    SpawnEnemy(first);
                }
                if (slot == 1)
                {
                    SpawnEnemy(second);
                }
                if (slot == 2)
                {
                    SpawnEnemy(third);
                }
                if (slot == 3)
                {
                    SpawnEnemy(fourth);
                }
            }
        }
    }

    /// <summary>
    /// Each of the four mini-game loops waits 0 to 3 s, then spawns a basic enemy 80% of the time
    /// and id 6 otherwise.
    /// </summary>
    IEnumerator MiniGameEnemySpawner(int slot)
    {
        while(spawnMode == 1)
        {
            yield return new WaitForSeconds(Random.Range(0f,3f));
            if(Random.value < .8f)
            {
                SpawnEnemy(1);
            }
            else
            {
                SpawnEnemy(6);
            }
        }
    }

    /// <summary>
    /// Runs one of the six endless slots. Each pass rereads the wave, derives this slot's wait from
    /// it and updates the shared cap, then waits and spawns the slot's id for the current chapter.
    /// </summary>
    IEnumerator EndlessEnemySpawner(int slot)
    {
        while (spawnMode == 1)
        {
            // Read on every pass, so a wave change shows up in the next wait and cap.
            wave = _levelController.wave;

            float min = 0;
            float max = 0;

            switch(slot)
            {
                // Waits shrink by one second per wave down to fixed floors. At wave 3 the wait is
                // 1 to 3 s here, 3 to 5 s for slots 2 and 3, and 5 to 7 s for slots 4 and 5. From
                // wave 10 on they settle at 0.1 to 0.5 s, 0.1 to 1 s and 1 to 1.5 s.
                case 0:
                    min = 4 - wave;
                    if(min < .1f)
                    {
                        min = .1f;
                    }
                    max = 6 - wave;
                    if(max < .5f)
                    {
                        max = .5f;
                    }
                    break;
                case 1:
                    min = 4 - wave;
                    if(min < .1f)
                    {
                        min = .1f;
                    }
                    max = 6 - wave;
                    if(max < .5f)
                    {
                        max = .5f;
                    }
                    break;
                case 2:
                    min = 6 - wave;
                    if(min < .1f)
                    {
                        min = .1f;
                    }
                    max = 8 - wave;
                    if(max < 1f)
                    {
                        max = 1f;
                    }
                    break;
                case 3:
                    min = 6 - wave;
                    if(min < .1f)
                    {
                        min = .1f;
                    }
                    max = 8 - wave;
                    if(max < 1f)
                    {
                        max = 1f;
                    }
                    break;
                case 4:
                    min = 8 - wave;
                    if(min < 1f)
                    {
                        min = 1f;
                    }
                    max = 10 - wave;
                    if(max < 1.5f)
                    {
                        max = 1.5f;
                    }
                    break;
                case 5:
                    min = 8 - wave;
                    if(min < 1f)
                    {
                        min = 1f;
                    }
                    max = 10 - wave;
                    if(max < 1.5f)
                    {
                        max = 1.5f;
                    }
                    break;
            }

            // The cap grows as 4 + wave, so wave 3 allows 7 live enemies and from wave 11 on it
            // stays at 15. All six loops write the same value to this shared field.
            enemyMaxAmt = 4 + wave;
            if(enemyMaxAmt > 15)
            {
                enemyMaxAmt = 15;
            }

            yield return new WaitForSeconds(Random.Range(min,max));

            // Checked again after the wait so a stop during it spawns nothing.
            if (spawnMode == 1)
            {
                // Slots 0 and 1 share the chapter's basic enemy, and slots 2 to 5 use the
                // chapter's special types.
                if(chapter == 1)
                {
                    if (slot == 0)
                    {
                        SpawnEnemy(1);
                    }
                    if (slot == 1)
                    {
                        SpawnEnemy(1);
                    }
                    if (slot == 2)
                    {
                        SpawnEnemy(21);
                    }
                    if (slot == 3)
                    {
                        SpawnEnemy(31);
                    }
                    if (slot == 4)
                    {
                        SpawnEnemy(21);
                    }
                    if (slot == 5)
                    {
                        SpawnEnemy(31);
                    }
                }
                else if(chapter == 2)
                {
                    if (slot == 0)
                    {
                        SpawnEnemy(1);
                    }
                    if (slot == 1)
                    {
                        SpawnEnemy(1);
                    }
                    if (slot == 2)
                    {
                        SpawnEnemy(22);
                    }
                    if (slot == 3)
                    {
                        SpawnEnemy(32);
                    }
                    if (slot == 4)
                    {
                        SpawnEnemy(42);
                    }
                    if (slot == 5)
                    {
                        SpawnEnemy(52);
                    }
                }
                else if(chapter == 3)
                {
                    if (slot == 0)
                    {
                        SpawnEnemy(6);
                    }
                    if (slot == 1)
                    {
                        SpawnEnemy(6);
                    }
                    if (slot == 2)
                    {
                        SpawnEnemy(23);
                    }
                    if (slot == 3)
                    {
                        SpawnEnemy(33);
                    }
                    if (slot == 4)
                    {
                        SpawnEnemy(43);
                    }
                    if (slot == 5)
                    {
                        SpawnEnemy(53);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks a value in [minSpawnDelay, maxSpawnDelay] with a floor of 0.1 and stores it in the
    /// shared randomizer field.
    /// </summary>
    void RandomizeDelay()
    {
        randomizer = Random.Range(minSpawnDelay, maxSpawnDelay);
        
        if (randomizer < .1f) randomizer = .1f;
    }

    //Spawn a particular enemy
    void SpawnEnemy(int type)
    {
        // At or above the cap the call does nothing and schedules no retry; the calling loop just
        // waits for its next turn.
        if (enemyAmt < enemyMaxAmt)
        {
            // First maps a family id to a concrete variant. Ids with no case, such as 0 or an id
            // that is already concrete, pass through unchanged.
            switch (type)
            {
                case 1:
                    // Rolls below 30 and from 90 to 95 give 11, rolls from 30 to 60 and from 95 up
                    // give 12. So 11 and 12 each come 35% of the time, and 13 and 14 come 15%
                    // each.
                    randomizer = Random.value * 100;
                    if (randomizer < 30)
                    {
                        type = 11;
                    }
                    else if (randomizer < 60)
                    {
                        type = 12;
                    }
                    else if (randomizer < 75)
                    {
                        type = 13;
                    }
                    else if (randomizer < 90)
                    {
                        type = 14;
                    }
                    else if(randomizer < 95)
                    {
                        type = 11;
                    }
                    else
                    {
                        type = 12;
                    }
                    break;
                case 21:
                    // Even split between the two variants of family 21.
                    randomizer = Random.value;
                    if (randomizer < .5f)
                    {
                        type = 211;
                    }
                    else
                    {
                        type = 212;
                    }
                    break;
                // Families with a single variant map straight to a three-digit id, as 22 does to
                // 221.
                case 22:
                    type = 221;
                    break;
                case 23:
                    type = 231;
                    break;
                case 24:
                    type = 241;
                    break;
                case 31:
                    randomizer = Random.value;
                    if (randomizer < .5f)
                    {
                        type = 311;
                    }
                    else
                    {
                        type = 312;
                    }
                    break;
                case 32:
                    type = 321;
                    break;
                case 33:
                    type = 331;
                    break;
                case 34:
                    type = 341;
                    break;
                case 42:
                    type = 421;
                    break;
                case 43:
                    // Even split between the two variants of family 43.
                    randomizer = Random.value;
                    if (randomizer < .5f)
                    {
                        type = 431;
                    }
                    else
                    {
                        type = 432;
                    }
                    break;
                case 44:
                    type = 441;
                    break;
                case 52:
                    type = 521;
                    break;
                case 53:
                    type = 531;
                    break;
                case 54:
                    type = 541;
                    break;
                case 6:
                    // Same split as the basic enemy: 61 and 62 come 35% of the time each, 63 and
                    // 64 15% each.
                    randomizer = Random.value * 100;
                    if(randomizer < 30)
                    {
                        type = 61;
                    }
                    else if(randomizer < 60)
                    {
                        type = 62;
                    }
                    else if(randomizer < 75)
                    {
                        type = 63;
                    }
                    else if(randomizer < 90)
                    {
                        type = 64;
                    }
                    else if(randomizer < 95)
                    {
                        type = 61;
                    }
                    else
                    {
                        type = 62;
                    }
                    break;
                // Family 74 has only variant 741.
                case 74:
                    type = 741;
                    break;
            }

            // Random.value can return exactly 1, so the product is clamped to Length - 1 to keep
            // the floored index inside the array. With 8 lanes, a value of 1 gives 8, which is
            // clamped to 7.
            randomizer = Mathf.Min(Random.value * spawnPosX.Length, spawnPosX.Length - 1);
            // A roll that lands in the previous spawn's lane drops this spawn instead of rolling
            // again, and lastSpawnPosX keeps the old lane.
            if (Mathf.FloorToInt(randomizer) != Mathf.FloorToInt(lastSpawnPosX))
            {
                lastSpawnPosX = randomizer;

                // Variants below 100 come from walkers, and a variant with no case, such as 0,
                // spawns nothing. In the mini game each pair of variants shares one of walkers 8
                // to 11.
                if (type < 100)
                {
                    switch (type)
                    {
                        case 11:
                            if(isMiniGame)
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[8], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            else
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[0], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            AlterStatus(thisEnemy.gameObject);
                            break;
                        case 12:
                            if(isMiniGame)
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[8], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            else
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[1], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            AlterStatus(thisEnemy.gameObject);
                            break;
                        case 13:
                            if(isMiniGame)
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[9], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            else
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[2], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            AlterStatus(thisEnemy.gameObject);
                            break;
                        case 14:
                            if(isMiniGame)
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[9], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            else
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[3], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            AlterStatus(thisEnemy.gameObject);
                            break;
                        case 61:
                            if(isMiniGame)
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[10], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            else
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[4], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            AlterStatus(thisEnemy.gameObject);
                            break;
                        case 62:
                            if(isMiniGame)
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[10], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            else
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[5], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            AlterStatus(thisEnemy.gameObject);
                            break;
                        case 63:
                            if(isMiniGame)
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[11], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            else
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[6], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            AlterStatus(thisEnemy.gameObject);
                            break;
                        case 64:
                            if(isMiniGame)
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[11], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            else
                                thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn(walkers[7], new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                            AlterStatus(thisEnemy.gameObject);
                            break;
                    }
                }
                else if(!isMiniGame)
                {
                    // Variants 100 and up load their prefab by a path built from the number, so
                    // 221 loads enemies/enemy_221. This branch is skipped in the mini game.
                    thisEnemy = PathologicalGames.PoolManager.Pools[EnemyPool].Spawn((GameObject)Resources.Load("enemies/enemy_" + type), new Vector3(spawnPosX[Mathf.FloorToInt(randomizer)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                    AlterStatus(thisEnemy.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Applies mode-specific stats to a freshly spawned enemy, which needs an Enemy component. In
    /// story play outside the dream it changes nothing.
    /// </summary>
    void AlterStatus(GameObject obj)
    {
        Enemy enemy = obj.GetComponent<Enemy>();
        
        if (isEndless && !isMiniGame)
        {
            // Adds 10 health per wave after the first, so wave 5 adds 40. The endless check comes
            // first, so dream stats are not applied in endless mode. A pooled zombie comes back
            // with the bonus of its last spawn, so it is counted from the prefab's health.
            enemy.maxHealth = enemy.baseMaxHealth + (wave - 1)*10;
            enemy.health = enemy.maxHealth;
        }
        else if(isDream)
        {
            // Dream stats are the same for every variant: speed 7, power 0, max health 500.
            enemy.speed = 7;
            enemy.power = 0;
            enemy.maxHealth = 500;
        }
    }

    /// <summary>
    /// Instantiates the boss prefab for the given id at x = 0, outside the pool, at most once per
    /// run. An id with no case leaves instance null but still sets bossIsSpawned, so no later call
    /// in the run can spawn a boss.
    /// </summary>
    void SpawnBoss(int type)
    {
        if (!bossIsSpawned)
        {
            GameObject instance = null;
            switch (type)
            {
                case 4:
                    instance = (GameObject)Instantiate(Resources.Load("enemies/enemyJeep"), new Vector3(0, spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                    break;
                case 1:
                    instance = (GameObject)Instantiate(Resources.Load("enemies/enemyKingKong"), new Vector3(0, spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                    break;
                case 2:
                    instance = (GameObject)Instantiate(Resources.Load("enemies/enemyBoss"), new Vector3(0, spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                    break;
                case 3:
                    instance = (GameObject)Instantiate(Resources.Load("enemies/enemyOverlord"), new Vector3(0, spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
                    break;
            }
            // The boss reference goes to this object's DistanceIndicator before Init is called on
            // the level controller's DistanceIndicator.
            GetComponent<DistanceIndicator>().objBoss = instance;
            bossIsSpawned = true;
            levelController.GetComponent<DistanceIndicator>().Init();
        }
    }

    /// <summary>
    /// Spawns a pop-up every popUpCooldown seconds while the mode and the flag allow. Both are
    /// checked again after the wait, and with spawnPopUp false the loop returns before any wait.
    /// </summary>
    IEnumerator PopUpSpawner()
    {
        while (spawnMode > 0 && spawnPopUp)
        {
            yield return new WaitForSeconds(popUpCooldown);

            if (spawnMode > 0 && spawnPopUp)
            {
                SpawnPopUp();
            }
        }
    }

    /// <summary>
    /// Records the spawn time and places the pop-up at a fixed point rather than in a lane.
    /// </summary>
    void SpawnPopUp()
    {
        lastPopUp = Time.time;
        Instantiate(objPopUp, new Vector3(0, 200, -20), new Quaternion(0, 0, 0, 0));
    }

    /// <summary>
    /// Same loop as PopUpSpawner, driven by powerUpCooldown and spawnPowerUp.
    /// </summary>
    IEnumerator PowerUpSpawner()
    {
        while (spawnMode > 0 && spawnPowerUp)
        {
            yield return new WaitForSeconds(powerUpCooldown);

            if (spawnMode > 0 && spawnPowerUp)
            {
                SpawnPowerUp();
            }
        }
    }

    /// <summary>
    /// Once maxCollectiblesAmt have spawned, the loop keeps waiting but spawns no more until
    /// initData resets the count.
    /// </summary>
    IEnumerator CollectiblesSpawner()
    {
        while (spawnMode > 0 && isSpawnCollectibles)
        {
            yield return new WaitForSeconds(collectiblesCooldown);

            if(spawnMode > 0 && isSpawnCollectibles && currentCollectiblesAmt < maxCollectiblesAmt)
            {
                SpawnCollectibles();
            }
        }
    }

    void SpawnCollectibles()
    {
        currentCollectiblesAmt++;
        lastCollectibles = Time.time;        
        // Integer Random.Range excludes the upper bound, so any lane index from 0 to Length - 1
        // can come up. Unlike SpawnEnemy, there is no same-lane rule and no live-enemy cap here.
        Instantiate(CollectiblesZombie, new Vector3(spawnPosX[Random.Range(0, spawnPosX.Length)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
    }

    void SpawnPowerUp()
    {
        lastPowerUp = Time.time;
        // Uses the same random lane pick as SpawnCollectibles, without a cap on how many power-up
        // zombies are alive.
        Instantiate(BackpackZombie, new Vector3(spawnPosX[Random.Range(0, spawnPosX.Length)], spawnPosY, -spawnPosY), new Quaternion(0, 0, 0, 0));
    }
}
