/*
 * Holds the player's saved profile (currency, level, experience, settings) as a scene-wide
 * singleton and, in Awake, drives startup for the scene. Awake sets the static instance,
 * initialises Database, loads saved values from PlayerPrefs, calls Init on each manager it finds,
 * derives HighestLevelUnlocked from the campaign list and opens the menu. Save writes the same
 * PlayerPrefs keys that Load reads, then asks the player's customization and Database to save
 * their own data. The currency helpers change balances in memory only; CheckExperience is the one
 * that persists, by calling Save on a level-up.
 */
using UnityEngine;
using System.Collections.Generic;

public class Account : MonoBehaviour 
{
	/// <summary>
	/// Set first in Awake, before Load or any manager Init runs.
	/// </summary>
	public static Account instance;

	public string PackageName;
	public string AdmobID;   
    public string UnibillID;
    public string AnalyticsID;
    public string PushNotificationKey;
	
	/// <summary>
	/// Refreshed by SetWeaponInventory to the unlocked weapon with the largest Database index; left
	/// unchanged when no weapon is unlocked.
	/// </summary>
	public Weapon highestWeapon;

	/// <summary>
	/// Index of the first locked campaign entry, computed in Awake; keeps its serialized value if
	/// every entry is unlocked.
	/// </summary>
	public int HighestLevelUnlocked;
	
	public int CampaignLevel;

	public int PlayerLevel;
	/// <summary>
	/// Reaching exactly this level in CheckExperience gives the larger level-up gift of 10 instead
	/// of 2.
	/// </summary>
	public int MaxLevel = 20;
	public int Experience;
	public int SoftCurrency;
	public int HardCurrency;

	public bool MuteMusic;
	public bool MuteSound;

	public int BodyArmor;

	/// <summary>
	/// NonSerialized, so the scene never overrides the coded 2; Load then replaces it with the
	/// saved value, which also defaults to 2.
	/// </summary>
	[System.NonSerialized]
	public float AimingSensitivity = 2f;

	public int AskForRatingCounter;

	/// <summary>
	/// Not stored in PlayerPrefs; Load forces it back to true on every load.
	/// </summary>
	public bool UnlimitedAmmo = true;

	/// <summary>
	/// Indices into Database.instance.Weapons, rebuilt in ascending order by SetWeaponInventory.
	/// </summary>
	public List<int> WeaponInventory = new List<int>();

	void Awake()
	{
		instance = this;
		
		// Database gets its Init ahead of Load; Load ends with SetWeaponInventory, which reads
		// Database.instance.Weapons.
		if (GameObject.FindObjectOfType(typeof(Database)) != null)
   		{
			((Database)GameObject.FindObjectOfType(typeof(Database))).Init();
		}

		Load();
		
		if (GameObject.FindObjectOfType(typeof(UIManager)) != null)
		{
			((UIManager)GameObject.FindObjectOfType(typeof(UIManager))).Init();
		}
		
		// Each remaining component is set up only if one exists in the scene, in this fixed order;
		// a missing one is skipped without error.
		if (GameObject.FindObjectOfType(typeof(GameManager)) != null)
			{
				((GameManager)GameObject.FindObjectOfType(typeof(GameManager))).Init();
			}		
			
			if (GameObject.FindObjectOfType(typeof(LevelSelect)) != null)
			{
				((LevelSelect)GameObject.FindObjectOfType(typeof(LevelSelect))).Init();
			}

			if (GameObject.FindObjectOfType(typeof(CoverManager)) != null)
			{
				((CoverManager)GameObject.FindObjectOfType(typeof(CoverManager))).Init();
			}

			if (GameObject.FindObjectOfType(typeof(SpawnManager)) != null)
   			{
				((SpawnManager)GameObject.FindObjectOfType(typeof(SpawnManager))).Init();
			}

			if (GameObject.FindObjectOfType(typeof(SoundManager)) != null)
   			{
				((SoundManager)GameObject.FindObjectOfType(typeof(SoundManager))).Init();
			}

			if (GameObject.FindObjectOfType(typeof(LevelManager)) != null)
   			{
				((LevelManager)GameObject.FindObjectOfType(typeof(LevelManager))).Init();
			}

			if (GameObject.FindObjectOfType(typeof(ObjectiveManager)) != null)
   			{
				((ObjectiveManager)GameObject.FindObjectOfType(typeof(ObjectiveManager))).Init();
			}

			if (GameObject.FindObjectOfType(typeof(UIManager)) != null)
   			{
				((UIManager)GameObject.FindObjectOfType(typeof(UIManager))).Init();
			}
				
			if (GameObject.FindObjectOfType(typeof(MenuManager)) != null)
   			{
				((MenuManager)GameObject.FindObjectOfType(typeof(MenuManager))).Init();
			}

			if (GameObject.FindObjectOfType(typeof(WeaponDealer)) != null)
   			{
				((WeaponDealer)GameObject.FindObjectOfType(typeof(WeaponDealer))).Init();
			}

			if (GameObject.FindObjectOfType(typeof(ConfirmPurchase)) != null)
   			{
				((ConfirmPurchase)GameObject.FindObjectOfType(typeof(ConfirmPurchase))).Init();
			}

			if (GameObject.FindObjectOfType(typeof(CustomizeMenu)) != null)
   			{
				((CustomizeMenu)GameObject.FindObjectOfType(typeof(CustomizeMenu))).Init();
			}

			if (GameObject.FindObjectOfType(typeof(PlayerCustomization)) != null)
   			{
				((PlayerCustomization)GameObject.FindObjectOfType(typeof(PlayerCustomization))).SetCharacter();
			}

			if (GameObject.FindObjectOfType(typeof(UnibillManager)) != null)
   			{
				((UnibillManager)GameObject.FindObjectOfType(typeof(UnibillManager))).Init();
			}

			if (GameObject.FindObjectOfType(typeof(FadeManager)) != null)
   			{
				((FadeManager)GameObject.FindObjectOfType(typeof(FadeManager))).Init();
			}

			// Scans campaign entries in order and stops at the first locked one; e.g. entries
			// unlocked, unlocked, locked give HighestLevelUnlocked = 2.
			for (int i = 0; i < LevelManager.instance.Campaign.Count; i++)
			{
				if (!LevelManager.instance.Campaign[i].Unlocked)
				{
					HighestLevelUnlocked = i;
					break;
				}
			}

			// Runs last, after every component above has had its Init.
			MenuManager.instance.ShowMenu();
	}

