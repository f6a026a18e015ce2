using UnityEngine;

/// <summary>
/// Ads of one scene: the AdMob banner and interstitial pop-up, and the Vungle modal ad, whose end
/// hands back to GUIBridge. Nothing is shown once ads are removed.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public static AdsManager instance;

	static AdsManager ()
	{
		// Plug-in events are static, so they are joined once and reach the current instance.
		AdMobAndroidManager.interstitialReceivedAdEvent += () => instance.adMobInterstitialReceivedAdEvent();
		Vungle.onAdEndedEvent += () => GUIBridge.instance.VungleEnd();
	}

	void Awake ()
	{
		instance = this;
		AdMobAndroid.init(IDs.ADMOB);
	}

	public void VungleStart ()
	{
		Vungle.init(IDs.VUNGLE);
	}

	public void ShowCBPopUp ()
	{
		if (IsAdsRemoved()) return;
		AdMobAndroid.requestInterstitial(IDs.ADMOB_POPUP);
	}

	public void adMobInterstitialReceivedAdEvent ()
	{
		AdMobAndroid.displayInterstitial();
	}

	public void showBanner ()
	{
		if (IsAdsRemoved()) return;
		AdMobAndroid.createBanner(IDs.ADMOB_BANNER);
	}

	public void removeBanner ()
	{
		AdMobAndroid.destroyBanner();
	}

	public void ShowModalAds ()
	{
		if (IsAdsRemoved()) return;
		Vungle.playModalAd();
	}

	static bool IsAdsRemoved ()
	{
		return PlayerPrefs.GetInt("RemoveAds") == 1;
	}
}
