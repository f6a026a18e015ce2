/*
 * Routes UI and input events between the menu scene (level 0) and the game scene (level 1). Awake
 * sets up whichever parts are assigned: the menu panels when MainMenu is set, a joystick when
 * JoyStickPanel is set. Static fields such as NEXT_MENU, the result texts and hasVungle survive
 * scene loads, so the game scene can choose which menu panel opens on return. Buttons arrive by
 * GameObject name, mode and map choices end by setting isGoingToPlay, and Update loads the game
 * scene once that flag is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIBridge : MonoBehaviour
{
	public static GUIBridge instance;
	public GameObject MainMenu;
	public GameObject Mode;
	public GameObject Setting;
	public GameObject GameOver;
	public GameObject JoyStickPanel;
	public GameObject JoyStickObject;
	public GameObject Loading;
	public GameObject WaveNumber;
	public GameObject PauseGroup;
	public AudioSource bgm;
	public UISprite mapMask;
	public GameObject Map;

	/// <summary>
	/// Static so they survive the scene load. Awake copies them into the GameOver panel labels when
	/// NEXT_MENU is "GameOver".
	/// </summary>
	public static string ScoreText, WaveText, EnemyKilledText, AmmoShootText, AccuracyText, TimeText;

	void Awake ()
	{
		instance = this;
		pressedButtonList = new List<string>();

		// Menu init
		if (MainMenu != null)
		{
			// The main menu opens only when no other panel was requested before the scene loaded.
			if (NEXT_MENU == string.Empty)
			{
				NGUITools.SetActive(MainMenu, true);
			}
			NGUITools.SetActive(Mode, false);

			bool isMusicOn = PlayerPrefs.GetInt("music") == 1;
			bool isSoundOn = PlayerPrefs.GetInt("sound") == 1;
			Setting.transform.Find("On_Music").Find("Background").GetComponent<UISprite>().spriteName = isMusicOn ? "on-button_on" : "on-button_off";
			Setting.transform.Find("Off_Music").Find("Background").GetComponent<UISprite>().spriteName = isMusicOn ? "off-button_off" : "off-button_on";
			Setting.transform.Find("On_Sound").Find("Background").GetComponent<UISprite>().spriteName = isSoundOn ? "on-button_on" : "on-button_off";
			Setting.transform.Find("Off_Sound").Find("Background").GetComponent<UISprite>().spriteName = isSoundOn ? "off-button_off" : "off-button_on";
			NGUITools.SetActive(Setting, false);

			if (NEXT_MENU == "GameOver")
			{
				NGUITools.SetActive(GameOver, true);
				GameOver.transform.Find("ScoreText").GetComponent<UILabel>().text = ScoreText;
				GameOver.transform.Find("WaveText").GetComponent<UILabel>().text = WaveText;
				GameOver.transform.Find("EnemyKilledText").GetComponent<UILabel>().text = EnemyKilledText;
				GameOver.transform.Find("AmmoShootText").GetComponent<UILabel>().text = AmmoShootText;
				GameOver.transform.Find("AccuracyText").GetComponent<UILabel>().text = AccuracyText;
				GameOver.transform.Find("TimeText").GetComponent<UILabel>().text = TimeText;
			}
			else
			{
				NGUITools.SetActive(GameOver, false);
			}
			
			if (NEXT_MENU == "Map")
			{
				InitMap();
			}
			else
			{
				NGUITools.SetActive(Map, false);
			}
		}

		// Joy stick init
		if (JoyStickPanel != null)
		{
			GameObject stick = Instantiate(JoyStickObject) as GameObject;
			stick.transform.parent = JoyStickPanel.transform;
			stick.transform.localScale = new Vector3 (1f, 1f, 1f);
			stick.transform.localPosition = new Vector3 (0f, 0f, 0f);
		}

		isGoingToPlay = false;
		showWaveNumberTimer = 0f;
		pressPlayButton = false;
	}

	void Start ()
	{
		// The pop-up is requested at start only in the menu scene.
		if (Application.loadedLevel == 0)
		{
			AdsManager.instance.ShowCBPopUp();
		}

		// A stored music value of 1 mutes the background music, the same value that Off_Music
		// writes.
		if (PlayerPrefs.GetInt("music") == 1)
		{
			bgm.mute = true;
		}

		AdsManager.instance.VungleStart();
	}

	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Hooks the ad events first, so dismissing or failing the interstitial quits the app,
			// and then shows the pop-up.
			listenAdForExit();
			AdsManager.instance.ShowCBPopUp();
		}

		if (isGoingToPlay)
		{
			// Polled every frame. The flag is set by SelectMap, VungleEnd and the second TryAgain
			// press, and loading is deferred to here.
			Application.LoadLevel(1);
		}

		// FireBullet is called once per frame for each held fire entry; any rate limit is not
		// applied here.
		for (int i = 0; i < pressedButtonList.Count; i++)
		{
			string buttonName = pressedButtonList[i];
			switch (buttonName)
			{
				case FIRE_BUTTON:
					if (BulletManager.instance != null)
					{
						BulletManager.instance.FireBullet();
					}
					break;
				default:
					break;
			}
		}

		if (WaveNumber != null && isShowingWaveNumber)
		{
			// The timer counts only scaled time, so it stops while the game is paused with
			// timeScale 0. Example: shown at t 0, hidden on the first frame at or after 3 s.
			if (showWaveNumberTimer >= 3f)
			{
				HideWaveNumber();
				showWaveNumberTimer = 0f;
			}
			else
			{
				showWaveNumberTimer += Time.deltaTime;
			}
		}
	}

	public void JoyStick (float x, float y)
	{
		AirPlane.instance.Control(x, y);
	}

	/// <summary>
	/// Fire is held: it is added here and removed on release. Missile fires once per press. Pause
	/// freezes scaled time until Continue, Restart, Quit or GoToMap resets timeScale.
	/// </summary>
	public void PressButton (string name)
	{
		switch (name)
		{
			case FIRE_BUTTON:
				// Two presses without a release store two entries, and each release removes only
				// one.
				pressedButtonList.Add(name);
				break;
			case MISSILE_BUTTON:
				if (BulletManager.instance != null)
				{
					BulletManager.instance.FireMissile();
				}
				break;
			case PAUSE:
				AdsManager.instance.ShowCBPopUp();
				NGUITools.SetActive(PauseGroup, true);
				Time.timeScale = 0f;
				break;
			default:
				break;
		}
	}

	public void ReleaseButton (string name)
	{
		pressedButtonList.Remove(name);
	}

	public void MainMenuButton (string name)
	{
		switch (name)
		{
			case "Play":
				NGUITools.SetActive(MainMenu, false);
				NGUITools.SetActive(Mode, true);
				AdsManager.instance.removeBanner();
				break;
			case "Setting":
				NGUITools.SetActive(MainMenu, false);
				NGUITools.SetActive(Setting, true);

				// Here a stored 0 counts as on, which matches On_Music and On_Sound writing 0.
				bool isMusicOn = PlayerPrefs.GetInt("music") == 0;
				Setting.transform.Find("On_Music").Find("Background").GetComponent<UISprite>().spriteName = "on-button_" + (isMusicOn ? "on" : "off");
				Setting.transform.Find("Off_Music").Find("Background").GetComponent<UISprite>().spriteName = "off-button_" + (isMusicOn ? "off" : "on");
				bool isSoundOn = PlayerPrefs.GetInt("sound") == 0;
				Setting.transform.Find("On_Sound").Find("Background").GetComponent<UISprite>().spriteName = "on-button_" + (isSoundOn ? "on" : "off");
				Setting.transform.Find("Off_Sound").Find("Background").GetComponent<UISprite>().spriteName = "off-button_" + (isSoundOn ? "off" : "on");

				break;
			case "Restore":
				Unibiller.restoreTransactions();
				break;
			case "RemoveAds":
				UnibillScript.Buy(IDs.REMOVE_ADS);
				break;

			// Each mode button sets pressPlayButton so SelectMode will proceed, and clears
			// hasVungle so the next TryAgain shows an ad before replaying. A locked mode starts a
			// purchase instead of opening the map.
			case "Deluxe":
				pressPlayButton = true;
				if (PlayerPrefs.GetInt("UnlockDeluxe") == 1)
				{
					SelectMode(name);
				}
				else
				{
					UnibillScript.Buy(IDs.MODE_DELUXE);
				}
				hasVungle = false;
				break;
			case "Normal":
				// Normal needs no unlock and always goes to the map.
				pressPlayButton = true;
				hasVungle = false;
				SelectMode(name);
				break;
			case "Fun":
				hasVungle = false;
				pressPlayButton = true;
				if (PlayerPrefs.GetInt("UnlockFun") == 1)
				{
					SelectMode(name);
				}
				else
				{
					UnibillScript.Buy(IDs.MODE_FUN);
				}
				break;
			case "Kid":
				hasVungle = false;
				pressPlayButton = true;
				if (PlayerPrefs.GetInt("UnlockKid") == 1)
				{
					SelectMode(name);
				}
				else
				{
					UnibillScript.Buy(IDs.MODE_KID);
				}
				break;
			case "Baby":
				hasVungle = false;
				pressPlayButton = true;
				if (PlayerPrefs.GetInt("UnlockBaby") == 1)
				{
					SelectMode(name);
				}
				else
				{
					UnibillScript.Buy(IDs.MODE_BABY);
				}
				break;

			// The first press shows a modal ad and sets the static hasVungle. The next press shows
			// Loading and starts the load, until a mode button clears the flag again.
			case "TryAgain":
				if (!hasVungle)
				{
					AdsManager.instance.ShowModalAds();
					hasVungle = true;
				}
				else
				{
					isGoingToPlay = true;
					NGUITools.SetActive(Loading, true);
				}
				break;
			case "FreeGame":
				EtceteraAndroid.showWebView("http://games-portal.example/more-apps/index.php?id=android");
				break;
			case "MoreGame":
				EtceteraAndroid.showWebView("http://games-portal.example/more-apps/index.php?id=android");
				break;
			case "On_Music":
				PlayerPrefs.SetInt("music", 0);
				Setting.transform.Find("On_Music").Find("Background").GetComponent<UISprite>().spriteName = "on-button_on";
				Setting.transform.Find("Off_Music").Find("Background").GetComponent<UISprite>().spriteName = "off-button_off";
				bgm.mute = false;
				break;
			case "Off_Music":
				PlayerPrefs.SetInt("music", 1);
				Setting.transform.Find("On_Music").Find("Background").GetComponent<UISprite>().spriteName = "on-button_off";
				Setting.transform.Find("Off_Music").Find("Background").GetComponent<UISprite>().spriteName = "off-button_on";
				bgm.mute = true;
				break;
			case "On_Sound":
				PlayerPrefs.SetInt("sound", 0);
				Setting.transform.Find("On_Sound").Find("Background").GetComponent<UISprite>().spriteName = "on-button_on";
				Setting.transform.Find("Off_Sound").Find("Background").GetComponent<UISprite>().spriteName = "off-button_off";
				break;
			case "Off_Sound":
				PlayerPrefs.SetInt("sound", 1);
				Setting.transform.Find("On_Sound").Find("Background").GetComponent<UISprite>().spriteName = "on-button_off";
				Setting.transform.Find("Off_Sound").Find("Background").GetComponent<UISprite>().spriteName = "off-button_on";
				break;
			case "Back":
				NGUITools.SetActive(MainMenu, true);
				// The panel restarts from y -520 and its position tween is reset and played
				// forward, so it slides back in.
				MainMenu.transform.localPosition = new Vector3(0f, -520f, 0f);
				MainMenu.GetComponent<TweenPosition>().Reset();
				MainMenu.GetComponent<TweenPosition>().Play(true);
				NGUITools.SetActive(Mode, false);
				NGUITools.SetActive(Setting, false);
				NGUITools.SetActive(GameOver, false);
				AdsManager.instance.ShowCBPopUp();
				AdsManager.instance.showBanner();
				break;
			case "BackToMode":
				NGUITools.SetActive(Mode, true);
				NGUITools.SetActive(Map, false);
				break;
			default:
				break;
		}

		// The click sound plays after every call when sound is stored as 0, even for unrecognized
		// names.
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			audio.Play();
		}
	}

	public void listenAdForExit()
	{
		// With ads removed the app quits at once.
		if (PlayerPrefs.GetInt("RemoveAds") == 1)
		{
			NoAdSoExitApp();
		}

		// Removing each handler before adding it keeps repeated Escape presses from subscribing
		// the same handler more than once.
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= NoAdSoExitApp;
		AdMobAndroidManager.interstitialDismissingScreenEvent -= Application.Quit;
		AdMobAndroidManager.leavingApplicationEvent -= Application.Quit;
		AdMobAndroidManager.interstitialReceivedAdEvent -= AdsManager.instance.adMobInterstitialReceivedAdEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += NoAdSoExitApp;
		AdMobAndroidManager.interstitialDismissingScreenEvent += Application.Quit;
		AdMobAndroidManager.leavingApplicationEvent += Application.Quit;
		AdMobAndroidManager.interstitialReceivedAdEvent += AdsManager.instance.adMobInterstitialReceivedAdEvent;
	}

	void OnDestroy()
	{
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= NoAdSoExitApp;
	}

	/// <summary>
	/// The string parameter lets this subscribe to interstitialFailedToReceiveAdEvent; its value is
	/// ignored.
	/// </summary>
	public void NoAdSoExitApp(string s = "")
	{
		Application.Quit();
	}

	public void ShowWaveNumber ()
	{
		// Setting the flag makes Update hide the banner after 3 seconds.
		isShowingWaveNumber = true;
		NGUITools.SetActive(WaveNumber, true);
		WaveNumber.GetComponent<UITweener>().Play(true);
		// The sprite name is "wave" followed by the current wave, for example "wave3".
		WaveNumber.GetComponent<UISprite>().spriteName = "wave" + WaveManager.instance.currentWave;
	}

	public void ShowEndGame ()
	{
		isShowingWaveNumber = true;
		NGUITools.SetActive(WaveNumber, true);
		WaveNumber.GetComponent<UITweener>().Play(true);
		WaveNumber.GetComponent<UISprite>().spriteName = "missioncomplete";
		WaveNumber.GetComponent<UISprite>().height = 58;
	}

	public void HideWaveNumber ()
	{
		isShowingWaveNumber = false;
		// Playing the tween in reverse hides the banner.
		WaveNumber.GetComponent<UITweener>().Play(false);
	}

	public void Continue ()
	{
		NGUITools.SetActive(PauseGroup, false);
		Time.timeScale = 1f;
	}

	public void Restart ()
	{
		// timeScale is global and outlives a scene load, so it is restored before leaving a paused
		// game.
		Time.timeScale = 1f;
		Application.LoadLevel(1);
	}

	public void Quit ()
	{
		Time.timeScale = 1f;
		// Clearing NEXT_MENU makes the menu scene open on the main menu.
		NEXT_MENU = string.Empty;
		AdsManager.instance.showBanner();
		Application.LoadLevel(0);
	}

	public void GetFreeGame ()
	{
		EtceteraAndroid.showWebView("http://games-portal.example/more-apps/index.php?id=android");
	}

	public void GoToMap ()
	{
		Time.timeScale = 1f;
		// Makes the menu scene's Awake open the map through InitMap.
		NEXT_MENU = "Map";
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Does nothing until a mode button has set pressPlayButton in this scene, since Awake clears
	/// it. An unrecognized mode leaves GamePlayManager.mode unchanged but still opens the map.
	/// </summary>
	public void SelectMode (string mode)
	{
		if (!pressPlayButton)
		{
			return;
		}

		switch (mode)
		{
			case "Deluxe":
				GamePlayManager.mode = GamePlayManager.GameMode.Deluxe;
				break;
			case "Normal":
				GamePlayManager.mode = GamePlayManager.GameMode.Normal;
				break;
			case "Fun":
				GamePlayManager.mode = GamePlayManager.GameMode.Fun;
				break;
			case "Kid":
				GamePlayManager.mode = GamePlayManager.GameMode.Kid;
				break;
			case "Baby":
				GamePlayManager.mode = GamePlayManager.GameMode.Baby;
				break;
		}

		InitMap();
	}

	/// <summary>
	/// Markers are named Marker0 to Marker10, and MapStart counts the finished ones. Example: with
	/// MapStart 3, markers 0 to 2 show finished, Marker3 is the enlarged, pulsing current mission,
	/// and 4 to 10 are greyed out with their buttons disabled. With MapStart 11, markers 0 to 10
	/// are all finished and none is current.
	/// </summary>
	private void InitMap()
	{
		NGUITools.SetActive(Mode, false);
		NGUITools.SetActive(Map, true);

		int unlockedMap = PlayerPrefs.GetInt("MapStart");

		for (int i = 0; i < unlockedMap; i++)
		{
			Map.transform.Find("Marker" + i).Find("Background").GetComponent<UISprite>().spriteName = "marker-finished";
			Map.transform.Find("Marker" + i).GetComponent<TweenAlpha>().enabled = false;
		}

		if (unlockedMap <= 10)
		{
			Map.transform.Find("Marker" + unlockedMap).Find("Background").GetComponent<UISprite>().spriteName = "marker-mission";
			Map.transform.Find("Marker" + unlockedMap).Find("Background").GetComponent<UISprite>().width = 77;
			Map.transform.Find("Marker" + unlockedMap).Find("Background").GetComponent<UISprite>().height = 85;
			Map.transform.Find("Marker" + unlockedMap).GetComponent<TweenAlpha>().enabled = true;

			for (int n = unlockedMap + 1; n <= 10; n++)
			{
				Map.transform.Find("Marker" + n).Find("Background").GetComponent<UISprite>().spriteName = "marker-unfinished";
				Map.transform.Find("Marker" + n).GetComponent<UIButton>().enabled = false;
				// Each locked marker must carry at least two UIButtonMessage components.
				Map.transform.Find("Marker" + n).GetComponents<UIButtonMessage>()[0].enabled = false;
				Map.transform.Find("Marker" + n).GetComponents<UIButtonMessage>()[1].enabled = false;
				Map.transform.Find("Marker" + n).GetComponent<TweenAlpha>().enabled = false;

			}
		}
	}

	public void PressMap (GameObject map)
	{
		// Drops the first six characters, the length of "Marker", so "Marker4" becomes "4" and
		// selects mask sprite "mask-4".
		string mapName = map.name.Substring(6);
		mapMask.spriteName = "mask-" + mapName;
	}

	public void PlayMap (GameObject map)
	{
		string mapName = map.name.Substring(6);
		// The part after those six characters must be a whole number, or int.Parse throws.
		SelectMap(int.Parse(mapName));
	}

	/// <summary>
	/// Stores the zero-based map number, then checks its one-based form. Example: Marker2 stores 2,
	/// checks 3, and shows a modal ad instead of loading unless ads were removed. One-based maps 1,
	/// 3, 6, 9, 11 and 14 get the ad.
	/// </summary>
	public void SelectMap (int mapNum)
	{
		GamePlayManager.mapNumber = mapNum;

		mapNum++;
		if (PlayerPrefs.GetInt("RemoveAds") != 1 && (mapNum == 1 || mapNum == 3 || mapNum == 6 || mapNum == 9 || mapNum == 11 || mapNum == 14))
		{
			AdsManager.instance.ShowModalAds();
			return;
		}

		NGUITools.SetActive(Loading, true);
		isGoingToPlay = true;
	}

	public void VungleEnd()
	{
		NGUITools.SetActive(Loading, true);
		isGoingToPlay = true;
	}

	private List<string> pressedButtonList;
	private float showWaveNumberTimer;
	private bool isShowingWaveNumber;
	private bool isGoingToPlay, pressPlayButton;
	/// <summary>
	/// Static, so it survives the reload between TryAgain presses.
	/// </summary>
	private static bool hasVungle;
	/// <summary>
	/// Read by the menu scene's Awake. The values used here are empty, "GameOver" and "Map".
	/// </summary>
	public static string NEXT_MENU = string.Empty;

	/// <summary>
	/// These must match the button GameObject names, because MyButton passes gameObject.name.
	/// </summary>
	private const string FIRE_BUTTON = "FireButton";
	private const string MISSILE_BUTTON = "MissileButton";
	private const string PAUSE = "Pause";
}
