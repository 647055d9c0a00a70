using UnityEngine;

public class UIManager : MonoBehaviour 
{
	public static UIManager instance;

	public GameObject InterfaceScreen;
	public GameObject PauseScreen;
	public GameObject FireButton;
	public GameObject CoverJumpButton;

	public Radar firstRadar;
	public Radar secondRadar;

	public Joystick joystick;
	public EndScreen EndScreen;

	public void Init()
	{
		instance = this;

		firstRadar.SetRadar();
		secondRadar.SetRadar();
	}

	public void ShowEndScreen(LevelManager.CampaignStats stats)
	{
		InterfaceScreen.SetActive(false);

		EndScreen.ShowResult(stats.won);
	}

	/// <summary>
	/// The in-game interface as a level starts: shown, with no pause screen or cover-jump button.
	/// </summary>
	public void ResetUI()
	{
		InterfaceScreen.SetActive(true);
		PauseScreen.SetActive(false);
		CoverJumpButton.SetActive(false);
	}

	public void QuitToMenu()
	{
		MenuManager.instance.ShowMenu();
	}
}
