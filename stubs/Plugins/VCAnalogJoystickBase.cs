// Stand-in for the virtual joystick plug-in: a named stick whose axes the host sets.
using UnityEngine;

public class VCAnalogJoystickBase : MonoBehaviour
{
	public float AxisX, AxisY;

	/// <summary>
	/// The stick on the active object of that name.
	/// </summary>
	public static VCAnalogJoystickBase GetInstance (string name)
	{
		GameObject go = GameObject.Find(name);
		return go == null ? null : go.GetComponent<VCAnalogJoystickBase>();
	}
}
