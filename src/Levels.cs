/*
 * Builds the menu and game scenes in code. Each builder makes a GUIBridge with its audio, an
 * AdsManager, and the panels, buttons, templates and managers that scripts find by name.
 * Engine.Load calls the builder and only then wakes the active objects, so every field set here is
 * in place before any Awake runs. Small helpers share the repeated steps: New makes and parents an
 * object, Child puts a component on a new child, Panel fills an object with MyButton children,
 * Template makes an inactive prototype for cloning, and Message wires a button to the bridge.
 */
using UnityEngine;

/// <summary>
/// The start: builds the menu scene (level 0) and the game scene (level 1) in code, in place of the
/// scenes, with the objects, names and wiring that the scripts look up.
/// </summary>
public static class Levels
{
	public static void Menu ()
	{
		GUIBridge bridge = Bridge();
		New("AdsManager").AddComponent<AdsManager>();
		New("UnibillScript").AddComponent<UnibillScript>();

		// GUIBridge opens the main menu unless another menu is due.
		bridge.MainMenu = Panel("MainMenu", false, "Play", "Setting", "Restore", "RemoveAds", "FreeGame", "MoreGame");
		bridge.MainMenu.SetActive(false);
		// Only "from" is set, so "to" stays at zero; once the menu is active, the tween slides it
		// up over one second, and after 30 frames it sits at y -260.
		bridge.MainMenu.AddComponent<TweenPosition>().from = new Vector3(0f, -520f, 0f);
		bridge.Mode = Panel("Mode", false, "Deluxe", "Normal", "Fun", "Kid", "Baby", "Back");
		bridge.Setting = Panel("Setting", false, "On_Music", "Off_Music", "On_Sound", "Off_Sound", "Back");
		foreach (Transform button in bridge.Setting.transform)
		{
			// Back is the only setting button without a Background sprite child.
			if (button.gameObject.name != "Back") Child<UISprite>(button.gameObject, "Background");
		}
		bridge.GameOver = Panel("GameOver", false, "TryAgain", "Back");
		foreach (string label in new[] { "ScoreText", "WaveText", "EnemyKilledText", "AmmoShootText", "AccuracyText", "TimeText" })
		{
			Child<UILabel>(bridge.GameOver, label);
		}
		bridge.Loading = New("Loading");
		bridge.Loading.SetActive(false);

		bridge.Map = Panel("Map", false, "BackToMode");
		bridge.mapMask = Child<UISprite>(bridge.Map, "Mask");
		// The bound is inclusive, giving 11 markers, Marker0 to Marker10.
		for (int i = 0; i <= 10; i++)
		{
			GameObject marker = New("Marker" + i, bridge.Map);
			marker.AddComponent<UIButton>();
			marker.AddComponent<TweenAlpha>();
			// One marker carries two messages: PressMap goes out when the press goes down and
			// PlayMap on the click, and each passes the marker's object to the bridge.
			Message(marker, bridge, "PressMap", UIButtonMessage.Trigger.OnPress);
			Message(marker, bridge, "PlayMap", UIButtonMessage.Trigger.OnClick);
			Child<UISprite>(marker, "Background");
		}
	}

