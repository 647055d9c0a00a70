/*
 * Drives one campaign tile on the level select map: LevelSelectionMenu calls UpdateButton and then
 * one of SetPlayed, SetUnlocked, SetLocked or SetSelected for each tile, and a click hands the
 * campaign number back to the menu. The tile's colors, its star row and the `locked` flag are the
 * state these calls share. SetSelected reads `locked`, so its result depends on which setter ran
 * before it. A looping rotation tween marks the selected tile.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelSelectionButton : MonoBehaviour
{
    public LevelSelectionMenu ML;
    public int CampaignNumber;
    public Text CampaignNumberText;
    public Sprite Selected;
    public Sprite Played;
    public Sprite Locked;
    public Sprite Unlocked;
    public Image Background;
    public Color SelectedColor;
    public Color PlayedColor;
    public Color LockedColor;
    public Color UnlockedColor;
	public Transform SelectionCircle;

	private Tween tween;

	// Stars
	public GameObject Star_1;
	public GameObject Star_2;
	public GameObject Star_3;
	
	public bool locked;

    public LevelSelectionMenu levelSelectionMenu;

    
	// Use this for initialization
	void Start ()
	{
	    if (ML == null)
	    {
	        Debug.LogError("Level Selection Menu not assigned! | " + gameObject.name);
	    }
	}
	
	/// <summary>
	/// Shows the 1-based number (index 0 reads "1") and lights one star per completed mode, in
	/// order: with two of the three modes done, Star_1 and Star_2 turn white and Star_3 stays grey.
	/// A null campaign entry leaves the stars as they were.
	/// </summary>
	public void UpdateButton()
	{
		CampaignNumberText.text = (CampaignNumber + 1).ToString();

		if(LevelManager.instance.Campaign[CampaignNumber] != null)
		{
			int stars = 0;
			if(LevelManager.instance.Campaign[CampaignNumber].GunsBlazingCompleted)
				stars++;
			if(LevelManager.instance.Campaign[CampaignNumber].StealthCompleted)
				stars++;
			if(LevelManager.instance.Campaign[CampaignNumber].SpeedCompleted)
				stars++;

			Star_1.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f);
			Star_2.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f);
			Star_3.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f);



			if(stars >= 1) Star_1.GetComponent<Image>().color = Color.white;
			if(stars >= 2) Star_2.GetComponent<Image>().color = Color.white;
			if(stars >= 3) Star_3.GetComponent<Image>().color = Color.white;
		}
	}

	public void ButtonClick()
    {
        // The selection goes to the menu first so that the redraw on the next line sees the new
        // SelectedButton.
        ML.SelectedCampaign(CampaignNumber);
        ML.UpdateLevelSelectionMenu();
    }

    public void SetUnlocked()
    {
        Background.color = UnlockedColor;
        CampaignNumberText.text = (CampaignNumber + 1).ToString();
		SelectionCircle.gameObject.SetActive(false);

		locked = false;
	}

	public void SetLocked()
    {
        Background.color = LockedColor;
        // A locked tile shows no number; SetUnlocked writes it back.
        CampaignNumberText.text = string.Empty;

		SelectionCircle.gameObject.SetActive(false);

		locked = true;
	}

	public void SetSelected()
    {
	    if (levelSelectionMenu == null)
	    {
	        levelSelectionMenu = FindObjectOfType(typeof (LevelSelectionMenu)) as LevelSelectionMenu;
	    }

        // UpdateLevelSelectionMenu calls SetUnlocked just before this, which clears locked, so
        // calls from there take the unlocked branch.
        if (locked)
        {
            levelSelectionMenu.PlayButton.interactable = false;
            SelectionCircle.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        }
        else
        {
            Background.color = SelectedColor;
            levelSelectionMenu.PlayButton.interactable = true;
            SelectionCircle.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }

        SelectionCircle.gameObject.SetActive(true);

        // Spins the circle one full turn every 4 seconds, forever; SetPlayed kills it, and calling
        // SetSelected again replaces it.
        if(tween != null)
			tween.Kill();
        tween = SelectionCircle.DORotate(new Vector3(0, 0, -360), 4f).SetRelative().SetLoops(-1, LoopType.Restart);
    }

	public void SetPlayed()
    {
        Background.color = PlayedColor;
		
        locked = false;
		
        SelectionCircle.gameObject.SetActive(false);
		
        if(tween != null)
			tween.Kill();
	}
}
