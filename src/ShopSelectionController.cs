/*
 * Runs the shop screen. On Start it copies progression and the weapon and upgrade levels from the
 * object tagged "Game Data". It then builds the price tables, finds the list entries by name and
 * links them back to this controller, and marks which item levels are unlocked and which items are
 * new. While enabled it handles Messenger events. Toggling an item slides the entries below it
 * down, and the confirmation and warning events hide or show the scroll-view camera. PurchaseItem
 * charges gold or cash, raises the stored level in GameData, copies it back into the local arrays,
 * saves and broadcasts UpdateItemInfo.
 */
using UnityEngine;

public class ShopSelectionController : MonoBehaviour {
	
	public bool[] itemUnlocked;

	public GameObject gameData;
	public GameObject scrollViewCamera;
	public GameObject[] shopSelections;
	public GameObject yourGold, yourCash;
	/// <summary>
	/// Vertical distance, in world units, that each entry below an expanded item moves.
	/// </summary>
	public float shiftAmt = 0.3f;
	public int progression;
	public GameObject confirmationWindow;
	/// <summary>
	/// List position of the expanded entry after the remapping in OnToggleItem. It is 0 when
	/// nothing is expanded, and it is also the first index that ShiftDown and ShiftUp move.
	/// </summary>
	public int selectedItem;
	/// <summary>
	/// Set in the Inspector and decremented once in Start, so after Start it is the number of
	/// listSelection objects used. For example, 20 becomes 19, and listSelection1 to
	/// listSelection19 are looked up.
	/// </summary>
	public int totalItem;
	public int[] weaponLevels;
	public int[] upgradeLevels;
	/// <summary>
	/// Indexed [item, level] with 5 levels per item and filled by CheckItemLevelUnlocked; unfilled
	/// entries stay false.
	/// </summary>
	public bool[,] itemLevelUnlocked;
	public int playerGold;
	public int playerCash;
	/// <summary>
	/// Row is weapon number minus one and column is level. Gold prices sit in columns 1 to 3, while
	/// weaponPremPrice holds the cash price in column 4.
	/// </summary>
	public int[,] weaponPrice;
	public int[,] weaponPremPrice;
	public int[,] upgradePrice;
	public int[,] upgradePremPrice;

	/// <summary>
	/// Number of weapon entries ahead of the upgrades. An upgrade's row is num-(weaponAmt+1), so
	/// with 4, item 5 maps to row 0.
	/// </summary>
	public int weaponAmt = 4;
	/// <summary>
	/// ListContent and ListButton are parallel: ShowItem uses the same index in both, so ListButton
	/// needs at least as many entries.
	/// </summary>
	public GameObject[] ListContent;
	public GameObject[] ListButton;


	/// <summary>
	/// Turns every tab off, swapping each button's sprite to its name plus "_Off", then turns the
	/// chosen tab on with "_On". The value must be a valid index into both arrays.
	/// </summary>
	public void ShowItem(int value){
		for (int i=0;i<ListContent.Length;i++){
			ListContent[i].SetActive(false);
			ListButton[i].GetComponent<tk2dSprite>().SetSprite(ListButton[i].name+"_Off");
		}
		ListContent[value].SetActive(true);
		ListButton[value].GetComponent<tk2dSprite>().SetSprite(ListButton[value].name+"_On");
	}

	void Awake () {
		// Found in Awake because Start reads it right away and every handler depends on it.
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}

	/// <summary>
	/// Each listener here is removed in OnDisable with the same signature, so a disabled controller
	/// gets no shop events.
	/// </summary>
	void OnEnable() {
		Messenger.AddListener<int, bool>("ToggleItem", OnToggleItem);
		Messenger.AddListener<int, int, int>("OpenConfirmation", OnOpenConfirmation);
		Messenger.AddListener("CloseConfirmation", OnCloseConfirmation);
		Messenger.AddListener<bool, int, int>("OpenWarning", OnOpenWarning);
		Messenger.AddListener("CloseWarning", OnCloseWarning);
		Messenger.AddListener<int, int, int>("PurchaseItem", OnPurchaseItem);
	}

