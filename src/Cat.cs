/*
 * Drives one collectible cat through three TFSM states: it drifts in while running, attaches to
 * the player on contact and fires with them, then detaches when its timer ends. Start registers
 * the Run, JoinPlayer and Disappear states and enters Run, and FixedUpdate hands each physics step
 * to TFSM.Execute. OnTriggerEnter switches to JoinPlayer, whose PrepareToExecute parents the cat
 * to a slot under the player and starts CatFire. Update counts lifeduration down and re-picks the
 * slot every frame. LateUpdate acts on expiry, and PlayerController.catCollected and
 * CatAvailablePos are shared by all joined cats.
 */
using UnityEngine;

public class Cat : MonoBehaviour, ITFSMClient
{

    public GameObject objPlayer;

    [HideInInspector]
    public GameObject levelController;

    [HideInInspector]
    public GameObject gameData;

    private GameData _gamedata;
    private PlayerController _playercontroller;

    /// <summary>
    /// Per-step speed used by Run; CalcTranslation leaves the previous value in place during a
    /// mini-game.
    /// </summary>
    public float translation;
    /// <summary>
    /// Seconds left before the cat expires; Start and JoinPlayer both reset it to default plus two
    /// per level of upgrade 13, e.g. 4 + 2 × 3 = 10.
    /// </summary>
    public float lifeduration = 4.0f;
    public float defaultLifeDuration = 4.0f;
    private bool isJoinPlayer;
    /// <summary>
    /// Set once by Disappear so that OnTriggerEnter can never attach the same cat a second time.
    /// </summary>
    private bool hasJoinPlayer;
    public float speed;

    private CatFire _catFire;
    private CatAnimation _catAnim;
    private Transform CatParent;
    /// <summary>
    /// Slot the cat settled in first, so that SetPosition can return it there after the x-position
    /// check moves it to slot 2.
    /// </summary>
    private Transform originPos;

    #region Events
    void Awake()
    {
        // Lookups happen in Awake so that Start on this and sibling components can read their
        // components.
        levelController = GameObject.FindGameObjectWithTag("Level Controller");
        objPlayer = GameObject.FindGameObjectWithTag("Player Object");
        gameData = GameObject.FindGameObjectWithTag("Game Data");

    }

    void Start()
    {
        _catFire = GetComponent<CatFire>();
        _catAnim = GetComponent<CatAnimation>();
        _gamedata = gameData.GetComponent<GameData>();
        _playercontroller = objPlayer.GetComponent<PlayerController>();

        // With defaultLifeDuration 4 and upgradeLevels[13] equal to 1, the cat lives 6 seconds.
        lifeduration = defaultLifeDuration + _gamedata.upgradeLevels[13] * 2;

        TFSM.Instance.RegisterState<Run>(typeof(Cat));
        TFSM.Instance.RegisterState<JoinPlayer>(typeof(Cat));
        TFSM.Instance.RegisterState<Disappear>(typeof(Cat));

        // Every cat starts in Run, whether spawned or cloned by JoinPlayer.
        TFSM.Instance.SetState(this, typeof(Run));
    }

    void Update()
    {
        if (_gamedata.isMiniGame)
        {
            // A joined cat also leaves the runner's count, as Disappear lowers it.
            if (isJoinPlayer)
                _playercontroller.catCollected -= 1;
            // Destroy takes effect after this frame's Update, so the countdown below still runs
            // once.
            Messenger.Broadcast("RemoveCat");
            Destroy(gameObject);
        }

        lifeduration -= Time.deltaTime;

        if (isJoinPlayer)
        {
            // Re-picked every frame with a ±40 band, so a joined cat changes slot only when its x
            // leaves that band.
            SetPosition(-40, 40);
        }
    }

    void LateUpdate()
    {
        // Runs after Update's countdown in the same frame. A joined cat is detached through
        // Disappear. A free cat broadcasts RemoveCat, which lowers CatSpawner's count, and is then
        // destroyed.
        if (lifeduration <= 0)
        {
            if (isJoinPlayer)
                TFSM.Instance.SetState(this, typeof(Disappear));
            else
            {
                Messenger.Broadcast("RemoveCat");
                Destroy(gameObject);
            }
        }
    }
    #endregion

    #region FSM
    private TFSMState currentState;
    private TFSMState previousState;

    /// <summary>
    /// CatMeleeTrigger reads CurrentState to allow melee only while joined.
    /// </summary>
    public TFSMState CurrentState { get { return currentState; } set { currentState = value; } }
    public TFSMState PreviousState { get { return previousState; } set { previousState = value; } }


    public void FixedUpdate()
    {
        // State logic runs per physics step, where Time.deltaTime returns the fixed timestep, so
        // Run's movement is frame-rate independent.
        TFSM.Instance.Execute(this);
    }


    protected virtual void OnTriggerEnter(Collider col)
    {
        // Both flags are needed: one blocks re-entry while attached, the other blocks joining
        // again after Disappear.
        if (col.CompareTag("Player Object") && !isJoinPlayer && !hasJoinPlayer)
        {
            TFSM.Instance.SetState(this, typeof(JoinPlayer));
        }
    }


    #endregion

    #region Behavior

