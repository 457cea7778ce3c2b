// Stand-in for Prime31's Google Play billing plugin (GoogleIAB + GoogleIABManager): prints what is asked and answers
// through the manager's events on the next frame. Purchases are not paid and nothing is owned.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static void init(string publicKey) => EngineHost.Print("GoogleIAB.init: " + publicKey);

		public static void purchaseProduct(string sku)
		{
			EngineHost.Print("GoogleIAB.purchaseProduct: " + sku);
			EngineHost.NextFrame(() => GoogleIABManager.RaisePurchaseFailed(sku + " not paid"));
		}

		// Restore: answers that none of the asked skus are owned.
		public static void queryInventory(string[] skus)
		{
			EngineHost.Print("GoogleIAB.queryInventory: " + string.Join(", ", skus));
			EngineHost.NextFrame(() => GoogleIABManager.RaiseQueryInventorySucceeded(new List<string>()));
		}
	}

	public static class GoogleIABManager
	{
		public static event Action<string> purchaseFailedEvent;             // the store's reason
		public static event Action<List<string>> queryInventorySucceededEvent; // the owned skus

		internal static void RaisePurchaseFailed(string error) => purchaseFailedEvent?.Invoke(error);
		internal static void RaiseQueryInventorySucceeded(List<string> skus) => queryInventorySucceededEvent?.Invoke(skus);
	}
}
