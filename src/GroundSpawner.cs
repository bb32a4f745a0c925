/*
 * Builds a scrolling floor by placing ground tiles one at a time, each time a GroundScroll tile
 * broadcasts SpawnGround. init reads chapter, level and stage from GameData, picks the ground
 * prefab, fills the tile-order tables and places the first tile at Z zero. Each spawn names a tk2d
 * sprite from the chapter, the level and the next number in a 20-entry sequence, sets it on the
 * prefab and instantiates it. Some sprite names also get a second overlay tile, and the wrapping
 * counter makes the floor pattern repeat every 20 tiles.
 */
using UnityEngine;

public class GroundSpawner : MonoBehaviour {
	/// <summary>
	/// Holds one repeating order of 20 tile numbers; each number becomes the last part of a sprite
	/// name in OnSpawnGround.
	/// </summary>
	public struct GroundList{
		public int[] sequence;
		public GroundList(int ground1, int ground2, int ground3, int ground4, int ground5, int ground6, int ground7, int ground8, int ground9, int ground10, int ground11, int ground12, int ground13, int ground14, int ground15, int ground16, int ground17, int ground18, int ground19, int ground20){
			sequence = new int[20];
			sequence[0] = ground1;
			sequence[1] = ground2;
			sequence[2] = ground3;
			sequence[3] = ground4;
			sequence[4] = ground5;
			sequence[5] = ground6;
			sequence[6] = ground7;
			sequence[7] = ground8;
			sequence[8] = ground9;
			sequence[9] = ground10;
			sequence[10] = ground11;
			sequence[11] = ground12;
			sequence[12] = ground13;
			sequence[13] = ground14;
			sequence[14] = ground15;
			sequence[15] = ground16;
			sequence[16] = ground17;
			sequence[17] = ground18;
			sequence[18] = ground19;
			sequence[19] = ground20;
		}
	}
	/*
	 * Variable Initialization
	 */
	public GameObject gameData;
	private GameData _gameData;
	[HideInInspector]
	public GameObject objPlayer;
	public GameObject objLevel;
	public GameObject objRiver;
	public GameObject [] objGrounds;
	public GameObject objGround;
	public int chapter;
	public int level;
	public int stage;
	public tk2dSpriteCollectionData spriteCollection;
	public int spriteID;
	public string spriteString;
	public float groundDistance;
	public int groundCounter;
	public string [] extraSprites;
	public bool isMiniGame;
	/// <summary>
	/// Rows are chapters and columns are (level-1)*5+stage; only rows 1 to 4 and columns 1 to 15
	/// are filled.
	/// </summary>
	public GroundList [,] listGround;

	/*
	 * Main Functions
	 */
	void Awake () {
		gameData = GameObject.FindGameObjectWithTag ("Game Data");
		objPlayer = GameObject.FindGameObjectWithTag ("Player Object");
		objLevel = GameObject.FindGameObjectWithTag ("Level Controller");
	}
	// Use this for initialization
	void Start () {
		_gameData = gameData.GetComponent<GameData> ();
		init ();
	}
	/// <summary>
	/// Finds GameData again if the tagged object was destroyed, so a later call to init reads a
	/// live component.
	/// </summary>
	void Update () {
		if (gameData == null) {
			gameData = GameObject.FindGameObjectWithTag ("Game Data");
			_gameData = gameData.GetComponent<GameData> ();
		}
	}
	/// <summary>
	/// Needs _gameData set first, which Start does. Calling it again re-reads the game state and
	/// places another first tile at Z zero without resetting groundCounter.
	/// </summary>
	public void init()
	{
		isMiniGame = _gameData.isMiniGame;
		chapter = _gameData.chapter;
		level = _gameData.level;
		stage = _gameData.stage;
		if (chapter > 0) {
			// Three ground templates per chapter, e.g. chapter 2 level 3 uses index 5. Chapter 0
			// uses the same entries, tiles and sequences as chapter 1.
			objGround = objGrounds [(chapter-1)*3+(level-1)];
		} else {
			chapter = 1;
			objGround = objGrounds [(0)+(level-1)];
		}
		InitializeGroundList ();
		
		InitalizeExtraSprites ();

		OnSpawnGround (0);
	}

