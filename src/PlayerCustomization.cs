/*
 * Keeps the equipped clothing, hat, glasses and weapon indices, loads and saves them through
 * PlayerPrefs, and shows the matching model of each kind. SetCharacter loads and then shows;
 * CustomizeCharacter only sets and shows.
 */
using UnityEngine;

public class PlayerCustomization : MonoBehaviour 
{
	public int EquippedClothing;
	public int EquippedHat;
	public int EquippedGlasses;
	public int EquippedWeapon;

	// The models of each kind, one of which is shown.
	public GameObject[] Clothing;
	public GameObject[] Hats;
	public GameObject[] Glasses;
	public GameObject[] Weapons;

	/// <summary>
	/// Loads the saved choice, the scene's values being the defaults, and shows it.
	/// </summary>
	public void SetCharacter()
	{
		// A missing key keeps the current value, so a first run uses the scene's indices.
		EquippedClothing = PlayerPrefs.GetInt("EquippedClothing", EquippedClothing);
		EquippedHat = PlayerPrefs.GetInt("EquippedHat", EquippedHat);
		EquippedGlasses = PlayerPrefs.GetInt("EquippedGlasses", EquippedGlasses);
		EquippedWeapon = PlayerPrefs.GetInt("EquippedWeapon", EquippedWeapon);

		CustomizeCharacter(EquippedClothing, EquippedHat, EquippedGlasses, EquippedWeapon);
	}

	public void Save()
	{
		PlayerPrefs.SetInt("EquippedClothing", EquippedClothing);
		PlayerPrefs.SetInt("EquippedHat", EquippedHat);
		PlayerPrefs.SetInt("EquippedGlasses", EquippedGlasses);
		PlayerPrefs.SetInt("EquippedWeapon", EquippedWeapon);
	}

	/// <summary>
	/// Sets the fields without saving; Save must follow for the choice to last.
	/// </summary>
	public void CustomizeCharacter(int clothing, int hat, int glasses, int weapon)
	{
		EquippedClothing = clothing;
		EquippedHat = hat;
		EquippedGlasses = glasses;
		EquippedWeapon = weapon;

		ShowOnly(Clothing, clothing);
		ShowOnly(Hats, hat);
		ShowOnly(Glasses, glasses);
		ShowOnly(Weapons, weapon);
	}

	/// <summary>
	/// Activates the model at index and hides all the others; an index outside the array, such as 3
	/// for three models, hides them all.
	/// </summary>
	void ShowOnly(GameObject[] models, int index)
	{
		for (int i = 0; i < models.Length; i++)
		{
			models[i].SetActive(i == index);
		}
	}
}
