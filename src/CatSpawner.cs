/// <summary>
/// Cat spawner spawn cats
/// </summary>

using UnityEngine;

/// <summary>
/// When a "StartCatSpawner" message arrives and upgrade 12 is owned, runs a loop that keeps one cat
/// alive. Each "RemoveCat" message lowers the count, and the next cat follows after 3 or 4 seconds.
/// </summary>
public class CatSpawner : MonoBehaviour
{

    [HideInInspector]
    public GameObject objPlayer;

    public GameObject gameData;
    private GameData _gameData;

    public GameObject levelController;

    private int currentLevel;
    private int currentChapter;
    private int currentStage;
    private int currentCat;
    private int MaxCat = 1;

    public GameObject[] CatObject;

    public GameObject newCat;
    public float randomizer;

    [HideInInspector]
    public float[] spawnPosX;
    public float spawnPosY;
    public int spawnRate;
    public float minSpawnDelay;
    public float maxSpawnDelay;
    public bool CanSpawnCat;

    public bool isSpawnScondaryCat;

    #region event

    private void OnEnable()
    {
        Messenger.AddListener("StartCatSpawner", OnStartCatSpawner);
        Messenger.AddListener("StopCatSpawner", OnStopCatSpawner);
        Messenger.AddListener("RemoveCat", OnCatRemoved);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("StartCatSpawner", OnStartCatSpawner);
        Messenger.RemoveListener("StopCatSpawner", OnStopCatSpawner);
        Messenger.RemoveListener("RemoveCat", OnCatRemoved);
    }

    private void OnStopCatSpawner()
    {
        CoroutineManager.DestroyAllCoroutines();
        // The spawn loop is this behaviour's own coroutine, which the manager does not hold.
        StopAllCoroutines();
    }

    private void OnStartCatSpawner()
    {
        // E.g. level 3, stage 2 gives (3 − 1) × 5 + 2 = 12.
        currentLevel = (levelController.GetComponent<LevelController>().level - 1) * 5 + levelController.GetComponent<LevelController>().stage;

        if (_gameData.upgradeLevels[12] > 0 && spawnRate > 0)
        {
            StartCoroutine(CatSpawn());
        }
    }

    private void OnCatRemoved()
    {
        // Clone and mini-game removals also broadcast RemoveCat, so the count is clamped at zero.
        currentCat--;
        if (currentCat < 0)
        {
            currentCat = 0;
        }
    }

    #endregion

    private void Awake()
    {
        levelController = GameObject.FindGameObjectWithTag("Level Controller");
        objPlayer = GameObject.FindGameObjectWithTag("Player Object");
        gameData = GameObject.FindGameObjectWithTag("Game Data");

        if (gameData.GetComponent<GameData>().allowSecondaryCat)
            MaxCat = 2;
    }

    private void Start()
    {
        _gameData = gameData.GetComponent<GameData>();

        if (gameData.GetComponent<GameData>().controlType < 3)
        {
            spawnPosX = new float[8];

            for (int i = 0; i < 8; i++)
            {
                // Eight lanes from −40 to 30 in steps of 10; other control types get five lanes 25
                // apart.
                spawnPosX[i] = (i * 10) - 40;
            }
        }
        else
        {
            spawnPosX = new float[5];

            spawnPosX[0] = -50;
            spawnPosX[1] = -25;
            spawnPosX[2] = 0;
            spawnPosX[3] = 25;
            spawnPosX[4] = 50;
        }

        spawnRate = 1;
        // Cats appear at (x, 120, −120), matching the diagonal travel in Cat.MoveVertical.
        spawnPosY = 120;
    }

    private System.Collections.IEnumerator CatSpawn()
    {
        // The loop ends once a mini-game starts and must be restarted by another start message.
        while (gameData.GetComponent<GameData>().isMiniGame == false)
        {
            if (currentCat < 1)
            {
                // Integer Random.Range excludes its maximum, so the wait is 3 or 4 seconds.
                yield return new WaitForSeconds(Random.Range(3, 5));

                if (CanSpawnCat)
                    SpawnCat(_gameData.upgradeLevels[12] - 1);
            }
            else
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }

    private void SpawnCat(int type)
    {
        // Counted before instantiation, so the loop stops waiting right away.
        currentCat++;
        // Random.value can reach 1, giving 8 for eight lanes; the Mathf.Min below clamps that to
        // index 7.
        randomizer = Random.value * spawnPosX.Length;

        newCat =
            (GameObject)
                Instantiate(CatObject[type],
                    new Vector3(spawnPosX[Mathf.Min(Mathf.FloorToInt(randomizer), spawnPosX.Length - 1)], spawnPosY, -spawnPosY),
                    new Quaternion(0, 0, 0, 0));
    }
}