	void OnDisable() {
		Messenger.RemoveListener<int, bool>("ToggleItem", OnToggleItem);
		Messenger.RemoveListener<int, int, int>("OpenConfirmation", OnOpenConfirmation);
		Messenger.RemoveListener("CloseConfirmation", OnCloseConfirmation);
		Messenger.RemoveListener<bool, int, int>("OpenWarning", OnOpenWarning);
		Messenger.RemoveListener("CloseWarning", OnCloseWarning);
		Messenger.RemoveListener<int, int, int>("PurchaseItem", OnPurchaseItem);
	}

	void Start () {
		// Read only once, so itemLevelUnlocked does not follow later progression changes until
		// Start runs again.
		progression = gameData.GetComponent<GameData>().progression;
		UpdatePlayerGold();
		scrollViewCamera.SetActive(true);
		totalItem--;
		shopSelections = new GameObject[totalItem];
		InitializeWeaponPrices();
		InitializeUpgradePrices();
		for(int i=0;i<totalItem;i++){
			// Object names are 1-based while the array is 0-based. If a name is missing, Find
			// returns null and the next line throws.
			shopSelections[i] = GameObject.Find("listSelection" + (i+1));
			shopSelections[i].GetComponent<ShopSelectionButton>().controller = this.gameObject;
			shopSelections[i].GetComponent<ShopSelectionButton>().camera = scrollViewCamera;
		}
		// The local level arrays are snapshots of GameData; OnPurchaseItem refreshes the entries
		// it changes.
		weaponLevels = new int[gameData.GetComponent<GameData>().weaponLevels.Length];
		for(int i=0; i<gameData.GetComponent<GameData>().weaponLevels.Length;i++){
			weaponLevels[i] = gameData.GetComponent<GameData>().weaponLevels[i];			
			Debug.Log ("weaponLevels["+i+"] = "+weaponLevels[i]);
		}
		upgradeLevels = new int[gameData.GetComponent<GameData>().upgradeLevels.Length];
		for(int i=0; i<gameData.GetComponent<GameData>().upgradeLevels.Length;i++){
			upgradeLevels[i] = gameData.GetComponent<GameData>().upgradeLevels[i];			
		}
		// Runs after the lookup loop because CheckNewItems reads shopSelections, and after
		// progression is read because the unlock check compares against it.
		CheckItemLevelUnlocked();
		CheckNewItems();
		Messenger.Broadcast("UpdateItemInfo");
		AudioController.Play("Sound_UI_Buy");
		ShowItem(0);

		// Level 4 is the top weapon level, which the cash branch of OnPurchaseItem sets. This
		// check needs weaponLevels to have at least 4 entries and runs each time Start runs.
		if (weaponLevels[0]==4 && weaponLevels[1]==4 && weaponLevels[2]==4 && weaponLevels[3]==4){
			Debug.Log("Achievement - Buy all the weapons");
			SocialPlatformController.Instance.TriggerAchievement("ACHIEVEMENT_ID_PLACEHOLDER");

		}
	}

	/// <summary>
	/// Moves entries from index selectedNum to the end. Index selectedNum is
	/// listSelection(selectedNum+1), so only the entries after the chosen one move.
	/// </summary>
	private void ShiftDown(int selectedNum){
		for (int i=selectedNum;i<totalItem;i++){
			shopSelections[i].transform.Translate(new Vector3(0,-shiftAmt,0));
		}
	}

	/// <summary>
	/// Undoes ShiftDown for the same index; OnToggleItem calls it before a new selection so at most
	/// one entry is expanded.
	/// </summary>
	private void ShiftUp(int selectedNum){
		for (int i=selectedNum;i<totalItem;i++){
			shopSelections[i].transform.Translate(new Vector3(0,shiftAmt,0));
		}
	}

