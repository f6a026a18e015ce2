// The host: registers the two levels, loads level 0, then plays the commands read from standard
// input, one a line, and prints what the game shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// With the invariant culture, float.Parse reads "0.5" and printed vectors use a dot on every
// machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Engine.levels.Add(Levels.Menu);
Engine.levels.Add(Levels.Game);
Engine.Load(0);
// Load has already run Awake, so this first frame runs Start and Update before any command is
// read.
Engine.Frame();

string line;
// The loop ends at the end of input or once Application.Quit has set Engine.quit.
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string name = words.Length > 1 ? words[1] : "";
	// FirstOrDefault gives null on a blank line, which is handled by the null case below.
	switch (words.FirstOrDefault())
	{
		case "press":
			Touch(name, true, true);
			break;
		case "hold":
			// Hold sends only the press and release sends only the release and click, so "hold
			// Play" then "release Play" splits one click over two frames.
			Touch(name, true, false);
			break;
		case "release":
			Touch(name, false, true);
			break;
		case "stick":
			VCAnalogJoystickBase stick = VCAnalogJoystickBase.GetInstance("stick");
			if (stick == null)
			{
				Console.WriteLine("no stick here");
				break;
			}
			// The values are clamped, so "stick 3 -0.5" sets AxisX to 1 and AxisY to -0.5.
			stick.AxisX = Math.Clamp(float.Parse(words[1]), -1f, 1f);
			stick.AxisY = Math.Clamp(float.Parse(words[2]), -1f, 1f);
			Engine.Frame();
			break;
		case "key":
			// Any word after "key" is ignored. Frame clears Input.down at its end, so GetKeyDown
			// sees Escape in that one frame only.
			Input.down = KeyCode.Escape;
			Engine.Frame();
			break;
		case "wait":
			// Run plays seconds times 60 frames, rounded, so "wait 0.5" gives 30 frames and "wait
			// 0.001" gives none.
			Engine.Run(float.Parse(name));
			break;
		case "show":
			foreach (string shown in words.Skip(1))
			{
				// The search runs over Engine.objects rather than Find, so inactive objects and
				// every clone with that name are printed as well.
				foreach (GameObject go in Engine.objects.Where(o => o.name == shown).ToArray()) Show(go, "");
			}
			break;
		case null:
			break;
		default:
			Console.WriteLine("commands: press NAME, hold NAME, release NAME, stick X Y, key escape, wait SECONDS, show NAME...");
			break;
	}
}

void Touch (string name, bool press, bool release)
{
	// Touch fails when no active object has that name or when its UIButton is disabled.
	if (!UICamera.Touch(name, press, release)) Console.WriteLine("no active button " + name);
	Engine.Frame();
}

void Show (GameObject go, string indent)
{
	string text = indent + go.name + (go.activeSelf ? " active" : " inactive") + " at " + go.transform.position;
	UILabel label = go.GetComponent<UILabel>();
	if (label != null) text += " text \"" + label.text + "\"";
	UISprite sprite = go.GetComponent<UISprite>();
	if (sprite != null) text += " sprite " + sprite.spriteName + " " + sprite.width + "x" + sprite.height + " fill " + sprite.fillAmount;
	UIButton button = go.GetComponent<UIButton>();
	if (button != null) text += button.isEnabled ? " enabled" : " disabled";
	AudioSource audio = go.GetComponent<AudioSource>();
	if (audio != null) text += (audio.mute ? " muted" : " unmuted") + (audio.isPlaying ? " playing" : "");
	Console.WriteLine(text);
	// Children follow, each level indented two more spaces.
	foreach (Transform child in go.transform) Show(child.gameObject, indent + "  ");
}
