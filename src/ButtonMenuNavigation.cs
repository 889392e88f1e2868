using UnityEngine;

public class ButtonMenuNavigation : MonoBehaviour {

	public GameObject menu;

	/// <summary>
	/// Shows the menu when hidden, hides it when shown.
	/// </summary>
	public void menu_button_press () {
		menu.SetActive (!menu.activeSelf);
	}
}
