// Stand-in for the analytics SDKs (Unity Analytics, GameAnalytics, DataEye): each event is printed
// on the console with what was sent. Nothing leaves the machine.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		/// <summary>
		/// The app id is ignored here, while Unity Analytics uses it to choose the project that
		/// receives the events.
		/// </summary>
		public static void StartSDK(string appId) { Debug.Log("Analytics: Unity Analytics started"); }

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Debug.Log("Analytics: Unity event " + customEventName + " {" + string.Join(", ", eventData.Select(p => p.Key + ": " + p.Value)) + "}");
		}

		/// <summary>
		/// Only the product, amount and currency are printed here, while Unity Analytics also sends
		/// the receipt and signature so that the purchase can be verified.
		/// </summary>
		public static void Transaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature)
		{
			Debug.Log("Analytics: Unity transaction " + productId + " " + amount + " " + currency);
		}
	}
}

public class GA
{
	public class Design
	{
		public void NewEvent(string eventName) { Debug.Log("Analytics: GA design " + eventName); }
		public void NewEvent(string eventName, float eventValue) { Debug.Log("Analytics: GA design " + eventName + " = " + eventValue); }
	}

	public class Business
	{
		public void NewEvent(string eventName, string currency, int amount) { Debug.Log("Analytics: GA business " + eventName + " " + amount + " " + currency); }
	}

	public class GA_API
	{
		public readonly Design Design = new Design();
		public readonly Business Business = new Business();
	}

	public static readonly GA_API API = new GA_API();
}

public enum DCReportMode { DC_DEFAULT, DC_AFTER_LOGIN }

public static class DCAgent
{
	public static void setReportMode(DCReportMode mode) { Debug.Log("Analytics: DataEye report mode " + mode); }
}
