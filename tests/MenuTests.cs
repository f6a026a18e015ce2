/*
 * Drives the menu level through Host presses and checks the screen, stored setting, billing
 * result, ad or level load that each button leads to. Each test starts from a fresh level 0 with
 * PlayerPrefs and owned products cleared, sometimes seeded by a setUp action before loading.
 * Results are read from visible objects, sprite names, PlayerPrefs and console output captured by
 * Host. Ads, billing and web views appear only as printed lines, so some tests call Host.Forget
 * before a step to see only that step's output.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayOpensTheModesAndBackReturnsWithTweenPopUpAndBanner ()
	{
		Host.Start(0);
		Host.Press("Play");
		Assert.NotNull(Host.Find("Mode"));
		Assert.Null(Host.Find("MainMenu"));
		// Opening the mode screen removes the banner.
		Assert.True(Host.Printed("admob: banner removed"));
		Host.Forget();
		Host.Press("Back");
		Assert.Null(Host.Find("Mode"));
		Transform menu = Host.Find("MainMenu").transform;
		// Back places the main menu far below the screen, and within a second a tween brings it to
		// 0.
		Assert.True(menu.localPosition.y < -500f);
		Engine.Run(1f);
		Assert.Equal(0f, menu.localPosition.y);
		// Coming back also shows an interstitial and restores the banner.
		Assert.True(Host.Printed("admob: interstitial shown"));
		Assert.True(Host.Printed("admob: banner YOUR_ADMOB_BANNER_UNIT_ID"));
	}

	[Fact]
	public void SettingsShowTheStoredStateAndOnOffStoreAndFlipIt ()
	{
		// A stored 1 means off, so music starts muted and the sprites show the off state.
		Host.Start(0, () => { PlayerPrefs.SetInt("music", 1); PlayerPrefs.SetInt("sound", 1); });
		AudioSource click = Host.Find("GUIBridge").GetComponent<AudioSource>();
		AudioSource bgm = Host.Find("bgm").GetComponent<AudioSource>();
		Assert.True(bgm.mute);
		Host.Press("Setting");
		Assert.Equal("on-button_off", Host.Sprite("On_Music"));
		Assert.Equal("off-button_on", Host.Sprite("Off_Sound"));
		// The click sound stays silent while sound is off.
		Assert.False(click.isPlaying);
		Host.Press("On_Music");
		Host.Press("On_Sound");
		// Pressing On stores 0, unmutes the music and lets the click play.
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(bgm.mute);
		Assert.Equal("on-button_on", Host.Sprite("On_Music"));
		Assert.Equal("off-button_off", Host.Sprite("Off_Sound"));
		Assert.True(click.isPlaying);
		Host.Press("Off_Music");
		Assert.True(bgm.mute);
		Assert.Equal("off-button_on", Host.Sprite("Off_Music"));
		// Off mutes the music again and stores 1.
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
	}

	[Fact]
	public void NormalOpensTheMapAndAPaidModeAsksBillingAndStaysLocked ()
	{
		Host.Start(0);
		Host.Press("Play");
		Host.Press("Fun");
		// With nothing owned, the purchase fails, so Fun stays locked and the map does not open.
		Assert.True(Host.Printed("billing: purchase funmode failed"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockFun"));
		Assert.Null(Host.Find("Map"));
		Host.Press("Normal");
		Assert.NotNull(Host.Find("Map"));
		// Normal needs no purchase.
		Assert.Equal(GamePlayManager.GameMode.Normal, GamePlayManager.mode);
	}

	[Fact]
	public void AnUnlockedModeOpensTheMapAndABoughtOneUnlocksFirst ()
	{
		Host.Start(0, () => PlayerPrefs.SetInt("UnlockKid", 1));
		Host.Press("Play");
		Host.Press("Kid");
		// Kid is already unlocked, so no purchase is attempted.
		Assert.False(Host.Printed("kidsmode"));
		Assert.Equal(GamePlayManager.GameMode.Kid, GamePlayManager.mode);
		Host.Press("BackToMode");
		// Owning the product lets the purchase succeed, so Baby is unlocked before the map opens.
		Unibiller.owned.Add(IDs.MODE_BABY);
		Host.Press("Baby");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockBaby"));
		Assert.Equal(GamePlayManager.GameMode.Baby, GamePlayManager.mode);
		Assert.NotNull(Host.Find("Map"));
	}

	[Fact]
	public void RemoveAdsAndRestoreGoThroughBilling ()
	{
		Host.Start(0);
		Host.Press("RemoveAds");
		Host.Press("Restore");
		// With nothing owned, the purchase fails and restore finds no products.
		Assert.True(Host.Printed("billing: purchase removeads failed"));
		Assert.True(Host.Printed("billing: restore found 0"));
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
		Unibiller.owned.Add(IDs.REMOVE_ADS);
		Unibiller.owned.Add(IDs.MODE_DELUXE);
		Host.Forget();
		Host.Press("Restore");
		// Restore applies each owned product, removing ads and unlocking Deluxe, and leaves the
		// main menu open.
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockDeluxe"));
		Assert.True(Host.Printed("admob: banner removed"));
		Assert.NotNull(Host.Find("MainMenu"));
	}

	[Fact]
	public void MarkersFollowMapStartAndPlayingOneShowsItsMaskAndLoadsTheGame ()
	{
		Host.Start(0, () => PlayerPrefs.SetInt("MapStart", 2));
		Host.Press("Play");
		Host.Press("Normal");
		Host.Press("BackToMode");
		Assert.Null(Host.Find("Map"));
		Host.Press("Normal");
		// With MapStart 2, markers below 2 read finished, marker 2 is current and those above it
		// are locked.
		Assert.Equal("marker-finished", Host.Sprite("Marker1"));
		Assert.Equal("marker-mission", Host.Sprite("Marker2"));
		Assert.Equal("marker-unfinished", Host.Sprite("Marker3"));
		// A locked marker refuses the touch.
		Assert.False(UICamera.Touch("Marker3", true, true));
		// Press and release are separate touches, so the mask can be checked while the marker is
		// still held.
		Assert.True(UICamera.Touch("Marker2", true, false));
		Assert.Equal("mask-2", Host.Find("Mask").GetComponent<UISprite>().spriteName);
		// Releasing picks map 2, shows the modal ad and the loading screen, and the game level
		// loads on the next frame.
		UICamera.Touch("Marker2", false, true);
		Assert.Equal(2, GamePlayManager.mapNumber);
		Assert.True(Host.Printed("vungle: modal ad"));
		Assert.NotNull(Host.Find("Loading"));
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void OnlySomeMapsShowTheModalAd ()
	{
		Host.Start(0, () => PlayerPrefs.SetInt("MapStart", 1));
		Host.Press("Play");
		Host.Press("Normal");
		Host.Press("Marker1");
		// For map 1 no modal ad is shown, and the game level is already loaded after the press's
		// frame.
		Assert.False(Host.Printed("vungle: modal ad"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FreeAndMoreGamesOpenTheWebView ()
	{
		Host.Start(0);
		Host.Press("FreeGame");
		Assert.True(Host.Printed("web view: http://games-portal.example/more-apps/index.php?id=android"));
		Host.Forget();
		Host.Press("MoreGame");
		Assert.True(Host.Printed("web view: http://games-portal.example/more-apps/index.php?id=android"));
	}

	[Fact]
	public void EscapeQuitsThroughTheExitInterstitial ()
	{
		Host.Start(0);
		Host.Forget();
		// Sets a key press that the next frame reads.
		Input.down = KeyCode.Escape;
		Engine.Frame();
		Assert.True(Engine.quit);
		string printed = Host.output.ToString();
		// The interstitial is printed before the quit.
		Assert.True(printed.IndexOf("admob: interstitial shown") >= 0 && printed.IndexOf("admob: interstitial shown") < printed.IndexOf("quit"));
	}

	[Fact]
	public void RemovedAdsShowNothingAndEscapeQuitsAtOnce ()
	{
		Host.Start(0, () => PlayerPrefs.SetInt("RemoveAds", 1));
		Host.Press("Play");
		Host.Press("Back");
		Host.Press("Play");
		Host.Press("Normal");
		Host.Press("Marker0");
		Assert.Equal(1, Application.loadedLevel);
		Input.down = KeyCode.Escape;
		Engine.Frame();
		Assert.True(Engine.quit);
		Assert.False(Host.Printed("admob: interstitial"));
		// With RemoveAds stored, no banner, interstitial or modal ad is printed, even on the paths
		// that show them otherwise.
		Assert.False(Host.Printed("admob: banner YOUR"));
		Assert.False(Host.Printed("vungle: modal ad"));
	}
}