	/// <summary>
	/// Item i level j is unlocked when progression is at least its threshold; for example,
	/// threshold 12 with progression 15 gives true. progressionUnlocks needs at least totalItem
	/// rows and 5 columns.
	/// </summary>
	private void CheckItemLevelUnlocked(){
		itemLevelUnlocked = new bool[totalItem,5];
		for(int i=0;i<totalItem;i++){
			for(int j=0;j<5;j++){
				if (progression >= gameData.GetComponent<UnlockData>().progressionUnlocks[i, j]){
					itemLevelUnlocked[i, j] = true;
				}
			}
		}
	}

	/// <summary>
	/// New items get the gold frame and the shine, and the rest get the plain frame and no shine.
	/// newItems is indexed by list position.
	/// </summary>
	private void CheckNewItems(){
		for(int i=0;i<totalItem;i++){
			if(gameData.GetComponent<GameData>().newItems[i]){
				shopSelections[i].GetComponent<ShopSelectionButton>().spriteShopFrame.GetComponent<tk2dSprite>().spriteId = shopSelections[i].GetComponent<ShopSelectionButton>().spriteShopFrame.GetComponent<tk2dSprite>().GetSpriteIdByName("shop_frame_small_gold");
				shopSelections[i].GetComponent<ShopSelectionButton>().spriteShopShine.SetActive(true);;
			}
			else{
				shopSelections[i].GetComponent<ShopSelectionButton>().spriteShopFrame.GetComponent<tk2dSprite>().spriteId = shopSelections[i].GetComponent<ShopSelectionButton>().spriteShopFrame.GetComponent<tk2dSprite>().GetSpriteIdByName("shop_frame_small");
				shopSelections[i].GetComponent<ShopSelectionButton>().spriteShopShine.SetActive(false);;
			}
		}
	}

	/// <summary>
	/// Collapses the previous entry, then maps the item number to its place in the list because the
	/// list order differs. For example, item 12 sits at position 9 and item 9 at position 13;
	/// unlisted numbers map to themselves. Deselecting sets 0, so nothing is shifted up on the next
	/// toggle.
	/// </summary>
	private void OnToggleItem(int itemNum, bool selected){
		if(selectedItem>0){
			ShiftUp(selectedItem);
		}		
		Debug.Log (selected);
		Debug.Log (itemNum);
		if (selected){
			if (itemNum == 12){
				selectedItem = 9;
			}else if (itemNum == 13){
				selectedItem = 10;
			}else if (itemNum == 15){
				selectedItem = 11;
			}else if (itemNum == 16){
				selectedItem = 12;
			}else if (itemNum == 9){
				selectedItem = 13;
			}else if (itemNum == 10){
				selectedItem = 14;
			}else if (itemNum == 11){
				selectedItem = 15;
			}else if (itemNum == 14){
				selectedItem = 16;
			}else{
				selectedItem = itemNum;
			}
			ShiftDown(selectedItem);
		}else{
			selectedItem = 0;
		}

		// Uses the item number before remapping, so itemNum must be at least 1.
		if(gameData.GetComponent<GameData>().newItems[itemNum-1]){
			gameData.GetComponent<GameData>().newItems[itemNum-1] = false;
		}

		CheckNewItems();
	}

	private void OnOpenConfirmation(int num, int lvl, int type){
		// The list camera stays off while the dialog is open, and OnCloseConfirmation turns it
		// back on.
		scrollViewCamera.SetActive(false);
	}

	private void OnCloseConfirmation(){
		scrollViewCamera.SetActive(true);
	}

	private void OnOpenWarning(bool owned, int num, int lvl){
		Debug.Log ("OnOpenWarning");
		scrollViewCamera.SetActive(false);
	}

	private void OnCloseWarning(){
		scrollViewCamera.SetActive(true);
	}