	void OnEnable () {
		// GroundScroll broadcasts SpawnGround with the Z where the next tile belongs.
		Messenger.AddListener<float> ("SpawnGround", OnSpawnGround);
	}
	void OnDisable () {
		Messenger.RemoveListener<float> ("SpawnGround", OnSpawnGround);
	}
	/// <summary>
	/// The table column is (level-1)*5+stage, so level 2 stage 3 reads column 8. With level 1 to 3
	/// and stage 1 to 5 this stays within the filled columns 1 to 15. For chapter 2, level 1 and a
	/// sequence value of 2, the name built is tileset_2_1_2.
	/// </summary>
	void OnSpawnGround(float posZ)
	{
		spriteID = objGround.GetComponent<tk2dSprite> ().GetSpriteIdByName ("tileset_" + chapter + "_" + level + "_" + listGround [chapter, ((level-1) * 5) + stage]
	                                                      .sequence [groundCounter]);
		spriteString = "tileset_" + chapter + "_" + level + "_" + listGround [chapter, ((level-1) * 5) + stage]
			.sequence [groundCounter];
		// The sprite and flags are set on the prefab itself so the instance made next copies them.
		// This also overwrites the values CheckExtraSprite leaves on the prefab before each new
		// tile.
		objGround.GetComponent<tk2dSprite> ().spriteId = spriteID;
		// tiled false lets the new tile request its successor once it reaches Z zero.
		objGround.GetComponent<GroundScroll> ().tiled = false;
		objGround.GetComponent<GroundScroll>().isMiniGame = isMiniGame;
		// The tile sits groundDistance below the origin and is turned 90 degrees about X, which
		// GroundScroll depends on to move along Z.
		Instantiate (objGround, new Vector3(0,-groundDistance, posZ), Quaternion.Euler (90, 0, 0));
		CheckExtraSprite(posZ);
		groundCounter++;
		// Wrapping after index 19 repeats the sequence, so the 21st tile uses index 0 again.
		if (groundCounter > 19)
		{
			groundCounter=0;
		}
	}
	/// <summary>
	/// When the tile just named is listed in extraSprites, places a second tile at the same Z but
	/// groundDistance above the origin. It uses the sprite whose name adds b to the end. That tile
	/// is marked tiled so it never broadcasts SpawnGround, and the loop stops at the first match.
	/// </summary>
	void CheckExtraSprite(float posZ)
	{	
		for (int i = 0; i < extraSprites.Length; i++) {
			if(extraSprites[i]==spriteString)
			{
				objGround.GetComponent<tk2dSprite> ().spriteId = objGround.GetComponent<tk2dSprite> ().GetSpriteIdByName (extraSprites [i]+"b");
				objGround.GetComponent<GroundScroll> ().tiled = true;
				Instantiate (objGround, new Vector3(0,groundDistance, posZ), Quaternion.Euler (90, 0, 0));
				return;
			}
		}
	}

	/// <summary>
	/// Names here must match the exact string OnSpawnGround builds, such as tileset_2_1_1, for the
	/// overlay tile to appear; chapter 1 has none.
	/// </summary>
	void InitalizeExtraSprites(){
		extraSprites = new string[9];
		extraSprites[0] = "tileset_2_1_1";
		extraSprites[1] = "tileset_2_1_2";

		extraSprites[2] = "tileset_2_3_1";
		extraSprites[3] = "tileset_2_3_2";

		extraSprites[4] = "tileset_3_3_1";
		extraSprites[5] = "tileset_3_3_2";

		extraSprites[6] = "tileset_4_1_1";

		extraSprites[7] = "tileset_4_3_1";
		extraSprites[8] = "tileset_4_3_2";
	}