    public class Run : TFSMState
    {
        public override System.Type ExecuteStateLogic(ITFSMClient obj)
        {
            Cat cat = obj as Cat;

            cat.CalcTranslation();
            cat.MoveVertical(cat.translation);

            return default(System.Type);
        }
    }

    public class JoinPlayer : TFSMState
    {
        public override void PrepareToExecute(ITFSMClient obj)
        {
            Cat cat = obj as Cat;

            // With upgrade 14 at level 1, the original spawns a copy at its own position. The flag
            // is set on the copy afterwards and stops that copy from cloning again.
            if (cat.gameData.GetComponent<GameData>().upgradeLevels[14] == 1 && !cat.isThisClone)
            {
                GameObject newCat = Instantiate(cat.gameObject, cat.transform.position, cat.transform.rotation) as GameObject;
                newCat.GetComponent<Cat>().isThisClone = true;
            }

            cat.isJoinPlayer = true;
            cat.transform.parent = cat.objPlayer.transform;
            // Counted before SetPosition, which branches on catCollected: the first cat sees 1 and
            // takes slot 0 or 1.
            cat._playercontroller.catCollected += 1;
            cat.lifeduration = cat.defaultLifeDuration + cat._gamedata.upgradeLevels[13] * 2;
            // A zero-width band picks by the sign of x: x ≥ 0 gives slot 0, x < 0 gives slot 1 (or
            // slot 2 when another cat is present).
            cat.SetPosition(0, 0);

            // Activate cat fire
            cat._catFire.OnCatStartFire();

            // ChangePlayerAnimation
            cat._catAnim.SetWeapon(cat._catFire.weaponID);
        }

        public override System.Type ExecuteStateLogic(ITFSMClient obj)
        {
            return default(System.Type);
        }
    }

    public class Disappear : TFSMState
    {

        public override void PrepareToExecute(ITFSMClient obj)
        {
        }

        public override System.Type ExecuteStateLogic(ITFSMClient obj)
        {
            Cat cat = obj as Cat;

            // Expiry resets the timer to the bare default with no upgrade bonus. Back in Run with
            // hasJoinPlayer set, the cat is destroyed by LateUpdate's free branch when that timer
            // runs out.
            cat._catFire.OnCatStopFire();
            cat.isJoinPlayer = false;
            cat.hasJoinPlayer = true;
            cat.lifeduration = cat.defaultLifeDuration;
            cat.transform.parent = null;
            cat._playercontroller.catCollected -= 1;

            TFSM.Instance.SetState(cat, typeof(Run));

            return default(System.Type);
        }
    }
    #endregion



    public virtual void CalcTranslation()
    {
        if (!_gamedata.isMiniGame)
        {
            // E.g. speed 10 and playerSpeed 50 give 100 + 30 − 50 = 80 units per second.
            translation = 100 + (3 * speed) - _playercontroller.playerSpeed;
        }
    }

    public virtual void MoveVertical(float step)
    {
        // Moves equally down local y and forward along local z. Cats spawn at (x, 120, −120), so
        // this carries them diagonally toward the origin; step 80 at dt 0.02 moves 1.6 each way.
        transform.Translate(new Vector3(0, -Time.deltaTime * step, Time.deltaTime * step));
    }

    private Transform catPos;
    private bool isThisClone;

    /// <summary>
    /// With at most one cat collected, x ≥ maxDistance gives slot 0 and x &lt; minDistance gives
    /// slot 1; otherwise the last slot is kept. With more cats, a first call takes the slot
    /// opposite an occupied one. Leaving the band sends the cat to slot 2, and inside the band it
    /// goes back to its origin slot when that slot's x lies within the band.
    /// </summary>
    private void SetPosition(int minDistance, int maxDistance)
    {

        if (_playercontroller.catCollected <= 1)
        {

            if (transform.position.x >= maxDistance)
            {
                catPos = _playercontroller.CatAvailablePos[0];
            }
            else if (transform.position.x < minDistance)
            {
                catPos = _playercontroller.CatAvailablePos[1];
            }

            originPos = catPos;
        }
        else if (_playercontroller.catCollected > 1)
        {

            if (originPos == null)
            {
                if (_playercontroller.CatAvailablePos[0].childCount > 0)
                {
                    catPos = _playercontroller.CatAvailablePos[1];
                }
                else if (_playercontroller.CatAvailablePos[1].childCount > 0)
                {
                    catPos = _playercontroller.CatAvailablePos[0];
                }
                originPos = catPos;
            }

            if (transform.position.x >= maxDistance)
            {
                catPos = _playercontroller.CatAvailablePos[2];
            }
            else if (transform.position.x < minDistance)
            {
                catPos = _playercontroller.CatAvailablePos[2];
            }
            else
            {
                if (originPos == _playercontroller.CatAvailablePos[0])
                {
                    if (_playercontroller.CatAvailablePos[0].position.x > minDistance)
                    {
                        catPos = originPos;
                    }
                }

                if (originPos == _playercontroller.CatAvailablePos[1])
                {
                    if (_playercontroller.CatAvailablePos[1].position.x < maxDistance)
                    {
                        catPos = originPos;
                    }
                }
            }
        }

        //anim
        transform.parent = catPos;
        // Eases the cat to local zero under its new parent over one second; because SetPosition
        // repeats each frame, the tween follows slot changes.
        iTween.MoveUpdate(gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "time", 1f, "islocal", true));
    }
}
