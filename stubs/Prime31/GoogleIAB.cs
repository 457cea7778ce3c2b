// Stand-in for Prime31's Google Play billing plugin (GoogleIAB + GoogleIABManager): prints what is asked and answers
// through the manager's events on the next frame. Purchases are not paid unless a test calls TestPurchaseSucceeds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		static readonly HashSet<string> payable = new HashSet<string>();
		static readonly HashSet<string> owned = new HashSet<string>();

		public static void init(string publicKey) => EngineHost.Print("GoogleIAB.init: " + publicKey);

		public static void purchaseProduct(string sku)
		{
			EngineHost.Print("GoogleIAB.purchaseProduct: " + sku);
			EngineHost.NextFrame(() =>
			{
				if (payable.Contains(sku))
				{
					owned.Add(sku);
					GoogleIABManager.RaisePurchaseSucceeded(sku);
				}
				else
					GoogleIABManager.RaisePurchaseFailed(sku + " not paid");
			});
		}

		// Restore: answers with the asked skus that were paid for.
		public static void queryInventory(string[] skus)
		{
			EngineHost.Print("GoogleIAB.queryInventory: " + string.Join(", ", skus));
			EngineHost.NextFrame(() => GoogleIABManager.RaiseQueryInventorySucceeded(skus.Where(owned.Contains).ToList()));
		}

		// Test side: from now on the store is paid for this sku.
		public static void TestPurchaseSucceeds(string sku) => payable.Add(sku);
	}

	public static class GoogleIABManager
	{
		public static event Action<string> purchaseSucceededEvent;          // the sku bought
		public static event Action<string> purchaseFailedEvent;             // the store's reason
		public static event Action<List<string>> queryInventorySucceededEvent; // the owned skus

		internal static void RaisePurchaseSucceeded(string sku) => purchaseSucceededEvent?.Invoke(sku);
		internal static void RaisePurchaseFailed(string error) => purchaseFailedEvent?.Invoke(error);
		internal static void RaiseQueryInventorySucceeded(List<string> skus) => queryInventorySucceededEvent?.Invoke(skus);
	}
}
