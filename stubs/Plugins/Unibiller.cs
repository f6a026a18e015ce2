// Stand-in for the Unibill billing plug-in: it answers unpaid, so a purchase fails and a restore finds nothing.
using System;
using System.Collections.Generic;

public static class Unibiller
{
	/// <summary>
	/// Products the store holds as bought; only a test may add one.
	/// </summary>
	internal static readonly HashSet<string> owned = new HashSet<string>();

	public static event Action<string> onPurchaseComplete;

	public static void initiatePurchase (string productId)
	{
		bool paid = owned.Contains(productId);
		Console.WriteLine("billing: purchase " + productId + (paid ? " completed" : " failed"));
		if (paid) onPurchaseComplete?.Invoke(productId);
	}

	public static void restoreTransactions ()
	{
		Console.WriteLine("billing: restore found " + owned.Count);
		foreach (string productId in owned) onPurchaseComplete?.Invoke(productId);
	}
}
