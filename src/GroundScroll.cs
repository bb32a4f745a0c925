/*
 * Moves one ground tile along world Z each physics step, at a speed derived from the player's
 * speed. When the tile first reaches Z zero, it broadcasts SpawnGround so GroundSpawner places the
 * next tile one groundDistance behind it, which keeps the floor continuous. The tile destroys
 * itself once it is a full tile length past zero. A NewGround message removes every tile at once.
 */
using UnityEngine;

public class GroundScroll : MonoBehaviour {
	/*
	 * Variable Initialization
	 */
	[HideInInspector]
	public GameObject gameData;
	private GameData _gameData;
	public GameObject objPlayer;
	private PlayerController _objPlayer;
	public GameObject levelController;

	public GameObject objGround;

	public GameObject tileSprite;

	[HideInInspector]
	public Vector3 offset;
	[HideInInspector]
	public Vector3 offsetSpeed;
	[HideInInspector]
	public float playerSpeed;
	[HideInInspector]
	public float scrollSpeed;
	[HideInInspector]
	public float minSpeed;
	[HideInInspector]
	public int lastGround;
	public bool tiled;
	public float groundDistance;
	public bool isMiniGame;

	private bool willDestroy;
	private Transform _groundTransform;

	/*
	 * Main Functions
	 */
	void Awake() {
		gameData = GameObject.FindGameObjectWithTag ("Game Data");
		objPlayer = GameObject.FindGameObjectWithTag ("Player Object");
		levelController = GameObject.FindGameObjectWithTag ("Level Controller");

		_groundTransform = transform;
	}
	void OnEnable () {
		Messenger.AddListener ("NewGround", OnNewGround);
	}
	void OnDisable () {
		Messenger.RemoveListener ("NewGround", OnNewGround);
	}
	void OnNewGround() {
		willDestroy = true;
		Destroy (gameObject);
	}
	void Start () {
		playerSpeed = 100f;
		groundDistance = levelController.GetComponent<GroundSpawner>().groundDistance;
		_objPlayer = objPlayer.GetComponent<PlayerController> ();

		_gameData = gameData.GetComponent<GameData> ();

		offset = Vector3.zero;
		offsetSpeed = new Vector3 (0, 0, scrollSpeed);
	}

	void Update () {
		if (willDestroy) {
			Destroy (gameObject);
			return;
		}
		if(objPlayer == null){
			objPlayer = GameObject.FindGameObjectWithTag ("Player Object");
		}
		if(_objPlayer == null){
			_objPlayer = objPlayer.GetComponent<PlayerController> ();
		}
	}

	void FixedUpdate()
	{
		if (_gameData.isMiniGame) {
			scrollSpeed = 10f;
		} else {
			if(objPlayer == null){
				objPlayer = GameObject.FindGameObjectWithTag ("Player Object");
			}
			if(_objPlayer != null){
				// Outside mini-games the speed is the player's speed over 40, so 400 gives 10
				// units per step. The check below then raises it to minSpeed if it is lower.
				scrollSpeed = ((_objPlayer.playerSpeed) / 40);
			}
		}
		if(scrollSpeed < minSpeed)
		{
			scrollSpeed = minSpeed;
		}
		offsetSpeed = new Vector3 (0, -scrollSpeed, 0);
		offset -= offsetSpeed * Time.deltaTime;
		if (_gameData.isMiniGame) {
			// Translate works in local space. With the 90-degree X rotation that GroundSpawner
			// gives tiles, local minus Y is world minus Z, so the tile moves toward negative Z by
			// scrollSpeed each fixed step.
			_groundTransform.Translate (offsetSpeed);
		} else {
			// The floor stays still while the player is in its Intro state, which is compared by
			// type name.
			if(_objPlayer != null && _objPlayer.CurrentState.ToString () != typeof(PlayerController.Intro).ToString ()){
				_groundTransform.Translate (offsetSpeed);
			}
		}

		// tiled limits this to one broadcast per tile. GroundSpawner presets it to true on overlay
		// tiles, so those never request more ground.
		if (_groundTransform.position.z <= 0 && tiled == false) {
			Messenger.Broadcast<float>("SpawnGround", _groundTransform.position.z + groundDistance);
			tiled = true;
		}
		if (_groundTransform.position.z <= -groundDistance) {
			Destroy (this.gameObject);
		}
	}
}
