// Stand-in for Unibill, the in-app billing library: reads the inventory that ships under
// Resources/ and answers unpaid. Every purchase a player starts is cancelled on the next frame;
// nothing is charged or credited. Only a test's own call to CompletePurchase completes one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

public class PurchasableItem
{
	public string Id;
	public string name;
	public string localizedTitle;
	public string localizedPriceString;

	public override string ToString() { return Id; }
}

public class PurchaseEvent
{
	public PurchasableItem PurchasedItem { get; private set; }
	public string Receipt { get; private set; }

	public PurchaseEvent(PurchasableItem item, string receipt) { PurchasedItem = item; Receipt = receipt; }
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchasableItem> onPurchaseDeferred;
	public static event Action<PurchasableItem, int> onDownloadProgressedEvent;
	public static event Action<PurchasableItem, string> onDownloadFailedEvent;
	public static event Action<PurchasableItem, string> onDownloadCompletedEventString;

	static readonly Dictionary<string, int> purchaseCounts = new Dictionary<string, int>();
	static readonly List<PurchasableItem> pending = new List<PurchasableItem>();

	public static PurchasableItem[] AllPurchasableItems { get; private set; } = new PurchasableItem[0];

	/// <summary>Reads the inventory ({"purchasableItems": [{"id", "name", "price"}]}) and reports ready.</summary>
	public static void Initialise()
	{
		var inventory = (TextAsset)Resources.Load("unibillInventory.json");
		var items = new List<PurchasableItem>();
		foreach (JsonElement e in JsonDocument.Parse(inventory.text).RootElement.GetProperty("purchasableItems").EnumerateArray())
		{
			string title = e.GetProperty("name").GetString();
			items.Add(new PurchasableItem { Id = e.GetProperty("id").GetString(), name = title, localizedTitle = title, localizedPriceString = e.GetProperty("price").GetString() });
		}
		AllPurchasableItems = items.ToArray();
		if (UnityEngine.Object.FindObjectOfType<Store>() == null)
		{
			var go = new GameObject("Unibiller");
			UnityEngine.Object.DontDestroyOnLoad(go);
			go.AddComponent<Store>();
		}
		onBillerReady?.Invoke(UnibillState.SUCCESS);
	}

	public static void initiatePurchase(PurchasableItem item, string developerPayload)
	{
		Debug.Log("Billing: purchase of " + item.Id + " sent to the store");
		pending.Add(item);
	}

	public static int GetPurchaseCount(PurchasableItem item)
	{
		int count;
		return purchaseCounts.TryGetValue(item.Id, out count) ? count : 0;
	}

	/// <summary>Test hook: the store completes a purchase of this product. No player action reaches it.</summary>
	public static void CompletePurchase(string id)
	{
		PurchasableItem item = Array.Find(AllPurchasableItems, i => i.Id == id);
		purchaseCounts[id] = GetPurchaseCount(item) + 1;
		pending.Remove(item);
		onPurchaseCompleteEvent?.Invoke(new PurchaseEvent(item, "test-receipt-" + id));
	}

	// The unpaid answer to each purchase the store was sent: the player cancelled it.
	class Store : MonoBehaviour
	{
		void Update()
		{
			foreach (PurchasableItem item in pending.ToArray())
			{
				pending.Remove(item);
				Debug.Log("Billing: purchase of " + item.Id + " cancelled, nothing charged");
				onPurchaseCancelled?.Invoke(item);
			}
		}
	}
}

namespace Unibill.Impl
{
	public static class Util
	{
		public static string ReadAllText(string path) { return File.ReadAllText(path); }
	}
}
