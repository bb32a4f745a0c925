using UnityEngine;

/// <summary>
/// The premium shop's root: credits a completed pack, converts diamonds to coins and shows the
/// purchase notices. Packs 1 to 7 are indexed by their number (slot 0 unused); 1 to 3 and 7 give
/// diamonds, 4 to 6 coins.
/// </summary>
public class PremiumShopController : MonoBehaviour {
	public GameObject gameData;
	public GameObject notifWaiting;
	public GameObject notifSuccess;
	public GameObject notifFailed;
	public GameObject notifNotEnoughDiamonds;
	
	public int[] packDiamonds = {0, 50, 110, 180, 0, 0, 0, 250};
	public int[] packCoins = {0, 0, 0, 0, 50000, 80000, 180000, 0};
	public int coinsPerDiamond = 1000;
	
	void Start () {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		OnHideInAppNotification();
		Messenger.Broadcast("UpdatePremiumInfo");
	}
	
	void OnEnable()
	{
		Messenger.AddListener<int>("BuyDiamond", OnBuyDiamond);
		Messenger.AddListener("ConvertDiamond", OnConvertDiamond);
		Messenger.AddListener("ShowWaitingForTransaction", OnShowWaitingForTransaction);
		Messenger.AddListener<bool>("ShowInAppNotification", OnShowInAppNotification);
		Messenger.AddListener("HideInAppNotification", OnHideInAppNotification);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener<int>("BuyDiamond", OnBuyDiamond);
		Messenger.RemoveListener("ConvertDiamond", OnConvertDiamond);
		Messenger.RemoveListener("ShowWaitingForTransaction", OnShowWaitingForTransaction);
		Messenger.RemoveListener<bool>("ShowInAppNotification", OnShowInAppNotification);
		Messenger.RemoveListener("HideInAppNotification", OnHideInAppNotification);
	}
	
	void OnBuyDiamond(int num)
	{
		GameData data = gameData.GetComponent<GameData>();
		data.cash += packDiamonds[num];
		data.gold += packCoins[num];
		data.SaveInventory();
	}
	
	/// <summary>
	/// One diamond for coinsPerDiamond coins; the Yes button only sends this when cash is not 0.
	/// </summary>
	void OnConvertDiamond()
	{
		GameData data = gameData.GetComponent<GameData>();
		data.cash -= 1;
		data.gold += coinsPerDiamond;
		data.SaveInventory();
	}
	
	void OnShowWaitingForTransaction()
	{
		notifWaiting.SetActive(true);
	}
	
	void OnShowInAppNotification(bool isSuccess)
	{
		notifWaiting.SetActive(false);
		notifSuccess.SetActive(isSuccess);
		notifFailed.SetActive(!isSuccess);
	}
	
	void OnHideInAppNotification()
	{
		notifWaiting.SetActive(false);
		notifSuccess.SetActive(false);
		notifFailed.SetActive(false);
		notifNotEnoughDiamonds.SetActive(false);
	}
}
