// Stand-in for the Amazon in-app purchasing listener: prints the purchase asked for and answers unpaid on the next frame.
using System;
using UnityEngine;

public class AmazonIAPEventListener : MonoBehaviour
{
	// Raised with the store's reason when a purchase is not paid.
	public static event Action<string> purchaseFailedEvent;

	public void PurchaseNow(string sku)
	{
		EngineHost.Print("Amazon purchase: " + sku);
		EngineHost.NextFrame(() => purchaseFailedEvent?.Invoke(sku + " not paid"));
	}
}
