/*
 * Drives the in-run progress display. On each physics step it writes either the run distance or
 * the distance left into a label, and then either slides a marker along a bar or shrinks a boss
 * health fill to the boss's current health. Start copies the mode and stage indices from the game
 * data object, looks up the stage's completion distance and resets the boss values, then calls
 * ShowIndicator to choose which widgets are visible. Init reruns that same setup. A "BossEnrage"
 * message swaps the boss portrait to its alternate sprite.
 */
using UnityEngine;

public class DistanceIndicator : MonoBehaviour {
    public GameObject gameData;
    private GameData _gameData;
    public GameObject levelController;
    private LevelController _levelController;
    public GameObject objPlayer;
    private PlayerController _objPlayer;
    public GameObject indicatorPoint;
    public GameObject indicatorBar;
    public GameObject indicatorLabel;
    private tk2dTextMesh _indicatorLabel;
    public GameObject objBoss;
    public GameObject bossHead;
    public GameObject bossHealthFill;
    public GameObject bossHealthBar;
    public GameObject bossHealthBG;
    public bool isEndless;

    public int chapter;
    public int level;
    public int stage;
    public float levelDist;
    public float currDist;
    public float pointPos;

    public Vector3 defaultBossHealthFill;
    public float bossHealth;
    public float bossMaxHealth;
    public float healthScale;
    public float bossHealthFillSize;

    /// <summary>
    /// Replaces whatever the inspector held with the object tagged "Game Data", before Start reads
    /// its GameData component.
    /// </summary>
    void Awake(){
        gameData = GameObject.FindGameObjectWithTag("Game Data");
    }

    /// <summary>
    /// The listener exists only while the component is enabled, and OnDisable removes the same
    /// delegate.
    /// </summary>
    void OnEnable() {
        Messenger.AddListener("BossEnrage", OnBossEnrage);
    }

    void OnDisable() {
        Messenger.RemoveListener("BossEnrage", OnBossEnrage);
    }

    /// <summary>
    /// Start calls ShowIndicator itself, so Init runs ShowIndicator twice; both runs pick the same
    /// case.
    /// </summary>
    public void Init(){
        Start();
        ShowIndicator();
    }
    void Start () {
        _gameData       = gameData.GetComponent<GameData>();
        _levelController= levelController.GetComponent<LevelController>();
        _indicatorLabel = indicatorLabel.GetComponent<tk2dTextMesh>();
        _objPlayer      = objPlayer.GetComponent<PlayerController>();

        isEndless   = _gameData.isEndless;
        chapter     = _gameData.chapter;
        level       = _gameData.level;
        stage       = _gameData.stage;
        // The inner index is the stage's place within its chapter: for level 2, stage 3 it is 5 +
        // 3 = 8. A distance of 0 on a non-endless stage makes ShowIndicator show the boss widgets
        // instead of the bar.
        levelDist   = _levelController.completionDistance[chapter, ((level-1)*5) + stage];

        // With bossMaxHealth back at 0, FixedUpdate reads the boss's maximum health again on its
        // first boss frame.
        bossHealth      = 0;
        bossMaxHealth   = 0;
        healthScale     = 0;
        bossHealthFillSize = 0;

        // The fill is restored to full height before ShowIndicator records its y scale, 120, as
        // bossHealthFillSize, the height that stands for full health.
        bossHealthFill.transform.localScale = new Vector3(160f, 120f, 0f);
        ShowIndicator();
    }

