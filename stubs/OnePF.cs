// Stand-in for the OpenIAB billing plug-in (OnePF). Every purchase answers unpaid: no success
// event is raised by the stand-in. Only a caller of OpenIABEventManager.ReportPurchaseSucceeded,
// which the store would be, reports a paid purchase; nothing in the game or the host calls it.
using System;
using System.Collections.Generic;

namespace OnePF
{
	public class Options
	{
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public string Sku { get; set; }
	}

	public static class OpenIABEventManager
	{
		public static event Action<Purchase> purchaseSucceededEvent;

		public static void ReportPurchaseSucceeded(Purchase purchase)
		{
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
		}
	}

	public static class OpenIAB
	{
		static readonly Dictionary<string, string> skus = new Dictionary<string, string>();
		static Options options;

		public static void mapSku(string sku, string storeName, string storeSku) { skus[sku] = storeName + ":" + storeSku; }

		public static void init(Options options)
		{
			OpenIAB.options = options;
			UnityEngine.Debug.Log("OpenIAB: billing started for " + string.Join(", ", options.storeKeys.Keys));
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			string mapped;
			if (options == null || !skus.TryGetValue(sku, out mapped)) UnityEngine.Debug.Log("OpenIAB: " + sku + " is not on sale");
			else UnityEngine.Debug.Log("OpenIAB: purchase of " + mapped + " not paid");
		}

		public static void consumeProduct(Purchase purchase) { UnityEngine.Debug.Log("OpenIAB: consumed " + purchase.Sku); }
	}
}
