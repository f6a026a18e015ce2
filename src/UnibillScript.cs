using UnityEngine;

/// <summary>
/// Billing: buys the products named in IDs and, when a purchase or restore completes, unlocks what
/// the product sells. A mode bought goes on to the map.
/// </summary>
public class UnibillScript : MonoBehaviour
{
	static UnibillScript ()
	{
		// Joined once, when the menu scene first builds this script.
		Unibiller.onPurchaseComplete += OnPurchaseComplete;
	}

	public static void Buy (string productId)
	{
		Unibiller.initiatePurchase(productId);
	}

	static void OnPurchaseComplete (string productId)
	{
		switch (productId)
		{
			case IDs.MODE_DELUXE:
				Unlock("UnlockDeluxe", "Deluxe");
				break;
			case IDs.MODE_FUN:
				Unlock("UnlockFun", "Fun");
				break;
			case IDs.MODE_KID:
				Unlock("UnlockKid", "Kid");
				break;
			case IDs.MODE_BABY:
				Unlock("UnlockBaby", "Baby");
				break;
			case IDs.REMOVE_ADS:
				PlayerPrefs.SetInt("RemoveAds", 1);
				AdsManager.instance.removeBanner();
				break;
		}
	}

	static void Unlock (string key, string mode)
	{
		PlayerPrefs.SetInt(key, 1);
		GUIBridge.instance.SelectMode(mode);
	}
}
