using UnityEngine;

public class CustomizeMenu : MonoBehaviour 
{
	public static CustomizeMenu instance;

	public GameObject CustomizeItemScreen;

	public void Init()
	{
		instance = this;
	}

	/// <summary>
	/// Fades out the menu screen that shows, main menu or level select, and the customize screen in.
	/// </summary>
	public void ShowCustomizeMenu()
	{
		var menu = MenuManager.instance.MainMenu.activeSelf ? MenuManager.instance.MainMenu : MenuManager.instance.LevelSelectionMenu;

		FadeManager.instance.DoFade(menu.GetComponent<CanvasGroup>(), CustomizeItemScreen.GetComponent<CanvasGroup>());
	}
}
