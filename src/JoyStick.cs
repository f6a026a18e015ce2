/*
 * Each frame reads the axes of the joystick registered as "stick" and passes them through
 * GUIBridge to the plane's Control, sending zeros if the stick is missing.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour
{
	public GUIText text;
	
	private Vector2 startPosition;
	
	void Start ()
	{}
	
	void Update ()
	{
		float x = 0f, y = 0f;
		VCAnalogJoystickBase stick = VCAnalogJoystickBase.GetInstance("stick");
		if (stick != null)
		{
			x = stick.AxisX;
			y = stick.AxisY;
		}
		else
		{
			Debug.LogError("Joy Stick is null");
		}
		GUIBridge.instance.JoyStick(x, y);
	}
}