	public static void Game ()
	{
		// Camera.main takes the first camera in creation order, so this one is found.
		New("camera").AddComponent<Camera>();
		GUIBridge bridge = Bridge();
		New("AdsManager").AddComponent<AdsManager>();

		bridge.JoyStickPanel = New("JoyStickPanel");
		// A radius of 0 gives it no collider. Being inactive, its stick child is not found by
		// GetInstance until a copy is made or it is activated, so the host's stick command prints
		// no stick here.
		bridge.JoyStickObject = Template("JoyStickObject", 0, 0f);
		bridge.JoyStickObject.AddComponent<JoyStick>();
		Child<VCAnalogJoystickBase>(bridge.JoyStickObject, "stick");
		bridge.WaveNumber = New("WaveNumber");
		bridge.WaveNumber.AddComponent<UISprite>();
		bridge.WaveNumber.AddComponent<TweenAlpha>();
		bridge.WaveNumber.SetActive(false);
		bridge.PauseGroup = New("PauseGroup");
		bridge.PauseGroup.SetActive(false);
		foreach (string function in new[] { "Continue", "Restart", "Quit", "GetFreeGame" })
		{
			// Each pause button is named for the bridge method its click calls.
			Message(New(function, bridge.PauseGroup), bridge, function, UIButtonMessage.Trigger.OnClick);
		}

		GameObject hud = Panel("HUD", true, "FireButton", "MissileButton", "Pause");
		// Transform.Find searches direct children only.
		GameObject missileButton = hud.transform.Find("MissileButton").gameObject;
		Child<UISprite>(missileButton, "Background");
		UILabel armor = Child<UILabel>(hud, "Armor");
		UILabel score = Child<UILabel>(hud, "Score");
		UILabel wave = Child<UILabel>(hud, "Wave");

		// Player fire is layer 10, enemies 11 and enemy missiles 12.
		GameObject bullet = Template("bullet", 10, 1f);
		bullet.AddComponent<Bullet>().isMissile = false;
		// Triggers fire when the centres are closer than the sum of the radii, so a bullet (1)
		// meets an enemy (5) within 6 units.
		GameObject playerMissile = Template("playerMissile", 10, 1.5f);
		playerMissile.AddComponent<Bullet>();
		playerMissile.AddComponent<MissileControl>();
		GameObject enemyMissile = Template("enemyMissile", 12, 1.5f);
		enemyMissile.transform.rotation = Quaternion.LookRotation(new Vector3(0f, 0f, -1f));
		MissileControl control = enemyMissile.AddComponent<MissileControl>();
		control.targetTag = "Player";
		// Layer 10 lets player fire destroy this missile, and MissileControl scores a hit from
		// that layer.
		control.opposeBulletLayer = 10;
		GameObject explosion = Template("explosion", 0, 0f);
		GameObject enemy = Template("enemy", 11, 5f);
		enemy.tag = "Enemy";
		Enemy enemyScript = enemy.AddComponent<Enemy>();
		enemyScript.explosion = explosion;
		enemyScript.missile = new[] { enemyMissile };

		GameObject player = New("player");
		player.layer = 9;
		player.tag = "Player";
		// This replaces the default radius of 1.
		player.AddComponent<Collider>().radius = 2f;
		player.AddComponent<AirPlane>().armorText = armor;
		BulletManager weapons = player.AddComponent<BulletManager>();
		weapons.bullet = bullet;
		weapons.missile = new[] { playerMissile };
		weapons.missileButton = missileButton.GetComponent<UIButton>();
		// The stub adds only the parent's position, so both crosshairs stay at the player's
		// position plus 100 on z, whatever the player's rotation.
		New("crosshairstatic", player).transform.localPosition = new Vector3(0f, 0f, 100f);
		New("crosshair", player).transform.localPosition = new Vector3(0f, 0f, 100f);

		New("GamePlayManager").AddComponent<GamePlayManager>();
		New("WaveManager").AddComponent<WaveManager>().waveText = wave;
		EnemyManager enemies = New("EnemyManager").AddComponent<EnemyManager>();
		enemies.enemyList = new[] { enemy };
		// WaveManager and EnemyManager share one wave label.
		enemies.waveText = wave;
		// ScoreManager takes the label's object, not the label itself.
		New("ScoreManager").AddComponent<ScoreManager>().scoreText = score.gameObject;
		New("SoundManager").AddComponent<SoundManager>();
		New("water").AddComponent<WaterMove>();
	}

	static GameObject New (string name, GameObject parent = null)
	{
		// The GameObject constructor adds the object to Engine.objects, so everything made here
		// belongs to the level being loaded.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static T Child<T> (GameObject parent, string name) where T : Component
	{
		return New(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// An inactive object that the scripts clone, with a collider of that radius unless it is 0.
	/// </summary>
	static GameObject Template (string name, int layer, float radius)
	{
		GameObject go = New(name);
		// Being inactive keeps Load from waking its scripts; Engine.Clone activates each copy and
		// wakes it at once.
		go.SetActive(false);
		go.layer = layer;
		// Objects built with a radius of 0, such as explosion, have no collider, so they never
		// trigger.
		if (radius > 0f) go.AddComponent<Collider>().radius = radius;
		return go;
	}

	static GameObject Panel (string name, bool isHUD, params string[] buttons)
	{
		GameObject panel = New(name);
		foreach (string button in buttons)
		{
			Child<MyButton>(panel, button).isHUDButton = isHUD;
		}
		return panel;
	}

	/// <summary>
	/// The GUIBridge with its click sound, and the music on a child.
	/// </summary>
	static GUIBridge Bridge ()
	{
		GameObject go = New("GUIBridge");
		GUIBridge bridge = go.AddComponent<GUIBridge>();
		// The click sound sits on the bridge's own object, so GetComponent<AudioSource> there
		// returns it, while the music is on the bgm child.
		go.AddComponent<AudioSource>();
		bridge.bgm = Child<AudioSource>(go, "bgm");
		return bridge;
	}

	static void Message (GameObject button, Component target, string function, UIButtonMessage.Trigger trigger)
	{
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		// SendMessage reaches every component on the target object, so the GUIBridge method with
		// that name is called.
		message.target = target.gameObject;
		message.functionName = function;
		message.trigger = trigger;
	}
}