	private void OnPurchaseItem(int num, int lvl, int type){
		Debug.Log("num = "+num+" lvl = "+lvl+" type = "+type);
		// These names only label analytics events. Weapons are looked up by num-1 and upgrades by
		// num-5.
		string[] weaponItems = new string[]{"USB 357","AKB 47","Shotgun","Gren Launcher"	};
		string[] upgradeItems = new string[]{"Normal Health","R-Sneakers","Single Slot","Knife","Speed Drink","Teddy","Bomb",null,null,"Burner"	};

		//type 0 - weapon, type 1 - upgrade, type 2 - shop materials(in Diamonds)

		if (type == 0){
			// Levels below 4 are paid in gold; level 4 is paid in cash and sets the level
			// directly.
			if (lvl < 4){
				AnalyticsManagerRedHead.Instance.AnalyticsShopWeapon(weaponItems[num-1], "Lv "+lvl.ToString(), weaponPrice[num-1, lvl].ToString()+" coins");
				gameData.GetComponent<GameData>().gold -= weaponPrice[num-1, lvl];
				UpdatePlayerGold();
				gameData.GetComponent<GameData>().weaponLevels[num-1]++;
				weaponLevels[num-1] = gameData.GetComponent<GameData>().weaponLevels[num-1];
				// Weapon id is (num-1)*4 plus the new level; for example, weapon 2 reaching level
				// 3 gives 7.
				gameData.GetComponent<GameData>().weapon = (num-1)*4 + weaponLevels[num-1];
			}else{
				AnalyticsManagerRedHead.Instance.AnalyticsShopWeapon(weaponItems[num-1], "Special ", weaponPremPrice[num-1, lvl].ToString()+" diamonds");
				gameData.GetComponent<GameData>().cash -= weaponPremPrice[num-1, lvl];
				UpdatePlayerGold();
				gameData.GetComponent<GameData>().weaponLevels[num-1] = 4;
				weaponLevels[num-1] = gameData.GetComponent<GameData>().weaponLevels[num-1];
				gameData.GetComponent<GameData>().weapon = (num-1)*4 + 4;			
			}
		}else if (type == 1){
			// Levels below 3 add one level for gold; otherwise cash is charged and the level is
			// set to 3.
			if (lvl < 3){
				// Items up to 8 are logged as perks and later ones as power-ups; only the
				// analytics call differs.
				if (num<=8){
					AnalyticsManagerRedHead.Instance.AnalyticsShopPerks(upgradeItems[num-5], "Lv "+lvl.ToString(), upgradePrice[num-(weaponAmt+1), lvl].ToString()+" coins");
				}else{
					AnalyticsManagerRedHead.Instance.AnalyticsShopPowerUp(upgradeItems[num-5], "Lv "+lvl.ToString(), upgradePrice[num-(weaponAmt+1), lvl].ToString()+" coins");
				}
				gameData.GetComponent<GameData>().gold -= upgradePrice[num-(weaponAmt+1), lvl];
				UpdatePlayerGold();
				// Adds one to the stored level rather than setting it to lvl.
				gameData.GetComponent<GameData>().upgradeLevels[num-(weaponAmt+1)] += 1;
				upgradeLevels[num-(weaponAmt+1)] = gameData.GetComponent<GameData>().upgradeLevels[num-(weaponAmt+1)];
			}else{
				AnalyticsManagerRedHead.Instance.AnalyticsShopPerks(upgradeItems[num-5] , "Special ", upgradePremPrice[num-(weaponAmt+1), lvl].ToString()+" diamonds");
				gameData.GetComponent<GameData>().cash -= upgradePremPrice[num-(weaponAmt+1), lvl];
				UpdatePlayerGold();
				gameData.GetComponent<GameData>().upgradeLevels[num-(weaponAmt+1)] = 3;
				upgradeLevels[num-(weaponAmt+1)] = gameData.GetComponent<GameData>().upgradeLevels[num-(weaponAmt+1)];
			}
		}else if (type == 3){
			// Type 3 is a gold purchase for levels up to 4 on the same upgrade rows; only items 17
			// and 18 send a named event. For example, item 17 at level 2 costs upgradePrice[12,2],
			// which is 100000.
			if (lvl <= 4){
				switch(num){
				case 17:
					AnalyticsManagerRedHead.Instance.AnalyticsShopCat("ABG", "Lv "+lvl.ToString(), upgradePrice[num-(weaponAmt+1), lvl].ToString()+" coins");
					break;

				case 18:
					AnalyticsManagerRedHead.Instance.AnalyticsShopCat("Medium", "Lv "+lvl.ToString(), upgradePrice[num-(weaponAmt+1), lvl].ToString()+" coins");
					break;

				default:
					break;
				}
				gameData.GetComponent<GameData>().gold -= upgradePrice[num-(weaponAmt+1), lvl];
				UpdatePlayerGold();
				gameData.GetComponent<GameData>().upgradeLevels[num-(weaponAmt+1)] += 1;
				upgradeLevels[num-(weaponAmt+1)] = gameData.GetComponent<GameData>().upgradeLevels[num-(weaponAmt+1)];
			}
		}else{
			// Type 2, and any type not handled above, charges cash and sets the level to 1. For
			// example, item 19 at level 1 costs upgradePremPrice[14,1], which is 50.
			gameData.GetComponent<GameData>().cash -= upgradePremPrice[num-(weaponAmt+1), lvl];
			UpdatePlayerGold();
			gameData.GetComponent<GameData>().upgradeLevels[num-(weaponAmt+1)] = 1;
			upgradeLevels[num-(weaponAmt+1)] = gameData.GetComponent<GameData>().upgradeLevels[num-(weaponAmt+1)];
			
			if (type == 2){
				switch(num){
				case 12:
					AnalyticsManagerRedHead.Instance.AnalyticsShopPerks("More Backpack", null, upgradePremPrice[num-(weaponAmt+1), lvl].ToString()+" diamonds");
					break;
					
				case 13:
					AnalyticsManagerRedHead.Instance.AnalyticsShopPerks("Piercing Bullets", null, upgradePremPrice[num-(weaponAmt+1), lvl].ToString()+" diamonds");
					break;
					
				case 15:
					AnalyticsManagerRedHead.Instance.AnalyticsShopPerks("Extended Mags", null, upgradePremPrice[num-(weaponAmt+1), lvl].ToString()+" diamonds");
					break;

				case 16:
					AnalyticsManagerRedHead.Instance.AnalyticsShopPerks("Rapid Trigger", null, upgradePremPrice[num-(weaponAmt+1), lvl].ToString()+" diamonds");
					break;

				case 19:
					AnalyticsManagerRedHead.Instance.AnalyticsShopCat("Multi Cat", null, upgradePremPrice[num-(weaponAmt+1), lvl].ToString()+" diamonds");
					break;

				default:
					break;
				}
			}

		}
		// Runs after every branch, including a type 3 call with lvl above 4 that changed nothing.
		Messenger.Broadcast("UpdateItemInfo");
		gameData.GetComponent<GameData>().SaveInventory();
		Messenger.Broadcast<int,int>("AnalyticsCheckItemPurchaseProgression", num, lvl);		
	}	

