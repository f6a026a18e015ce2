using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a level afresh the way the host does, and touches what a player touches.
/// </summary>
static class Host
{
	public static StringWriter output;

	public static void Start (int level, System.Action setUp = null)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Engine.quit = false;
		UnityEngine.Random.generator = new System.Random(1);
		GUIBridge.NEXT_MENU = string.Empty;
		GamePlayManager.mode = GamePlayManager.GameMode.Undefined;
		GamePlayManager.mapNumber = 0;
		AdMobAndroidManager.interstitialDismissingScreenEvent = null;
		AdMobAndroidManager.leavingApplicationEvent = null;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent = null;
		Unibiller.owned.Clear();
		if (Engine.levels.Count == 0)
		{
			Engine.levels.Add(Levels.Menu);
			Engine.levels.Add(Levels.Game);
		}
		setUp?.Invoke();
		output = new StringWriter();
		System.Console.SetOut(output);
		Engine.Load(level);
		Engine.Frame();
	}

	public static void Press (string name)
	{
		Assert.True(UICamera.Touch(name, true, true), name);
		Engine.Frame();
	}

	public static GameObject Find (string name)
	{
		return GameObject.Find(name);
	}

	public static string Sprite (string button)
	{
		return Find(button).transform.Find("Background").GetComponent<UISprite>().spriteName;
	}

	public static string Label (string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// A clone of a level's template, placed at an offset from the player.
	/// </summary>
	public static GameObject Spawn (string template, Vector3 offset)
	{
		GameObject clone = (GameObject) Object.Instantiate(Engine.objects.First(o => o.name == template && !o.activeSelf));
		clone.transform.position = Find("player").transform.position + offset;
		return clone;
	}

	public static bool Printed (string text)
	{
		return output.ToString().Contains(text);
	}

	public static void Forget ()
	{
		output.GetStringBuilder().Clear();
	}
}
