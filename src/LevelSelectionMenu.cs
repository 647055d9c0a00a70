/*
 * Runs the campaign selection screen: it collects the scene's LevelSelectionButtons, tracks one
 * selected campaign index or the tutorial, fills the detail panel and redraws the tiles.
 * SelectedCampaign sets the index and panel, and UpdateLevelSelectionMenu restyles the tiles
 * afterwards. Tiles are read as ButtonList[SelectedButton], which relies on button i carrying
 * CampaignNumber i. PlayGame starts the tutorial or the chosen campaign and stores the choice on
 * Account, where the screen also takes its starting selection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using DG.Tweening;


public class LevelSelectionMenu : MonoBehaviour
{
    public static LevelSelectionMenu instance;

    public MenuManager MM;
    public GameObject DragableWindow;
    
    public List<Text> ObjectiveEntries = new List<Text>();

    public GameObject DifficultyStar_1;
    public GameObject DifficultyStar_2;
    public GameObject DifficultyStar_3;
    public GameObject DifficultyStar_4;
    
    public Image Star1;
    public Image Star2;
    public Image Star3;
    public Image Star4;

    public GameObject StealthStar;
    public GameObject GunsBlazingStar;
    public GameObject SpeedStar;

    public Text Reward_SoftCurrencyText;
    public Text Reward_HardCurrencyText;
    
    public Text RecommendedPower;
    public Text CurrentPower;
    
	public int SelectedButton;
	public LevelSelectionButton[] ButtonList;

	bool TutorialSelected;
	public Image TutorialButton;
	public Transform TutorialSelection;
    public Color TutorialSelectedColor;
    public Color TutorialNonSelectedColor;

	private Tween tween;

    public GameObject SelectionPopup;
    public Text LevelName;
    public Button PlayButton;
    
	private Vector3 DragableWindowStartPosition;

	// Use this for initialization
	void Start ()
	{
		if(MM == null)
		{
			Debug.LogError("Menu Manager not assigned! | " + gameObject.name);
        }

	    ButtonList = (from button in (FindObjectsOfType(typeof (LevelSelectionButton)) as LevelSelectionButton[]) orderby
	        button.CampaignNumber
	        select button).ToArray();

		SetCenter();

		SelectedCampaign(Account.instance.CampaignLevel);
		UpdateLevelSelectionMenu();
    }

    /// <summary>
    /// On the first activation Unity calls OnEnable before Start, so this runs with the inspector's
    /// ButtonList. Later activations reselect the account's campaign each time the screen opens.
    /// Only the first instance to enable is kept in instance.
    /// </summary>
    void OnEnable()
    {
		SelectedCampaign(Account.instance.CampaignLevel);
        UpdateLevelSelectionMenu();

        SetCenter();
		if(instance == null)
		{
			instance = this;
		}
	}

	void SetCenter()
	{
        if (ButtonList.Length == 0) return;
			
        // Offsets the window by the negative of the selected tile's local x and y: a tile at (300,
        // -120) puts the window at (-300, 120). z comes from DragableWindowStartPosition.
        var newWindowPosition = new Vector3(-ButtonList[SelectedButton].GetComponent<RectTransform>().localPosition.x, -ButtonList[SelectedButton].GetComponent<RectTransform>().localPosition.y, DragableWindowStartPosition.z);
		DragableWindow.transform.localPosition = newWindowPosition;
    }


    public void SelectTutorial()
    {
        TutorialSelected = true;

        TutorialButton.color = TutorialSelectedColor;
        TutorialSelection.gameObject.SetActive(true);
        // Quarter turn per second, looped, on the tutorial ring; a second select replaces the tween.
        if(tween != null)
            tween.Kill();
        tween = TutorialSelection.DORotate(new Vector3(0, 0, -90), 1f).SetRelative().SetLoops(-1, LoopType.Restart);
        
        // The redraw sees TutorialSelected and calls SetPlayed on the selected campaign tile,
        // clearing its highlight.
        UpdateLevelSelectionMenu();
    }

    public void PlayTutorial()
    {
        GameManager.instance.StartTutorial();
    }
    
    public void SelectedCampaign(int Campaign)
    {
        TutorialSelected = false;
        TutorialSelection.gameObject.SetActive(false);
        if(tween != null)
            tween.Kill();

        TutorialButton.color = TutorialNonSelectedColor;

        // Keeps the index in range: with 10 campaigns, 12 becomes 9 and -1 becomes 0.
        SelectedButton = Mathf.Clamp(Campaign, 0, LevelManager.instance.Campaign.Count - 1);

		if(LevelManager.instance.Campaign[SelectedButton] != null)
		{
			// Stars
			GunsBlazingStar.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f);
			StealthStar.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f);
			SpeedStar.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f);
			
			if(LevelManager.instance.Campaign[SelectedButton].GunsBlazingCompleted)
			{
				GunsBlazingStar.GetComponent<Image>().color = Color.white;
			}

			if(LevelManager.instance.Campaign[SelectedButton].StealthCompleted)
			{
				StealthStar.GetComponent<Image>().color = Color.white;
			}

			if(LevelManager.instance.Campaign[SelectedButton].SpeedCompleted)
			{
				SpeedStar.GetComponent<Image>().color = Color.white;
			}
			
	    	Reward_SoftCurrencyText.text = MM.ConvertToSortedString(LevelManager.instance.Campaign[SelectedButton].BaseReward);

			Star1.fillAmount = 0;
			Star2.fillAmount = 0;
			Star3.fillAmount = 0;
			Star4.fillAmount = 0;

			// 0.16f per level
			var value = 0.16f * SelectedButton;

			if(value >= 1)
				Star1.fillAmount = 1;
			else Star1.fillAmount = value;
			
			if(value >= 2)
				Star2.fillAmount = 2;
			else if(value > 1)
				Star2.fillAmount = value - 1;

			
			if(value >= 3)
				Star3.fillAmount = 3;
			else if(value > 2)
				Star3.fillAmount = value - 2;

			if(value >= 4)
				Star4.fillAmount = 4;
			else if(value > 3)
				Star4.fillAmount = value - 3;
			
			// Power level
			int StartValue = Mathf.RoundToInt(Account.instance.highestWeapon.DPS * 60);
			int Ceiling = Mathf.RoundToInt(StartValue * 1.5f);

			float dif = Ceiling - StartValue;
			float CalcFactor = dif / 16f;

			int Total = StartValue + Mathf.RoundToInt(Account.instance.highestWeapon.DamageUpgrade * CalcFactor) + 
				Mathf.RoundToInt(Account.instance.highestWeapon.ClipSizeUpgrade * CalcFactor) + 
					Mathf.RoundToInt(Account.instance.highestWeapon.SpeedUpgrade * CalcFactor) + 
						Mathf.RoundToInt(Account.instance.highestWeapon.ReloadTimeUpgrade * CalcFactor);

			int finalTotal = Mathf.Clamp(Total, StartValue, Ceiling);

	   		RecommendedPower.text = LevelManager.instance.Campaign[SelectedButton].RecommendedPower.ToString();
			CurrentPower.text = finalTotal.ToString();
			CurrentPower.color = finalTotal >= LevelManager.instance.Campaign[SelectedButton].RecommendedPower ? Color.green : Color.red;
		}

        // The objectives come from the first room entry, using the objective set that entry
        // selects by index.
        var currentLevel = LevelManager.instance.Campaign[SelectedButton];
        var firstOs = currentLevel.Rooms[0].myRoom.ObjectiveSets[currentLevel.Rooms[0].ObjectiveSet];

        LevelName.text = currentLevel.Name;
        
        // Each slot shows one objective: with five slots and three objectives, slots 0 to 2 get "-
        // " plus the description and slots 3 and 4 are hidden.
        for (int i = 0; i < ObjectiveEntries.Count; i++)
        {
            if (i < firstOs.Objectives.Count)
            {
                ObjectiveEntries[i].text = "- " + firstOs.Objectives[i].Description;
                ObjectiveEntries[i].gameObject.SetActive(true);
            }
            else
            {
                ObjectiveEntries[i].gameObject.SetActive(false);
            }
        }
	}

	public void PlayGame()
	{
	    // Only a campaign is checked for its lock; the tutorial always plays.
	    if (TutorialSelected == false && LevelManager.instance.Campaign[SelectedButton].Unlocked == false)
	        return;

        if (TutorialSelected)
	    {
	        PlayTutorial();
            return;
	    }

	    // Start and OnEnable select Account.CampaignLevel, so the screen reopens on this campaign.
	    Account.instance.CampaignLevel = SelectedButton;

		MenuManager.instance.HideMenu();
		GameManager.instance.StartGame();
	}

	public void UpdateLevelSelectionMenu()
	{
		// Counts unlocked campaigns minus one, giving the highest tile number treated as open;
		// with none unlocked it stays -1 and every tile ends locked.
		int UnlockedMax = -1;
		for(int i = 0; i < LevelManager.instance.Campaign.Count; i++)
		{
			if(LevelManager.instance.Campaign[i].Unlocked)
				UnlockedMax ++;
		}

		for (int i = 0; i < ButtonList.Length; i++)
		{
		    
			ButtonList[i].UpdateButton();

			// With three campaigns unlocked UnlockedMax is 2: tiles 0 and 1 show as played, tile 2
			// as unlocked and tile 3 onward as locked. The selected tile is drawn selected
			// instead, or as played while the tutorial holds the selection.
			if (ButtonList[i].CampaignNumber == SelectedButton) // If its the selected button
			{
                // Is the tutorial selected?
                if (TutorialSelected == false)
                {
                    ButtonList[i].SetUnlocked();
                    ButtonList[i].SetSelected();
                }
                else
			    {
			        ButtonList[i].SetPlayed();
			    }
			}
			else if (ButtonList[i].CampaignNumber < UnlockedMax)
			{
                ButtonList[i].SetPlayed();
			}
            else if (ButtonList[i].CampaignNumber == UnlockedMax)
            {
                ButtonList[i].SetUnlocked();
            }
			else
			{
                ButtonList[i].SetLocked();
            }

			
			// Runs after the branches above, so a selected tile past UnlockedMax still ends up
			// locked, with its circle hidden.
			if(ButtonList[i].CampaignNumber > UnlockedMax)
			{
                ButtonList[i].SetLocked();
			}
		}
	}

	
}