	/// <summary>
	/// Public because UnlockNowButton also calls it after spending cash. Commit applies the new
	/// text to the mesh, and the save here means a purchase saves twice.
	/// </summary>
	public void UpdatePlayerGold(){
		playerGold = gameData.GetComponent<GameData>().gold;
		playerCash = gameData.GetComponent<GameData>().cash;
		yourGold.GetComponent<tk2dTextMesh>().text = playerGold.ToString();
		yourGold.GetComponent<tk2dTextMesh>().Commit();
		yourCash.GetComponent<tk2dTextMesh>().text = playerCash.ToString();
		yourCash.GetComponent<tk2dTextMesh>().Commit();
		gameData.GetComponent<GameData>().SaveInventory();
	}

	/// <summary>
	/// Weapon row r at level L reads stats[r*4+L]; for example, row 1 at level 3 reads stats[7].
	/// Column 0, row 4 and the unused level columns stay 0.
	/// </summary>
	private void InitializeWeaponPrices(){
		weaponPrice = new int[5,5];
		weaponPremPrice = new int[5,5];
		weaponPrice[0, 1] = gameData.GetComponent<WeaponData>().stats[1].weaponPrice;
		weaponPrice[0, 2] = gameData.GetComponent<WeaponData>().stats[2].weaponPrice;
		weaponPrice[0, 3] = gameData.GetComponent<WeaponData>().stats[3].weaponPrice;
		weaponPremPrice[0, 4] = gameData.GetComponent<WeaponData>().stats[4].weaponPremPrice;
		weaponPrice[1, 1] = gameData.GetComponent<WeaponData>().stats[5].weaponPrice;
		weaponPrice[1, 2] = gameData.GetComponent<WeaponData>().stats[6].weaponPrice;
		weaponPrice[1, 3] = gameData.GetComponent<WeaponData>().stats[7].weaponPrice;
		weaponPremPrice[1, 4] = gameData.GetComponent<WeaponData>().stats[8].weaponPremPrice;
		weaponPrice[2, 1] = gameData.GetComponent<WeaponData>().stats[9].weaponPrice;
		weaponPrice[2, 2] = gameData.GetComponent<WeaponData>().stats[10].weaponPrice;
		weaponPrice[2, 3] = gameData.GetComponent<WeaponData>().stats[11].weaponPrice;
		weaponPremPrice[2, 4] = gameData.GetComponent<WeaponData>().stats[12].weaponPremPrice;
		weaponPrice[3, 1] = gameData.GetComponent<WeaponData>().stats[13].weaponPrice;
		weaponPrice[3, 2] = gameData.GetComponent<WeaponData>().stats[14].weaponPrice;
		weaponPrice[3, 3] = gameData.GetComponent<WeaponData>().stats[15].weaponPrice;
		weaponPremPrice[3, 4] = gameData.GetComponent<WeaponData>().stats[16].weaponPremPrice;
	}

