/*
 * Tracks the player's cover state, held weapon and firing. It shows or hides the cover-jump button
 * as cover changes, and takes its weapon from Database by PlayerCustomization's equipped index.
 */
using UnityEngine;

public class Player : MonoBehaviour 
{
	public Camera mainCam;
	public PlayerCustomization myCustomization;
	public PlayerController playerController;
	public AnimationCharacter animationCharacter;
	public WeaponModel weaponModel;

	public Weapon currentWeapon;
	public bool inCover;

	public void EnterCover()
	{
		inCover = true;

		// Needs CoverManager.instance.currentCover to be set before this call.
		if (CoverManager.instance.currentCover.Jumpable)
		{
			UIManager.instance.CoverJumpButton.SetActive(true);
		}
	}

	public void ExitCover()
	{
		inCover = false;

		UIManager.instance.CoverJumpButton.SetActive(false);
	}

	/// <summary>
	/// The player holds the equipped weapon.
	/// </summary>
	public void SetData()
	{
		currentWeapon = Database.instance.Weapons[myCustomization.EquippedWeapon];
	}

	public void ResetData()
	{
		ExitCover();
		StopFiring();
		SetData();
	}

	/// <summary>
	/// The fire button's click.
	/// </summary>
	public void Fire()
	{
		weaponModel.FireWeapon();
	}

	public void StopFiring()
	{
		// Stops coroutines started under the name fire, then hides the muzzle.
		weaponModel.StopCoroutine("fire");
		weaponModel.Muzzle.gameObject.SetActive(false);
	}

	public void PickupWeapon(Weapon weapon, out bool picked)
	{
		// Picking up the weapon already held changes nothing and reports false.
		picked = weapon != currentWeapon;

		if (picked)
		{
			currentWeapon = weapon;
		}
	}
}
