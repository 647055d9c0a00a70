/*
 * Central controller for the out-of-game menus: Init sets the static instance and shows the menu,
 * so MenuManager.instance is only usable after Init has run. ShowMenu and HideMenu switch between
 * the menu and the in-game interface, both starting from CloseAllMenus. Popups and screens are
 * shown and hidden through FadeManager on their CanvasGroups. The public flags
 * SwitchToLevelselect, AskToRate and ShowEndScreen are read each time ShowMenu runs, and
 * ShowEndScreen is cleared once used.
 */
using UnityEngine.UI;
using System;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public static MenuManager instance;

	public PlayerCustomization PlayerCustomization;

    public Transform MenuStage;
	public GameObject menuCamera;

    public GameObject MainMenu;
    public GameObject SettingsMenu;
	public GameObject VIPScreen;
	public GameObject LevelSelectionMenu;
	public GameObject CustomizeMenuScreen;
	public GameObject ShopCurrency;

	public GameObject TopBar;
	public GameObject LoadingScreen;
	public GameObject FinishScreenLevel;
	public GameObject FinishScreenCampaign;
	public GameObject WeaponDealerMenu;
	
	public GameObject QuitConfirm;
    public GameObject AskForRating;
	public GameObject FacebookFollow;
	public GameObject EndGameScreen;

    public GameObject Background;

	public Transform MenuCamera;


    private Vector3 defaultPosition;
    private Vector3 defaultRotation;

	public Menu_TopBar topBar;
	public MenuBar menuBar;

    public LevelUpScreen levelUpScreen;
    
    public bool lastScreenIsLevelSelect;

    public bool AskToRate;
	public bool SwitchToLevelselect;
	public bool ShowEndScreen;
    
    public void Init()
    {
        instance = this;
        ShowMenu();
    }

    void Awake()
    {
    }

	void Update()
    {
        
    }

	public void CloseAllMenus()
    {
        // Deactivates every menu screen and also closes the in-game end screen, pause screen and
        // pause objectives, leaving TopBar, Background and the menu bar to the caller.
        MainMenu.SetActive(false);
        SettingsMenu.SetActive(false);
		LevelSelectionMenu.SetActive(false);
		CustomizeMenuScreen.SetActive(false);
		ShopCurrency.SetActive(false);
		WeaponDealerMenu.SetActive(false);
		QuitConfirm.SetActive(false);
        AskForRating.SetActive(false);
		FacebookFollow.SetActive(false);
        EndGameScreen.SetActive(false);

        UIManager.instance.EndScreen.gameObject.SetActive(false);
        UIManager.instance.PauseScreen.SetActive(false);
        ObjectiveManager.instance.ClosePauseObjectives();
        UIManager.instance.EndScreen.CloseEndScreen();
    }

    public void HideMenu()
    {
		// Used when gameplay starts: the in-game interface is turned on and all menu chrome is
		// turned off.
		CloseAllMenus();

		UIManager.instance.InterfaceScreen.SetActive(true);
		TopBar.SetActive(false);
        Background.SetActive(false);

		menuBar.gameObject.SetActive(false);
    }

    public void ShowMenu()
    {
		// Closing everything first leaves MainMenu as the only active screen, so
		// ShowLevelSelectionMenu below fades from it.
		CloseAllMenus();

		UIManager.instance.InterfaceScreen.SetActive(false);

        MainMenu.SetActive(true);
		TopBar.SetActive(true);
        Background.SetActive(true);
		menuBar.gameObject.SetActive(true);

        // Switch to level select?
        if(SwitchToLevelselect)
        {
            ShowLevelSelectionMenu();
        }

        #region Analytic

        if (Analytics.gua == null)
        {
            // If the tracker is not ready yet, the screen hit is sent once from AnalyticInvoke a
            // second later; Invoke finds that method by its name string, so renaming it breaks the
            // retry.
            Invoke("AnalyticInvoke", 1);
        }
        else
        {
            Analytics.gua.sendAppScreenHit("MainMenu");
        }

        #endregion


        SoundManager.instance.PlayMenu();

        // The player model is placed on the menu stage and refreshed with SetData for display.
        GameManager.instance.player.transform.position = MenuStage.position;
        GameManager.instance.player.transform.eulerAngles = MenuStage.localEulerAngles;
        GameManager.instance.player.SetData();


        if (Account.instance.PlayerLevel < Account.instance.MaxLevel)
        {
            // Same experience check as closing the level-up screen: at level 3, entry 2 of
            // ExperienceList is passed.
            var exp = Database.instance.ExperienceList[Account.instance.PlayerLevel-1];

            Account.instance.CheckExperience(exp);
        }

        if (PlayerPrefs.GetInt("NewGame") == 0)
        {
            Debug.Log("Start first level!");
        }
        
        // Ask for rating to the player
        CheckAskForRating();

        if (ShowEndScreen)
        {
            ShowGameEnd();
            ShowEndScreen = false;
        }
    }

    void AnalyticInvoke()
    {
        Analytics.gua.sendAppScreenHit("MainMenu");
    }

    #region
    public void ShowQuitConfirm()
    {
        FadeManager.instance.DoFade(null, QuitConfirm.GetComponent<CanvasGroup>());
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void CloseQuitConfirm()
    {
        FadeManager.instance.DoFade(QuitConfirm.GetComponent<CanvasGroup>(), null);
    }

    public void ShowGameEnd()
    {
        FadeManager.instance.DoFade(null, EndGameScreen.GetComponent<CanvasGroup>());
    }

    public void CloseGameEnd()
    {
        FadeManager.instance.DoFade(EndGameScreen.GetComponent<CanvasGroup>(), null);
    }


    #endregion

    #region Facebook Follow
    public void ShowFollowOnFacebook()
    {
        FadeManager.instance.DoFade(null, FacebookFollow.GetComponent<CanvasGroup>());
    }

    public void FollowOnFacebook()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio");
        CloseFollowOnFacebook();
    }

    public void CloseFollowOnFacebook()
    {
        FadeManager.instance.DoFade(FacebookFollow.GetComponent<CanvasGroup>(), null);
    }

    #endregion

    #region Rating

    public void CheckAskForRating()
    {
        // GetInt returns 0 for a missing key, so the prompt can appear until Rate stores NoRate =
        // 1; CloseAskForRating clears only AskToRate, which is not saved here.
        if (PlayerPrefs.GetInt("NoRate") == 0 && AskToRate)
        {
            ShowAskForRating();
        }
    }

    public void ShowAskForRating()
    {
        FadeManager.instance.DoFade(null, AskForRating.GetComponent<CanvasGroup>());
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + vg_interstitial.GBundleId);

        PlayerPrefs.SetInt("NoRate", 1);

        AskToRate = false;

        FadeManager.instance.DoFade(AskForRating.GetComponent<CanvasGroup>(), null);
    }

    public void CloseAskForRating()
    {
        AskToRate = false;
        FadeManager.instance.DoFade(AskForRating.GetComponent<CanvasGroup>(), null);
    }

    #endregion
    
    public void ShowLevelUp(int level, int reward)
    {
        levelUpScreen.ShowLevelUp(level, reward);
    }

	public void CustomizeCharacter()
    {
		PlayerCustomization.CustomizeCharacter(PlayerCustomization.EquippedClothing, PlayerCustomization.EquippedHat, PlayerCustomization.EquippedGlasses, PlayerCustomization.EquippedWeapon);

    }


	public void ShowVIPScreen()
	{
        // The VIP entry point opens the follow popup.
        ShowFollowOnFacebook();
	}



	public void ShowShop()
	{
		// Returns early if the shop is already showing, so a second tap neither fades again nor
		// reopens the store.
		if (ShopCurrency.activeSelf) return;


		FadeManager.instance.DoFade(null, ShopCurrency.GetComponent<CanvasGroup>());

		UnibillManager.instance.OpenShop();
	}

	public void CloseShop()
	{
		FadeManager.instance.DoFade(ShopCurrency.GetComponent<CanvasGroup>(), null);

		UnibillManager.instance.CloseShop();
	}

    public void ShowSettingsMenu()
    {
        FadeManager.instance.DoFade(null, SettingsMenu.GetComponent<CanvasGroup>());
    }

    public void ShowLevelSelectionMenu()
    {
        // The screen faded out is the first active one of main menu, customize item screen and
        // weapon dealer; if none is active no fade happens, but the flag and analytics hit still
        // do.
        if (MainMenu.activeSelf)
        {
            FadeManager.instance.DoFade(MainMenu.GetComponent<CanvasGroup>(),
                LevelSelectionMenu.GetComponent<CanvasGroup>());
        }

        else if (CustomizeMenu.instance.CustomizeItemScreen.activeSelf)
        {
            FadeManager.instance.DoFade(CustomizeMenu.instance.CustomizeItemScreen.GetComponent<CanvasGroup>(),
                LevelSelectionMenu.GetComponent<CanvasGroup>());
        }

        else if (WeaponDealer.instance.WeaponDealerScreen.activeSelf)
        {
            FadeManager.instance.DoFade(WeaponDealer.instance.WeaponDealerScreen.GetComponent<CanvasGroup>(), LevelSelectionMenu.GetComponent<CanvasGroup>());
        }


        lastScreenIsLevelSelect = true;
        Analytics.gua.sendAppScreenHit("LevelSelect");
    }

	public void ShowCustomizeMenu()
	{
		CustomizeMenu.instance.ShowCustomizeMenu();

	}

    public void ShowMainMenu()
    {
        // Fades from whichever of the customize or weapon dealer screens is active, then may
        // prompt for a rating.
        if (CustomizeMenu.instance.CustomizeItemScreen.activeSelf)
        {
            FadeManager.instance.DoFade(CustomizeMenu.instance.CustomizeItemScreen.GetComponent<CanvasGroup>(), MainMenu.GetComponent<CanvasGroup>());
        }

        else if (WeaponDealer.instance.WeaponDealerScreen.activeSelf)
        {
            FadeManager.instance.DoFade(WeaponDealer.instance.WeaponDealerScreen.GetComponent<CanvasGroup>(), MainMenu.GetComponent<CanvasGroup>());
        }

        lastScreenIsLevelSelect = false;

        CheckAskForRating();
    }

    #region Menu Bar
    
	public void UpdateTopbar()
	{
		// The top bar component is looked up once and cached.
		if(topBar == null)
		{
			topBar = TopBar.GetComponent<Menu_TopBar>();
		}

		topBar.UpdateTopBar();
	}

	public string ConvertToSortedString(int S)
	{
		// Currency format under en-US, whatever the device's culture, then the cents, "$" and
		// commas are stripped, with commas turned into dots: 12345 gives "12.345".
		var formattedString = S.ToString("C", System.Globalization.CultureInfo.GetCultureInfo("en-US"));

		// Removing ".00" before swapping commas matters: swapped first, "$1,000.00" would become
		// "$1.000.00", both ".00" runs would be removed, and the result would be "10".
		formattedString = formattedString.Replace(".00", string.Empty);
		formattedString = formattedString.Replace(",", ".");
		formattedString = formattedString.Replace("$", string.Empty);

		return formattedString;
	}
	#endregion
}
