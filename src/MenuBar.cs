/*
 * Handles the bottom menu bar: each button opens a screen through MenuManager, WeaponDealer or
 * FadeManager, and the navigation buttons ignore clicks while FadeManager reports a transition.
 * The play button has two roles, opening level select from other screens and starting the chosen
 * campaign once level select is showing, and its label is switched to match. CheckNewContent
 * drives the weapon dealer badge.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class MenuBar : MonoBehaviour
{
    public Text PlayButtonText;
    public GameObject thisObject;
    public GameObject NewWeaponDealerContent;

    public void ShowMenuBar()
    {
        FadeManager.instance.DoFade(null, thisObject.GetComponent<CanvasGroup>());
        CheckNewContent();
    }

    public void SetLevelSelect()
    {
        PlayButtonText.text = "Play";
    }
    public void SetMenu()
    {
        PlayButtonText.text = "Campaign";
        MenuManager.instance.lastScreenIsLevelSelect = false;
    }

    public void Home()
    {
        if (FadeManager.instance.inTransition) return;

        // Home acts only from level select; on other screens the click does nothing.
        if (MenuManager.instance.LevelSelectionMenu.activeSelf)
        {
            FadeManager.instance.DoFade(MenuManager.instance.LevelSelectionMenu.GetComponent<CanvasGroup>(),
                MenuManager.instance.MainMenu.GetComponent<CanvasGroup>());
            MenuManager.instance.menuBar.SetMenu();
        }
    }

    public void CheckNewContent()
    {
        // Check for new upgrades
        bool NewUpgradeAvailable = false;

        // The badge is on if any weapon is flagged NewContent; the loop stops at the first one.
        foreach (var weapon in Database.instance.Weapons)
        {
            if (weapon.NewContent)
            {
                NewUpgradeAvailable = true;
                break;
            }
        }

        NewWeaponDealerContent.SetActive(NewUpgradeAvailable);
    }

    public void Weapons()
    {
        if (FadeManager.instance.inTransition) return;

        WeaponDealer.instance.ShowWeaponDealer();

        FadeManager.instance.DoFade(thisObject.GetComponent<CanvasGroup>(), null);

    }

    public void Customize()
    {
        if (FadeManager.instance.inTransition) return;

        MenuManager.instance.ShowCustomizeMenu();

        FadeManager.instance.DoFade(thisObject.GetComponent<CanvasGroup>(), null);

    }


    public void Play()
    {
        if (FadeManager.instance.inTransition) return;

        if (MenuManager.instance.LevelSelectionMenu.activeSelf)
        {
            // Reaches the menu through its static instance, which is set when the level selection
            // screen is first enabled.
            LevelSelectionMenu.instance.PlayGame();
        }

        else
        {
            MenuManager.instance.ShowLevelSelectionMenu();
            SetLevelSelect();
        }
    }

    public void VIP()
    {
        if (FadeManager.instance.inTransition) return;

        MenuManager.instance.ShowVIPScreen();
    }


    public void MoreGames()
    {
        if (FadeManager.instance.inTransition) return;

        // If opening the first store address throws, the second address is tried instead.
        try
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
        }
        catch
        {
            Application.OpenURL("market://search?q=pub:ExampleStudio");
        }
    }


    public void Settings()
    {
        if (FadeManager.instance.inTransition) return;

        MenuManager.instance.ShowSettingsMenu();
    }
}
