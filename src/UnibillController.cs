/*
 * Connects the Unibill purchasing library to the game: Start checks for the inventory resource,
 * subscribes to billing events, initialises Unibill and caches the item list. PurchaseItem starts
 * a purchase by a 1-based index into that list. A completed purchase outside the RBRScore scene
 * broadcasts a pack code for listeners and logs revenue; inside that scene only the starter pack
 * is credited, straight into GameData and saved. Cancel and failure broadcast a false
 * notification.
 */
using UnityEngine;

public class UnibillController : SingletonMonoBehaviour<UnibillController>
{
	PurchasableItem[] items;
	
	SecureString merchantId = (SecureString) "YOUR_MERCHANT_ID";
	string handfulDiamonds = "com.dorvilor.redheadredemption.handfuldiamonds2";
	string sackDiamonds = "com.dorvilor.redheadredemption.sackdiamonds";
	string chestDiamonds = "com.dorvilor.redheadredemption.chestdiamonds";
	string fistfulCoins = "com.dorvilor.redheadredemption.fistfulcoins";
	string bagfulCoins = "com.dorvilor.redheadredemption.bagfulcoins";
	string truckloadCoins = "com.dorvilor.redheadredemption.truckloadcoins";
	string starterPackAndroid = "com.dorvilor.redheadredemption.starterpack";
	string starterPackiOS = "com.dorvilor.redheadredemption.starterpack3";
	string bigChestDiamonds = "com.dorvilor.redheadredemption.bigchestdiamond";

	void Start ()
	{
		// Without the inventory resource the object disables itself, no handlers are subscribed
		// and items is never filled.
		if (Resources.Load("unibillInventory.json") == null)
		{
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			gameObject.SetActive(false);
		}
		else
		{
			Unibiller.onBillerReady += onBillerReady;
			Unibiller.onTransactionsRestored += onTransactionsRestored;
			Unibiller.onPurchaseCancelled += onCancelled;
			Unibiller.onPurchaseFailed += onFailed;
			Unibiller.onPurchaseCompleteEvent += onPurchased;
			Unibiller.onPurchaseDeferred += onDeferred;
			// These handlers are anonymous lambdas, so they cannot be unsubscribed by reference
			// later.
			Unibiller.onDownloadProgressedEvent += (PurchasableItem item, int progress) =>
			{
				Debug.Log(item.name + " " + progress);
			};
			Unibiller.onDownloadFailedEvent += (PurchasableItem item, string error) =>
			{
				Debug.LogError(error);
			};
			Unibiller.onDownloadCompletedEventString += (PurchasableItem item, string dir) =>
			{
				Debug.Log("Completed download: " + item.name);

				// Lists each file in the downloaded content directory and prints the text of txt
				// files under 10000 bytes.
				foreach (var f in new System.IO.DirectoryInfo(dir).GetFiles())
				{
					Debug.Log(f.Name);
					if (f.Name.EndsWith("txt") && f.Length < 10000L)
					{
						Debug.Log(Unibill.Impl.Util.ReadAllText(f.FullName));
					}
				}
			};
			Unibiller.Initialise();
			// Reads the item list right after Initialise, so items holds what Unibiller exposes at
			// that moment.
			initUnibill();
		}
	}

    private void onBillerReady(UnibillState state)
    {
        Debug.Log("onBillerReady:" + state);
    }

