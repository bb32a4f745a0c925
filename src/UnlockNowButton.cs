/*
 * Lets the player spend cash to unlock a weapon level early. OnOpenUnlock stores the item, and
 * OnEnable uses it to show the button only for weapons above level 1 and to display the price.
 * Fields set after the object is enabled take effect at the next enable. A click opens PromptShop
 * when cash is short; otherwise it deducts the price, sets weaponUnlock, refreshes, saves and
 * closes the warning.
 */
using UnityEngine;

public class UnlockNowButton : MonoBehaviour {

	public int itemNum;
	public int itemLevel;
	public int itemType;
	public GameData gameData;
	public ShopUnlockNowController _unlockController;
	public ShopSelectionController _shopSelectionController;
	public tk2dTextMesh amount;
	public GameObject PromptShop;

	void Awake () {
		gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();	
		_unlockController = GameObject.FindGameObjectWithTag("Game Data").GetComponent<ShopUnlockNowController>();
		// Finds the shop controller by the tag "listSelection" so its balance labels can be
		// refreshed after a purchase.
		_shopSelectionController = GameObject.FindGameObjectWithTag("listSelection").GetComponent<ShopSelectionController>();
	}

	void OnEnable() {
		if (itemType == 0 && itemLevel != 1){
			// GetComponentInChildren returns this object's own Transform, and iterating it visits
			// its direct children, so those children's renderers are toggled.
			foreach (Transform t in GetComponentInChildren<Transform>()){
				if (t != null){
					t.renderer.enabled = true;
				}
			}
			GetComponent<Collider>().enabled = true;
		}
		else{
			foreach (Transform t in GetComponentInChildren<Transform>()){
				if (t != null){
					t.renderer.enabled = false;
				}
			}
			GetComponent<Collider>().enabled = false;
		}
		if (itemType == 0){
			amount.text = _unlockController.UnlockNowPrice[itemNum, itemLevel].ToString();
		}
	}

	public void OnOpenUnlock(int num, int lvl, int type){
		itemNum = num;
		itemLevel = lvl;
		itemType = type;
	}
	
	void OnClick(){
		// Equal cash is enough; the prompt opens only when cash is below the price.
		if ((int)gameData.GetComponent<GameData>().cash < _unlockController.UnlockNowPrice[itemNum, itemLevel]){
			PromptShop.SetActive(true);
			return;
		}
		OnPurchaseUnlockItem(itemNum, itemLevel, itemType);
		Messenger.Broadcast("CloseWarning");
	}

	private void OnPurchaseUnlockItem(int num, int lvl, int type){
		gameData.GetComponent<GameData>().cash -= _unlockController.UnlockNowPrice[num, lvl];
		_shopSelectionController.UpdatePlayerGold();
		// The price uses num and lvl as they are, but weaponUnlock is 0-based. For example, num 2
		// at level 3 costs UnlockNowPrice[2,3], which is 10, and sets weaponUnlock[1,2].
		gameData.GetComponent<GameData>().weaponUnlock [num-1, lvl-1] = true;
		Messenger.Broadcast("UpdateItemInfo");
		gameData.GetComponent<GameData>().SaveInventory();
	}
}
