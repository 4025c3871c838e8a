// Small working replacement for the EasyButton on-screen button plug-in: a button is this script on
// an object, and a touch on it (the OnClick message, which the example's input sends) raises
// On_ButtonDown with the button object's name.
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public delegate void ButtonDownHandler(string buttonName);

	public static event ButtonDownHandler On_ButtonDown;

	void OnClick()
	{
		if (On_ButtonDown != null)
			On_ButtonDown(name);
	}
}
