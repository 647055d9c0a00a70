using UnityEngine;

public class WeaponDealer : MonoBehaviour 
{
	public static WeaponDealer instance;

	public GameObject WeaponDealerScreen;

	public void Init()
	{
		instance = this;
	}

	/// <summary>
	/// Fades out the menu screen that shows, main menu or level select, and the dealer in.
	/// </summary>
	public void ShowWeaponDealer()
	{
		var menu = MenuManager.instance.MainMenu.activeSelf ? MenuManager.instance.MainMenu : MenuManager.instance.LevelSelectionMenu;

		FadeManager.instance.DoFade(menu.GetComponent<CanvasGroup>(), WeaponDealerScreen.GetComponent<CanvasGroup>());
	}
}
