/*
 * HUD buttons report both press and release, so fire can be held. Other buttons act only on
 * release. The object's name is the command.
 */
using UnityEngine;

public class MyButton : UIButton
{
	public bool isHUDButton;

	public override void OnPress (bool isPressed)
	{
		base.OnPress(isPressed);
		if (isHUDButton)
		{
			if (isPressed)
			{
				GUIBridge.instance.PressButton(gameObject.name);
			}
			else
			{
				GUIBridge.instance.ReleaseButton(gameObject.name);
			}
		}
		else
		{
			if (!isPressed)
			{
				GUIBridge.instance.MainMenuButton(gameObject.name);
			}
		}
	}
}
