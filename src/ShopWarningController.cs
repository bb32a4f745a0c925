/*
 * Shows and hides the shop warning panel on the OpenWarning and CloseWarning events. An owned item
 * shows the already-owned text with the first photo. Otherwise the item's progression threshold is
 * turned into a chapter-level label with the second photo.
 */
using UnityEngine;

public class ShopWarningController : MonoBehaviour {
	public int chapterUnlocked, levelUnlocked;
	public GameObject gameData, warningLabel, warningPhoto1, warningPhoto2, ViewShopWarning;
	private ShopUnlockNowController UnlockNowController;

	void Awake () {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}

	// Use this for initialization
	void Start (){
		// The panel starts hidden; only OpenWarning shows it.
		ViewShopWarning.SetActive(false);
	}

	void OnEnable() {
		Messenger.AddListener<bool, int, int>("OpenWarning", OnOpenWarning);
		Messenger.AddListener("CloseWarning", OnCloseWarning);
	}
	
	void OnDisable() {
		Messenger.RemoveListener<bool, int, int>("OpenWarning", OnOpenWarning);
		Messenger.RemoveListener("CloseWarning", OnCloseWarning);
	}

	private void OnOpenWarning(bool owned, int num, int lvl){
		Debug.Log ("OnOpenWarning - ShopWarningController.cs");
		if (!owned){
			// Progression is counted in chapters of 15. Chapter is p/15+1 and level is p mod 15
			// plus 1; for example, 37 gives chapter 3, level 8. Thresholds of 60 or more match no
			// branch, so levelUnlocked keeps its previous value before the increment.
			chapterUnlocked = gameData.GetComponent<UnlockData>().progressionUnlocks[num-1, lvl]/15 + 1;
			if(gameData.GetComponent<UnlockData>().progressionUnlocks[num-1, lvl]<15){
				levelUnlocked = gameData.GetComponent<UnlockData>().progressionUnlocks[num-1, lvl];
			}
			else if(gameData.GetComponent<UnlockData>().progressionUnlocks[num-1, lvl]<30){
				levelUnlocked = gameData.GetComponent<UnlockData>().progressionUnlocks[num-1, lvl]-15;
			}
			else if(gameData.GetComponent<UnlockData>().progressionUnlocks[num-1, lvl]<45){
				levelUnlocked = gameData.GetComponent<UnlockData>().progressionUnlocks[num-1, lvl]-30;
			}
			else if(gameData.GetComponent<UnlockData>().progressionUnlocks[num-1, lvl]<60){
				levelUnlocked = gameData.GetComponent<UnlockData>().progressionUnlocks[num-1, lvl]-45;
			}
			levelUnlocked ++;
		}
		
		ViewShopWarning.SetActive(true);
		if (owned){
			// Localized strings hold a literal backslash-n, which Replace turns into a real line
			// break.
			warningLabel.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("shopWarningAlreadyOwned").Replace("\\n", "\n");
			warningLabel.GetComponent<tk2dTextMesh>().Commit();
			warningPhoto1.SetActive(true);
			warningPhoto2.SetActive(false);
		}else{
			warningLabel.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("shopWarningNotAvailable1").Replace("\\n", "\n")+" "+chapterUnlocked.ToString()+"-"+levelUnlocked.ToString()+"\n"+Localization.instance.Get("shopWarningNotAvailable2").Replace("\\n", "\n");
			warningLabel.GetComponent<tk2dTextMesh>().Commit();
			warningPhoto1.SetActive(false);
			warningPhoto2.SetActive(true);
		}
	}
	
	private void OnCloseWarning(){
		Debug.Log ("OnCloseWarning - ShopWarningController.cs");
		ViewShopWarning.SetActive(false);
	}
}