	public void Save()
	{
		// Each key and type here matches what Load reads back.
		PlayerPrefs.SetInt("CampaignLevel", CampaignLevel);
		PlayerPrefs.SetInt("SoftCurrency", SoftCurrency);
		PlayerPrefs.SetInt("HardCurrency", HardCurrency);
		PlayerPrefs.SetInt("PlayerLevel", PlayerLevel);
		PlayerPrefs.SetInt("Experience", Experience);

		PlayerPrefs.SetFloat("AimingSensitivity", AimingSensitivity);
		
		// Bools are stored as 0 or 1 ints; Load turns them back with Convert.ToBoolean, where any
		// nonzero value reads as true.
		PlayerPrefs.SetInt("MuteMusic", System.Convert.ToInt32(MuteMusic));
		PlayerPrefs.SetInt("MuteSound", System.Convert.ToInt32(MuteSound));

		PlayerPrefs.SetInt("BodyArmor", BodyArmor);

		PlayerPrefs.SetInt("AskForRatingCounter", AskForRatingCounter);

		// Needs a running GameManager with a player, since customization and Database data are
		// saved through their instances here.
		GameManager.instance.player.myCustomization.Save();

		Database.instance.Save();
	}

	public void Load()
	{
		CampaignLevel = PlayerPrefs.GetInt("CampaignLevel", 0);
		SoftCurrency = PlayerPrefs.GetInt("SoftCurrency", 0);
		HardCurrency = PlayerPrefs.GetInt("HardCurrency", 0);
		// A fresh profile starts at PlayerLevel 1; every other int defaults to 0.
		PlayerLevel = PlayerPrefs.GetInt("PlayerLevel", 1);
		Experience = PlayerPrefs.GetInt("Experience", 0);
		AimingSensitivity = PlayerPrefs.GetFloat("AimingSensitivity", 2f);

		MuteMusic = System.Convert.ToBoolean(PlayerPrefs.GetInt("MuteMusic", 0));
		MuteSound = System.Convert.ToBoolean(PlayerPrefs.GetInt("MuteSound", 0));

		BodyArmor = PlayerPrefs.GetInt("BodyArmor", 0);

		AskForRatingCounter = PlayerPrefs.GetInt("AskForRatingCounter", 0);

		UnlimitedAmmo = true;

		SetWeaponInventory();
	}

	public void SetWeaponInventory()
	{
		// Cleared first so repeated calls don't duplicate indices.
		WeaponInventory.Clear();

		for (int i = 0; i < Database.instance.Weapons.Count; i++)
		{
			if (Database.instance.Weapons[i].Unlocked)
			{
				WeaponInventory.Add(i);

				// Overwritten on each unlocked hit, so after the loop it holds the last one; e.g.
				// unlocked indices 0, 2 and 5 give inventory [0, 2, 5] and highestWeapon =
				// Weapons[5].
				highestWeapon = Database.instance.Weapons[i];
			}
		}
	}

	//Currency///////////
	public void CheckExperience(int target)
	{
		// Grants at most one level per call: Experience 250 with target 100 raises the level by
		// one and leaves Experience 150; using the surplus needs another call.
		if (Experience >= target)
		{
			PlayerLevel++;

			Experience -= target;

			// Reaching MaxLevel (20 by default) gives 10 hard currency, any other level 2.
			var gift = PlayerLevel == MaxLevel ? 10 : 2;

			HardCurrency += gift;

			// Persisted here, unlike the plain currency helpers below, which leave saving to the
			// caller.
			Save();

			MenuManager.instance.ShowLevelUp(PlayerLevel, gift);

			Database.instance.CheckNewContent();
		}
	}

	public void IncreaseHardCurrency(int Amount)
	{
		HardCurrency += Amount;
	}

	public void DecreaseHardCurrency(int Amount)
	{
		// Subtracts with no balance check, so the caller must confirm the player can afford the
		// amount; the buy sound plays on every call.
		HardCurrency -= Amount;

		SoundManager.instance.PlayBuySound();
	}

	public void IncreaseSoftCurrency(int Amount)
	{
		SoftCurrency += Amount;
	}

	public void DecreaseSoftCurrency(int Amount)
	{
		SoftCurrency -= Amount;

		SoundManager.instance.PlayBuySound();
	}

	/// <summary>
	/// Integer division on the parameter, which shadows the SoftCurrency field; the field is
	/// neither read nor changed. Example: 10 soft converts to 3 hard and the remainder 1 is
	/// dropped.
	/// </summary>
	public int ConvertSoftToHardCurrency(int SoftCurrency)
	{
		return SoftCurrency / 3;
	}
	/////////////////////
} 