	/// <summary>
	/// upgradePrice covers rows 0 to 13 with levels up to 4, and upgradePremPrice covers rows 0 to
	/// 14 with levels up to 3. Entries not set here stay 0, including every level-1 gold price that
	/// is written as 0.
	/// </summary>
	private void InitializeUpgradePrices(){
		upgradePrice = new int[14, 5];
		upgradePremPrice = new int[15, 4];
		// Normal Health
		upgradePrice[0, 1] = 0;
		upgradePrice[0, 2] = 20000;
		upgradePremPrice[0, 3] = 30;
		// R Sneakers
		upgradePrice[1, 1] = 0;
		upgradePrice[1, 2] = 20000;
		upgradePremPrice[1, 3] = 10;
		// SINGLE SLOT
		upgradePrice[2, 1] = 0;
		upgradePrice[2, 2] = 10000;
		upgradePremPrice[2, 3] = 10;
		// KNIFE
		upgradePrice[3, 1] = 0;
		upgradePrice[3, 2] = 50000;
		upgradePremPrice[3, 3] = 25;
		// SPEED DRINK
		upgradePrice[4, 1] = 0;
		upgradePrice[4, 2] = 20000;
		upgradePremPrice[4, 3] = 10;
		// TEDDY
		upgradePrice[5, 1] = 0;
		upgradePrice[5, 2] = 40000;
		upgradePremPrice[5, 3] = 20;
		// BOMB
		upgradePrice[6, 1] = 0;
		upgradePrice[6, 2] = 80000;
		upgradePremPrice[6, 3] = 20;
		// Fat Fly
		upgradePremPrice[7, 1] = 20;
		// GRENADE
		upgradePremPrice[8, 1] = 20;
		// BURNER
		upgradePrice[9, 1] = 0;
		upgradePrice[9, 2] = 150000;
		upgradePremPrice[9, 3] = 20;
		// Fire Fly
		upgradePremPrice[10, 1] = 10;
		// Flash Grn
		upgradePremPrice[11, 1] = 20;
		// BAG
		upgradePrice[12, 1] = 0;
		upgradePrice[12, 2] = 100000;
		upgradePrice[12, 3] = 150000;
		upgradePrice[12, 4] = 200000;
		// PIERCE
		upgradePrice[13, 1] = 0;
		upgradePrice[13, 2] = 100000;
		upgradePrice[13, 3] = 150000;
		upgradePrice[13, 4] = 200000;
		// FEVER
		upgradePremPrice[14, 1] = 50;
	}
}
