/*
 * Serves game tuning values from the text resource named config. The first lookup parses the file
 * into a table and later lookups reuse it. Each line is split at colons into a key and a value,
 * and keys are trimmed and lowercased both when stored and when looked up, so matching ignores
 * case and surrounding spaces. The public string fields hold the key names that other classes pass
 * to the typed getters.
 */
using UnityEngine;
using System.Collections;

public class Config : MonoBehaviour
{
	public static readonly string AIRPLANE_SPEED = "AirPlaneSpeed";
	public static readonly string AIRPLANE_ACCEL = "AirPlaneAccel";
	public static readonly string AIRPLANE_FRICTION = "AirPlaneFriction";
	public static readonly string AIRPLANE_LEFT_BOUND = "AirPlaneLeftBound";
	public static readonly string AIRPLANE_RIGHT_BOUND = "AirPlaneRightBound";
	public static readonly string AIRPLANE_TOP_BOUND = "AirPlaneTopBound";
	public static readonly string AIRPLANE_BOTTOM_BOUND = "AirPlaneBottomBound";
	public static readonly string AIRPLANE_FIRE_RATE = "AirPlaneFireRate";
	public static readonly string AIRPLANE_FIRE_MISSILE_TIME = "AirPlaneFireMissileTime";
	public static readonly string AIRPLANE_HP = "AirPlaneHP";
	public static readonly string AIRPLANE_ROTATION = "AirPlaneRotation";

	public static readonly string CAMERA_X = "CameraX";
	public static readonly string CAMERA_Y = "CameraY";
	public static readonly string CAMERA_Z = "CameraZ";
	public static readonly string CAMERA_ROTATION_X = "CameraRotX";
	public static readonly string CAMERA_ROTATION_Y = "CameraRotY";
	public static readonly string CAMERA_ROTATION_Z = "CameraRotZ";

	public static readonly string ENEMY_SPAWN_TIME = "EnemySpawnTime";
	public static readonly string ENEMY_START_Z = "EnemyStartZ";
	public static readonly string ENEMY_SPEED = "EnemySpeed";
	public static readonly string ENEMY_ROTATE_SPEED = "EnemyRotateSpeed";
	public static readonly string ENEMY_HP = "EnemyHP";
	public static readonly string ENEMY_DESTROY_Z = "EnemyDestroyZ";
	public static readonly string ENEMY_MISSILE_SPEED = "EnemyMissileSpeed";

	public static readonly string BULLET_SPEED = "BulletSpeed";
	public static readonly string BULLET_DAMAGE = "BulletDamage";
	
	public static readonly string MISSILE_DAMAGE = "MissileDamage";
	public static readonly string MISSILE_SPEED = "MissileSpeed";
	public static readonly string MISSILE_LIFE_TIME = "MissileLifeTime";

	public static readonly string SCORE_PER_SEC = "ScorePerSec";
	public static readonly string SCORE_ENEMY = "ScoreEnemy";
	public static readonly string SCORE_ENEMY_MISSILE = "ScoreEnemyMissile";


	private static Hashtable config;
	
	private static void InitConfig ()
	{
		config = new Hashtable();

		TextAsset text = Resources.Load("config") as TextAsset;
		string content = text.text;
		string[] lines = content.Split("\n"[0]);
		foreach (string line in lines)
		{
			// Example: "AirPlaneSpeed: 12.5" stores key "airplanespeed" with value " 12.5". Text
			// after a second colon is dropped, and lines without a colon, blank ones included, are
			// skipped.
			string[] pair = line.Split(':');
			if (pair.Length < 2)
			{
				continue;
			}

			// Hashtable.Add throws on a repeated key, so each key may appear only once in the
			// file.
			config.Add(pair[0].Trim().ToLower(), pair[1]);
		}
	}

	private static object getValue (string key)
	{
		if (config == null)
		{
			InitConfig();
		}
		key = key.Trim().ToLower();
		// An absent key yields null, which the typed getters pass to Parse, and Parse then throws.
		return config[key];
	}

	public static float getFloat (string key)
	{
		// Invariant culture reads a dot as the decimal point whatever the device locale. Parse
		// also accepts the whitespace left around the value.
		return float.Parse((string) getValue(key), System.Globalization.CultureInfo.InvariantCulture);
	}

	public static int getInt (string key)
	{
		return int.Parse((string) getValue(key));
	}

	public static string getString (string key)
	{
		return (string) getValue(key);
	}
}
