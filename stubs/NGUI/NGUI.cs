// Stand-in for the NGUI kit: labels, sprites, buttons, button messages, tweens and the touch of a button.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public int width, height;
	public float fillAmount = 1f;
}

public class UIButton : MonoBehaviour
{
	bool isOn = true;

	public bool isEnabled { get { return enabled && isOn; } set { isOn = value; } }

	public virtual void OnPress (bool isPressed)
	{
	}
}

/// <summary>
/// Sends functionName to target, with this button's object, on press or on click.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnPress
	}

	public GameObject target;
	public string functionName;
	public Trigger trigger;

	void OnPress (bool isPressed)
	{
		if (isPressed && trigger == Trigger.OnPress) Send();
	}

	void OnClick ()
	{
		if (trigger == Trigger.OnClick) Send();
	}

	void Send ()
	{
		if (enabled) target.SendMessage(functionName, gameObject);
	}
}

public class UITweener : MonoBehaviour
{
	public bool forward = true;

	public void Play (bool forward)
	{
		this.forward = forward;
		enabled = true;
	}
}

/// <summary>
/// Moves the local position from "from" to "to" over duration seconds.
/// </summary>
public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public float duration = 1f;
	float factor;

	public void Reset ()
	{
		factor = 0f;
	}

	void Update ()
	{
		factor = System.Math.Min(1f, factor + Time.deltaTime / duration);
		transform.localPosition = from + (to - from) * factor;
	}
}

public class TweenAlpha : UITweener
{
}

public static class NGUITools
{
	public static void SetActive (GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

public static class UICamera
{
	/// <summary>
	/// Touches the active object of that name: press, then release and click, to all its scripts.
	/// A disabled button takes no touch. Returns whether the touch landed.
	/// </summary>
	public static bool Touch (string name, bool press, bool release)
	{
		GameObject go = GameObject.Find(name);
		UIButton button = go == null ? null : go.GetComponent<UIButton>();
		if (go == null || (button != null && !button.isEnabled)) return false;
		if (press) go.SendMessage("OnPress", true);
		if (release)
		{
			go.SendMessage("OnPress", false);
			go.SendMessage("OnClick");
		}
		return true;
	}
}