    public void HideBossIndicator(){
        bossHead.gameObject.SetActive(false);
        bossHealthFill.gameObject.SetActive(false);
        bossHealthBar.gameObject.SetActive(false);
        bossHealthBG.gameObject.SetActive(false);
    }
    public void ShowIndicator(){
        // Endless mode shows the boss widgets only while objBoss is set. Any other stage with a
        // nonzero distance shows the marker and bar. The portrait name is built from the chapter,
        // e.g. "boss_head_2".
        if(levelDist == 0 && !isEndless){
            UtilPlayer.DebugMethod("is Endless UI");
            indicatorPoint.gameObject.SetActive(false);
            indicatorBar.gameObject.SetActive(false);
            bossHead.gameObject.SetActive(true);
            bossHealthFill.gameObject.SetActive(true);
            bossHealthBar.gameObject.SetActive(true);
            bossHealthBG.gameObject.SetActive(true);

            bossHead.GetComponent<tk2dSprite>().spriteId = bossHead.GetComponent<tk2dSprite>().GetSpriteIdByName("boss_head_" + chapter);
            bossHealthFillSize = bossHealthFill.transform.localScale.y;
        }
        else if(isEndless){
            indicatorPoint.gameObject.SetActive(false);
            indicatorBar.gameObject.SetActive(false);
            if(objBoss != null){
                bossHead.gameObject.SetActive(true);
                bossHealthFill.gameObject.SetActive(true);
                bossHealthBar.gameObject.SetActive(true);
                bossHealthBG.gameObject.SetActive(true);

                bossHead.GetComponent<tk2dSprite>().spriteId = bossHead.GetComponent<tk2dSprite>().GetSpriteIdByName("boss_head_" + chapter);
                bossHealthFillSize = bossHealthFill.transform.localScale.y;
            }
            else{
                bossHead.gameObject.SetActive(false);
                bossHealthFill.gameObject.SetActive(false);
                bossHealthBar.gameObject.SetActive(false);
                bossHealthBG.gameObject.SetActive(false);
            }
        }
        else{
            indicatorPoint.gameObject.SetActive(true);
            indicatorBar.gameObject.SetActive(true);
            bossHead.gameObject.SetActive(false);
            bossHealthFill.gameObject.SetActive(false);
            bossHealthBar.gameObject.SetActive(false);
            bossHealthBG.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// In a mini-game the label is left alone and currDist keeps its last value, but the marker and
    /// boss code below still run.
    /// </summary>
    void  FixedUpdate  (){
        if(!_gameData.isMiniGame){
            currDist = _objPlayer.runDistance;

            if(isEndless){
                // Distances are halved for display: a runDistance of 301 shows "150.5m".
                _indicatorLabel.text = (currDist/2).ToString("f1") + "m";
            }
            else{
                // The result is clamped at zero, so running past the goal shows "0.0m" rather than
                // a negative distance.
                float distanceLeft = (levelDist-currDist)/2;
                if(distanceLeft < 0){
                    distanceLeft = 0;
                }
                _indicatorLabel.text = distanceLeft.ToString("f1") + "m";
            }
            // A tk2dTextMesh rebuilds its mesh only on Commit, so the new text is not seen until
            // this call.
            _indicatorLabel.Commit();
        }


        if(levelDist > 0){
            // Progress is mapped onto 0..200 and capped. The -75 offset below puts the marker
            // between y = -75 and 125; a currDist of 500 out of 1000 gives 100 - 75 = 25.
            pointPos = (currDist/levelDist)*200f;
            if(pointPos > 200){
                pointPos = 200;
            }
            indicatorPoint.transform.localPosition = new Vector3(indicatorPoint.transform.localPosition.x, pointPos - 75, 0f);
        }
        else if(objBoss != null){
            // The maximum is read once, on the first frame it is still zero. The chapter 1 boss
            // carries EnemyJeep and other chapters use EnemyBoss.
            if(bossMaxHealth == 0){
                if(_levelController.chapter == 1){
                    bossMaxHealth = objBoss.GetComponent<EnemyJeep>().maxHealth;
                }
                else{
                    bossMaxHealth = objBoss.GetComponent<EnemyBoss>().maxHealth;
                }
            }
             
            if(_levelController.chapter == 1){
                bossHealth = objBoss.GetComponent<EnemyJeep>().health;
            }
            else{
                bossHealth = objBoss.GetComponent<EnemyBoss>().health;
            }

            // The fill height is the health fraction of the recorded full height: 40 of 100 health
            // with a size of 120 gives 48. Negative health is clamped to 0 below.
            healthScale = (bossHealth/bossMaxHealth)*bossHealthFillSize;

            if(healthScale < 0){
                healthScale = 0;
            }

            bossHealthFill.transform.localScale = new Vector3(bossHealthFill.transform.localScale.x, healthScale, 1f);
        }
    }

    /// <summary>
    /// Appends "b" to the portrait name, e.g. "boss_head_3b"; ShowIndicator sets the plain name
    /// again when it runs.
    /// </summary>
    void OnBossEnrage(){
        bossHead.GetComponent<tk2dSprite>().spriteId = bossHead.GetComponent<tk2dSprite>().GetSpriteIdByName("boss_head_" + chapter + "b");
    }

}