    private void onTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored.");
    }

    private void onPurchased(PurchaseEvent e)
    {
        Debug.Log("Purchase OK: " + e.PurchasedItem.Id);

        Debug.Log("Receipt: " + e.Receipt);
        Debug.Log(string.Format("{0} has now been purchased {1} times.", e.PurchasedItem.name, Unibiller.GetPurchaseCount(e.PurchasedItem)));

        // The scene name picks the grant path: elsewhere each product id maps to a BuyDiamond code
        // from 1 to 7 plus a fixed analytics price, e.g. sackDiamonds sends 2 and logs 3.99.
        if(Application.loadedLevelName != "RBRScore") {
            Messenger.Broadcast<bool>("ShowInAppNotification", true);
            if (e.PurchasedItem.Id == handfulDiamonds) {
                Messenger.Broadcast<int>("BuyDiamond", 1);
                AnalyticsManagerRedHead.Instance.AnalyticsIAPPurchase(e.PurchasedItem.Id, 1.99);
            } else if (e.PurchasedItem.Id == sackDiamonds) {
                Messenger.Broadcast<int>("BuyDiamond", 2);
                AnalyticsManagerRedHead.Instance.AnalyticsIAPPurchase(e.PurchasedItem.Id, 3.99);
            } else if (e.PurchasedItem.Id == chestDiamonds) {
                Messenger.Broadcast<int>("BuyDiamond", 3);
                AnalyticsManagerRedHead.Instance.AnalyticsIAPPurchase(e.PurchasedItem.Id, 5.99);
            } else if (e.PurchasedItem.Id == fistfulCoins) {
                Messenger.Broadcast<int>("BuyDiamond", 4);
                AnalyticsManagerRedHead.Instance.AnalyticsIAPPurchase(e.PurchasedItem.Id, 1.99);
            } else if (e.PurchasedItem.Id == bagfulCoins) {
                Messenger.Broadcast<int>("BuyDiamond", 5);
                AnalyticsManagerRedHead.Instance.AnalyticsIAPPurchase(e.PurchasedItem.Id, 2.99);
            } else if (e.PurchasedItem.Id == truckloadCoins) {
                Messenger.Broadcast<int>("BuyDiamond", 6);
                AnalyticsManagerRedHead.Instance.AnalyticsIAPPurchase(e.PurchasedItem.Id, 5.99);
            } else if (e.PurchasedItem.Id == bigChestDiamonds) {
                Messenger.Broadcast<int>("BuyDiamond", 7);
                AnalyticsManagerRedHead.Instance.AnalyticsIAPPurchase(e.PurchasedItem.Id, 7.99);
            }
        } else {
			// Either platform's starter pack id grants the same bundle: 150000 gold, 150 cash and
			// level 1 in upgrade slots 14 and 11, then both progress and inventory are saved.
			if (e.PurchasedItem.Id == starterPackAndroid || e.PurchasedItem.Id == starterPackiOS) {
					Debug.Log("starterPack purchased");
                    AnalyticsManagerRedHead.Instance.AnalyticsIAPPurchase(e.PurchasedItem.Id, 5.99);
					GameData.Instance.gold += 150000;
					GameData.Instance.cash += 150;
					GameData.Instance.upgradeLevels[14] = 1;
					GameData.Instance.upgradeLevels[11] = 1;
					GameData.Instance.isBoughStarterPack = true;
					GameData.Instance.SaveProgress ();
					GameData.Instance.SaveInventory ();
				}
        }
    }

    private void onCancelled(PurchasableItem item)
    {
        Debug.Log("Purchase cancelled: " + item.Id);
        // False here separates a cancel from the true sent when a purchase completes.
        Messenger.Broadcast<bool>("ShowInAppNotification", false);
    }

    private void onDeferred(PurchasableItem item)
    {
        // Only logs; no notification is broadcast while the purchase waits.
        Debug.Log("Purchase deferred blud: " + item.Id);
    }

    private void onFailed(PurchasableItem item)
    {
        Debug.Log("Purchase failed: " + item.Id);
        Messenger.Broadcast<bool>("ShowInAppNotification", false);
    }

    private void initUnibill()
    {
        items = Unibiller.AllPurchasableItems;
        for (int i = 0; i < items.Length; i++) {
            Debug.Log(items[i].localizedTitle + " " +items[i].localizedPriceString);
        }
    }
    
    /// <summary>
    /// transactionNum is 1-based: 1 picks items[0], while 0 or values above items.Length throw
    /// IndexOutOfRangeException; Start must have filled items first.
    /// </summary>
    public void PurchaseItem(int transactionNum) {
        Debug.Log("Purchase Item = " + items[transactionNum-1]);
        Unibiller.initiatePurchase(items[transactionNum - 1], string.Empty);
    }
}
