// Stand-in for the AdMob plug-in: a requested interstitial is received at once, and one displayed is dismissed at once.
using System;

public static class AdMobAndroid
{
	static bool isReceived;

	public static void init (string appId)
	{
		Console.WriteLine("admob: init " + appId);
	}

	public static void createBanner (string unitId)
	{
		Console.WriteLine("admob: banner " + unitId);
	}

	public static void destroyBanner ()
	{
		Console.WriteLine("admob: banner removed");
	}

	public static void requestInterstitial (string unitId)
	{
		Console.WriteLine("admob: interstitial " + unitId);
		isReceived = true;
		AdMobAndroidManager.interstitialReceivedAdEvent?.Invoke();
	}

	/// <summary>
	/// Shows the interstitial received, if there is one.
	/// </summary>
	public static void displayInterstitial ()
	{
		if (!isReceived) return;
		isReceived = false;
		Console.WriteLine("admob: interstitial shown and dismissed");
		AdMobAndroidManager.interstitialDismissingScreenEvent?.Invoke();
	}
}

public static class AdMobAndroidManager
{
	public static Action<string> interstitialFailedToReceiveAdEvent;
	public static Action interstitialDismissingScreenEvent, leavingApplicationEvent, interstitialReceivedAdEvent;
}
