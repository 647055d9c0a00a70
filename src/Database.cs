/*
 * Holds the weapon list and the experience table. Init numbers each weapon by its list position
 * and loads its unlock, new-content and upgrade state from PlayerPrefs, keeping the scene's values
 * where no key is saved. Save writes the same keys back.
 */
using UnityEngine;
using System.Collections.Generic;

public class Database : MonoBehaviour 
{
	public static Database instance;

	public List<Weapon> Weapons = new List<Weapon>();

	// Experience each player level needs, read at PlayerLevel-1.
	public List<int> ExperienceList = new List<int>();

	/// <summary>
	/// The scene's values are the defaults of the saved ones.
	/// </summary>
	public void Init()
	{
		instance = this;

		for (int i = 0; i < Weapons.Count; i++)
		{
			var weapon = Weapons[i];
			weapon.myIndex = i;

			// Keys are per index, for example Weapon2DamageUpgrade, so reordering Weapons moves
			// saved state to another weapon. Bools are stored as 0 or 1.
			weapon.Unlocked = System.Convert.ToBoolean(PlayerPrefs.GetInt("Weapon" + i + "Unlocked", System.Convert.ToInt32(weapon.Unlocked)));
			weapon.NewContent = System.Convert.ToBoolean(PlayerPrefs.GetInt("Weapon" + i + "NewContent", System.Convert.ToInt32(weapon.NewContent)));
			weapon.DamageUpgrade = PlayerPrefs.GetInt("Weapon" + i + "DamageUpgrade", weapon.DamageUpgrade);
			weapon.ClipSizeUpgrade = PlayerPrefs.GetInt("Weapon" + i + "ClipSizeUpgrade", weapon.ClipSizeUpgrade);
			weapon.SpeedUpgrade = PlayerPrefs.GetInt("Weapon" + i + "SpeedUpgrade", weapon.SpeedUpgrade);
			weapon.ReloadTimeUpgrade = PlayerPrefs.GetInt("Weapon" + i + "ReloadTimeUpgrade", weapon.ReloadTimeUpgrade);
		}
	}

	public void Save()
	{
		for (int i = 0; i < Weapons.Count; i++)
		{
			var weapon = Weapons[i];

			PlayerPrefs.SetInt("Weapon" + i + "Unlocked", System.Convert.ToInt32(weapon.Unlocked));
			PlayerPrefs.SetInt("Weapon" + i + "NewContent", System.Convert.ToInt32(weapon.NewContent));
			PlayerPrefs.SetInt("Weapon" + i + "DamageUpgrade", weapon.DamageUpgrade);
			PlayerPrefs.SetInt("Weapon" + i + "ClipSizeUpgrade", weapon.ClipSizeUpgrade);
			PlayerPrefs.SetInt("Weapon" + i + "SpeedUpgrade", weapon.SpeedUpgrade);
			PlayerPrefs.SetInt("Weapon" + i + "ReloadTimeUpgrade", weapon.ReloadTimeUpgrade);
		}
	}

	/// <summary>
	/// A locked weapon whose level the player has reached becomes new content.
	/// </summary>
	public void CheckNewContent()
	{
		foreach (var weapon in Weapons)
		{
			// This only sets the flag and never clears it: at player level 2, the level 2 weapon
			// is marked and the level 5 one is not.
			if (!weapon.Unlocked && Account.instance.PlayerLevel >= weapon.Level)
			{
				weapon.NewContent = true;
			}
		}
	}

	public void ResetAmmo()
	{
		foreach (var weapon in Weapons)
		{
			// Refills every weapon to its full ammo, for example 30 for the first.
			weapon.Ammo = weapon.FullAmmo;
		}
	}
}
