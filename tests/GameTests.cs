/*
 * Drives the game level frame by frame through Host and Engine and checks what a player would see:
 * steering and its bounds, firing and hits, the homing missile, waves, armour, game over, pause
 * and map progress. Each test begins with Host.Start, which resets the shared static state and
 * loads a level, then moves time on with Engine.Run or Engine.Frame. It then reads positions,
 * labels, sprite names, PlayerPrefs and captured console output. The state is static, so these
 * tests rely on the assembly attribute in Host that runs them one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void StickSteersWithinTheBoundsWithFrictionWhileThePlaneFliesAndScores ()
	{
		Host.Start(1);
		Transform plane = Host.Find("player").transform, camera = Host.Find("camera").transform, water = Host.Find("water").transform;
		// Full right deflection is held for the whole test, so any change in x later comes from
		// the plane's own limit.
		VCAnalogJoystickBase.GetInstance("stick").AxisX = 1f;
		Engine.Run(1f);
		Assert.True(plane.position.x > 0f);
		// The camera trails the plane by exactly 30 units on z.
		Assert.Equal(plane.position.z - 30f, camera.position.z, 3);
		// Banking right shows as a negative roll, which the stub's unnormalised angles let this
		// comparison see.
		Assert.True(camera.rotation.eulerAngles.z < 0f);
		Assert.True(plane.rotation.eulerAngles.x < 270f);
		Assert.True(water.position.z < 0f);
		Assert.True(int.Parse(Host.Label("Score")) >= 9);
		Engine.Run(5f);
		float x = plane.position.x;
		// After six seconds at full stick the plane sits between 30 and 35, and one more second
		// leaves x unchanged, so the bound holds it there.
		Assert.InRange(x, 30f, 35f);
		Engine.Run(1f);
		Assert.Equal(x, plane.position.x, 3);
	}

	[Fact]
	public void HeldFireShootsPairsAimedAtWhatIsUnderTheCrosshair ()
	{
		Host.Start(1);
		// Straight bullets pass beside this missile; only aimed ones shoot it down.
		GameObject missile = Host.Spawn("enemyMissile", new Vector3(0f, 1f, 100f));
		float score = ScoreManager.instance.GetScore();
		// Pressed but not released, so fire stays held through the following runs.
		UICamera.Touch("FireButton", true, false);
		Engine.Run(0.7f);
		Assert.DoesNotContain(missile, Engine.objects);
		// Shooting the missile down is worth between 50 and 60 points.
		Assert.InRange(ScoreManager.instance.GetScore() - score, 50f, 60f);
		GameObject enemy = Host.Spawn("enemy", new Vector3(0f, 0f, 150f));
		score = ScoreManager.instance.GetScore();
		Engine.Run(1f);
		// One kill is scored once, however often the falling wreck is hit.
		Assert.InRange(ScoreManager.instance.GetScore() - score, 100f, 120f);
		// Fire is held for 0.7 + 1 = 1.7 s, and 28 to 34 bullets is 14 to 17 pairs.
		Assert.InRange(BulletManager.instance.bulletShooted, 28, 34);
		Assert.True(BulletManager.instance.hitBullet >= 3);
		// A killed enemy loses its Enemy tag, which is how the test tells it is dead.
		Assert.Equal("Untagged", enemy.tag);
	}

	[Fact]
	public void MissileWaitsForItsCooldownAndTracksTheNearestEnemy ()
	{
		Host.Start(1);
		GameObject near = Host.Spawn("enemy", new Vector3(25f, 10f, 120f));
		GameObject far = Host.Spawn("enemy", new Vector3(-25f, -10f, 300f));
		UIButton button = Host.Find("MissileButton").GetComponent<UIButton>();
		UISprite fill = button.transform.Find("Background").GetComponent<UISprite>();
		Host.Press("MissileButton");
		// The button stays disabled through the cooldown, and a second touch on it is refused.
		Assert.False(button.isEnabled);
		Assert.False(UICamera.Touch("MissileButton", true, true));
		Assert.Single(Engine.objects, o => o.name == "playerMissile" && o.activeSelf);
		Engine.Run(2f);
		// The nearer enemy is destroyed first, while the farther one keeps its tag.
		Assert.Equal("Untagged", near.tag);
		Assert.Equal("Enemy", far.tag);
		// The range fits two seconds of a 13-second cooldown, 2 / 13 ≈ 0.154. After 2 + 11 = 13 s
		// the button is enabled again and full.
		Assert.InRange(fill.fillAmount, 0.15f, 0.17f);
		Engine.Run(11f);
		Assert.True(button.isEnabled);
		Assert.Equal(1f, fill.fillAmount);
	}

	[Fact]
	public void TheMapsWavesShowBannersAndTheLastReturnsToTheMapWithTheNextMarkerCurrent ()
	{
		Host.Start(0);
		Host.Press("Play");
		Host.Press("Normal");
		Host.Press("Marker0");
		Engine.Run(1.5f);
		// The banner names the wave, and the wave label is padded to three digits.
		Assert.Equal("wave1", Host.Find("WaveNumber").GetComponent<UISprite>().spriteName);
		Assert.Equal("001", Host.Label("Wave"));
		// The frame cap keeps the loop finite if the mission-complete banner never appears.
		for (int i = 0; i < 3600 && Host.Find("WaveNumber").GetComponent<UISprite>().spriteName != "missioncomplete"; i++) Engine.Frame();
		Engine.Run(5.1f);
		Assert.Equal(0, Application.loadedLevel);
		// Finishing map 0 raises MapStart to 1, so Marker0 shows as finished and Marker1 becomes
		// the current mission.
		Assert.Equal(1, PlayerPrefs.GetInt("MapStart"));
		Assert.Equal("marker-finished", Host.Sprite("Marker0"));
		Assert.Equal("marker-mission", Host.Sprite("Marker1"));
	}

	[Fact]
	public void EnemiesSpawnAheadFlyAtTheWaveSpeedFireOnceAndLeaveBehind ()
	{
		// The setUp action runs before the level loads, so the first wave already uses Normal
		// tables.
		Host.Start(1, () => GamePlayManager.mode = GamePlayManager.GameMode.Normal);
		Engine.Run(6.1f);
		GameObject enemy = Engine.objects.Single(o => o.name == "enemy" && o.activeSelf);
		Vector3 position = enemy.transform.position;
		Assert.InRange(position.x, -30f, 30f);
		Assert.InRange(position.y, -15f, 15f);
		Assert.True(position.z > Host.Find("player").transform.position.z + 250f);
		// By 6.1 s exactly one enemy is active, spawned more than 250 units ahead of the player,
		// and it has fired once.
		Assert.Single(Engine.objects, o => o.name == "enemyMissile" && o.activeSelf);
		Engine.Run(1f);
		// It closes 45 units in one second, that is 45 per second at this wave.
		Assert.Equal(position.z - 45f, enemy.transform.position.z, 1);
		Engine.Run(4f);
		// Four seconds later it has passed behind the player and has been removed.
		Assert.DoesNotContain(enemy, Engine.objects);
	}

	[Fact]
	public void HitsCostArmourAndGameOverShowsTheFiguresThenTryAgainPlaysAfterTheAd ()
	{
		Host.Start(0);
		Host.Press("Play");
		Host.Press("Normal");
		Host.Press("Marker0");
		Engine.Frame();
		// Armour starts at 7.
		Assert.Equal("7", Host.Label("Armor"));
		// Ramming an enemy costs 1 armour and also kills it, which counts as a kill.
		Host.Spawn("enemy", new Vector3(5f, 0f, 0f));
		Engine.Frame();
		Assert.Equal("6", Host.Label("Armor"));
		Assert.True(Host.Printed("Play Enemy Death"));
		// Three missiles take armour from 6 to 0, so each costs 2 (6 − 3 × 2 = 0).
		for (int i = 0; i < 3; i++)
		{
			Host.Spawn("enemyMissile", Vector3.zero);
			Engine.Frame();
		}
		Assert.Equal("0", Host.Label("Armor"));
		Assert.Null(Host.Find("player"));
		// About three seconds after the player is destroyed, the menu level loads with the
		// game-over screen.
		Engine.Run(3.1f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Host.Find("GameOver"));
		Assert.Equal("1", Host.Label("EnemyKilledText"));
		// No bullet was fired, so accuracy reads 0 rather than failing on a division by zero.
		Assert.Equal("0 %", Host.Label("AccuracyText"));
		// Clears the captured output, so the ad check sees only what TryAgain prints.
		Host.Forget();
		Host.Press("TryAgain");
		Assert.True(Host.Printed("vungle: modal ad"));
		// The ad is printed at once, and the game level loads one frame later.
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PauseStopsTimeAndContinueRestartAndQuitLeaveIt ()
	{
		Host.Start(1);
		Host.Press("Pause");
		Assert.NotNull(Host.Find("PauseGroup"));
		Transform plane = Host.Find("player").transform;
		float z = plane.position.z;
		Engine.Run(1f);
		// While paused, a full second leaves the plane where it was.
		Assert.Equal(z, plane.position.z);
		Host.Press("Continue");
		Assert.Null(Host.Find("PauseGroup"));
		Engine.Frame();
		Assert.True(plane.position.z > z);
		Host.Press("Pause");
		Host.Press("GetFreeGame");
		Assert.True(Host.Printed("web view: http://games-portal.example"));
		Host.Forget();
		// Restart reloads level 1 and puts timeScale back to 1, so play is not left frozen.
		Host.Press("Restart");
		Assert.True(Host.Printed("level 1"));
		Assert.Equal(1f, Time.timeScale);
		Host.Press("Pause");
		Host.Press("Quit");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Host.Find("MainMenu"));
		Assert.True(Host.Printed("admob: banner YOUR_ADMOB_BANNER_UNIT_ID"));
	}

	[Fact]
	public void WaveTablesScaleByModeAndFallToZeroPastWaveFifteen ()
	{
		Host.Start(1);
		// With mode still Undefined and map 20, plane HP is 5 and the missile cooldown 13.
		GamePlayManager.mapNumber = 20;
		WaveManager waves = WaveManager.instance;
		Assert.Equal(5, waves.GetAirPlaneHP());
		Assert.Equal(13, waves.GetMissileTime());
		GamePlayManager.mode = GamePlayManager.GameMode.Kid;
		// The mode is read on each call, so switching it changes the next values without
		// restarting.
		waves.AdvanceNewWave();
		Assert.Equal(3, waves.GetSubWaveCount());
		Assert.Equal(1, waves.GetEnemyMaxType());
		GamePlayManager.mode = GamePlayManager.GameMode.Normal;
		waves.AdvanceNewWave();
		Assert.Equal(2, waves.GetEnemyCountInSubWave());
		GamePlayManager.mode = GamePlayManager.GameMode.Baby;
		waves.AdvanceNewWave();
		waves.AdvanceNewWave();
		Assert.Equal(4.2f, waves.GetTimeBetweenSubWave(), 4);
		// Under Baby the same map gives HP 13 and a cooldown of 5.
		Assert.Equal(13, waves.GetAirPlaneHP());
		Assert.Equal(5, waves.GetMissileTime());
		GamePlayManager.mode = GamePlayManager.GameMode.Fun;
		while (waves.currentWave < 10) waves.AdvanceNewWave();
		Assert.Equal(0.78f, waves.GetTimeBetweenEnemy(), 4);
		GamePlayManager.mode = GamePlayManager.GameMode.Normal;
		while (waves.currentWave < 13) waves.AdvanceNewWave();
		// At wave 13 under Normal, missiles fly at twice the enemy speed, 180 against 90.
		Assert.Equal(90f, waves.GetEnemySpeed(), 3);
		Assert.Equal(180f, waves.GetMissileSpeed(), 3);
		while (waves.currentWave < 16) waves.AdvanceNewWave();
		// Past wave fifteen the tables give zero sub-waves and enemy types, and the wave label
		// reads 016.
		Assert.Equal(0, waves.GetSubWaveCount());
		Assert.Equal(0, waves.GetEnemyMaxType());
		Assert.Equal("016", Host.Label("Wave"));
	}

	[Theory]
	[InlineData(0, 2, 2)]
	[InlineData(10, 10, 10)]
	public void MapStartRisesOnlyFromTheHighestMapAndStopsAtTen (int map, int mapStart, int expected)
	{
		Host.Start(1, () => { GamePlayManager.mapNumber = map; PlayerPrefs.SetInt("MapStart", mapStart); });
		// The map's waves are passed, so the first wave the manager starts ends the mission.
		for (int i = 0; i <= map; i++) WaveManager.instance.AdvanceNewWave();
		// 6.1 s gives the mission's end time to fire and return to the menu.
		Engine.Run(6.1f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(expected, PlayerPrefs.GetInt("MapStart"));
	}

	[Fact]
	public void AccuracyTruncatesAndIsZeroWithoutShots ()
	{
		Host.Start(1);
		GamePlayManager.instance.GameOver();
		// With no bullets fired, the game-over screen shows 0 %.
		Assert.Equal("0 %", GUIBridge.AccuracyText);
		BulletManager.instance.bulletShooted = 9;
		BulletManager.instance.hitBullet = 7;
		GamePlayManager.instance.GameOver();
		// 7 hits in 9 shots is 77.8 %, cut to 77.
		Assert.Equal("77 %", GUIBridge.AccuracyText);
	}
}