	/// <summary>
	/// Each sequence value becomes a sprite number, so a tileset must hold a sprite for every value
	/// listed; chapter 1 columns 6 to 10 need sprites 1 to 6. Row 0 and column 0 stay default
	/// structs with no sequence array.
	/// </summary>
	void InitializeGroundList(){
		listGround = new GroundList[5,16];
		// Columns 1 to 5 hold level 1 stages, 6 to 10 level 2 and 11 to 15 level 3, matching the
		// index used in OnSpawnGround.
		listGround [1, 1] = new GroundList (1, 2,3,4,2,4,3,1,2,1,3,2,4,2,4,3,2,4,1,3);
		listGround [1, 2] = new GroundList (1, 2,3,4,2,4,3,1,2,1,3,2,4,2,4,3,2,4,1,3);
		listGround [1, 3] = new GroundList (1, 2,3,4,2,4,3,1,2,1,3,2,4,2,4,3,2,4,1,3);
		listGround [1, 4] = new GroundList (1, 2,3,4,2,4,3,1,2,1,3,2,4,2,4,3,2,4,1,3);
		listGround [1, 5] = new GroundList (1, 2,3,4,2,4,3,1,2,1,3,2,4,2,4,3,2,4,1,3);
		listGround [1, 6] = new GroundList (1, 2,3,4,5,6,3,4,5,6,3,4,1,2,5,6,3,4,1,2);
		listGround [1, 7] = new GroundList (1, 2,3,4,5,6,3,4,5,6,3,4,1,2,5,6,3,4,1,2);
		listGround [1, 8] = new GroundList (1, 2,3,4,5,6,3,4,5,6,3,4,1,2,5,6,3,4,1,2);
		listGround [1, 9] = new GroundList (1, 2,3,4,5,6,3,4,5,6,3,4,1,2,5,6,3,4,1,2);
		listGround [1, 10] = new GroundList (1, 2,3,4,5,6,3,4,5,6,3,4,1,2,5,6,3,4,1,2);
		listGround [1, 11] = new GroundList (1, 2,1,1,2,1,1,3,4,4,5,2,1,1,3,4,4,4,5,1);
		listGround [1, 12] = new GroundList (1, 2,1,1,2,1,1,3,4,4,5,2,1,1,3,4,4,4,5,1);
		listGround [1, 13] = new GroundList (1, 2,1,1,2,1,1,3,4,4,5,2,1,1,3,4,4,4,5,1);
		listGround [1, 14] = new GroundList (1, 2,1,1,2,1,1,3,4,4,5,2,1,1,3,4,4,4,5,1);
		listGround [1, 15] = new GroundList (1, 2,1,1,2,1,1,3,4,4,5,2,1,1,3,4,4,4,5,1);
		listGround [2, 1] = new GroundList (1, 2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2);
		listGround [2, 2] = new GroundList (1, 2,2,1,2,1,1,2,1,2,1,2,1,1,2,2,1,2,1,2);
		listGround [2, 3] = new GroundList (1, 2,2,1,2,1,1,2,1,2,1,2,1,1,2,2,1,2,1,2);
		listGround [2, 4] = new GroundList (1, 2,2,1,2,1,1,2,1,2,1,2,1,1,2,2,1,2,1,2);
		listGround [2, 5] = new GroundList (1, 2,2,1,2,1,1,2,1,2,1,2,1,1,2,2,1,2,1,2);
		listGround [2, 6] = new GroundList (1, 2,3,2,1,1,3,2,1,2,2,3,1,2,3,2,2,1,3,2);
		listGround [2, 7] = new GroundList (1, 2,3,2,1,1,3,2,1,2,2,3,1,2,3,2,2,1,3,2);
		listGround [2, 8] = new GroundList (1, 2,3,2,1,1,3,2,1,2,2,3,1,2,3,2,2,1,3,2);
		listGround [2, 9] = new GroundList (1, 2,3,2,1,1,3,2,1,2,2,3,1,2,3,2,2,1,3,2);
		listGround [2, 10] = new GroundList (1, 2,3,2,1,1,3,2,1,2,2,3,1,2,3,2,2,1,3,2);
		listGround [2, 11] = new GroundList (1, 1,1,2,1,1,2,1,1,1,1,2,1,1,2,1,1,1,1,2);
		listGround [2, 12] = new GroundList (1, 1,1,2,1,1,2,1,1,1,1,2,1,1,2,1,1,1,1,2);
		listGround [2, 13] = new GroundList (1, 1,1,2,1,1,2,1,1,1,1,2,1,1,2,1,1,1,1,2);
		listGround [2, 14] = new GroundList (1, 1,1,2,1,1,2,1,1,1,1,2,1,1,2,1,1,1,1,2);
		listGround [2, 15] = new GroundList (1, 1,1,2,1,1,2,1,1,1,1,2,1,1,2,1,1,1,1,2);
		listGround [3, 1] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [3, 2] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [3, 3] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [3, 4] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [3, 5] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [3, 6] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [3, 7] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [3, 8] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [3, 9] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [3, 10] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [3, 11] = new GroundList (1, 2,3,2,1,3,2,1,2,3,2,3,1,3,1,3,2,1,2,3);
		listGround [3, 12] = new GroundList (1, 2,3,2,1,3,2,1,2,3,2,3,1,3,1,3,2,1,2,3);
		listGround [3, 13] = new GroundList (1, 2,3,2,1,3,2,1,2,3,2,3,1,3,1,3,2,1,2,3);
		listGround [3, 14] = new GroundList (1, 2,3,2,1,3,2,1,2,3,2,3,1,3,1,3,2,1,2,3);
		listGround [3, 15] = new GroundList (1, 2,3,2,1,3,2,1,2,3,2,3,1,3,1,3,2,1,2,3);
		listGround [4, 1] = new GroundList (1, 1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1);
		listGround [4, 2] = new GroundList (1, 1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1);
		listGround [4, 3] = new GroundList (1, 1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1);
		listGround [4, 4] = new GroundList (1, 1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1);
		listGround [4, 5] = new GroundList (1, 1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1);
		listGround [4, 6] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [4, 7] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [4, 8] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [4, 9] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [4, 10] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [4, 11] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [4, 12] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [4, 13] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [4, 14] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
		listGround [4, 15] = new GroundList (1, 1,2,1,2,2,1,2,1,2,2,1,1,2,1,1,2,2,1,2);
	}
}
