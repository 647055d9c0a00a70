/*
 * A weapon pickup that shows the mesh for its weapon and hands the weapon to the player on trigger
 * contact.
 */
using UnityEngine;

public class Loot : MonoBehaviour 
{
	Weapon myWeapon;
	public GameObject[] WeaponMeshes = new GameObject[13];

	public void SetLoot(Weapon weapon)
	{
		myWeapon = weapon;

		// Two weapon indices share one mesh through integer division: myIndex 4 and 5 both show
		// WeaponMeshes[2].
		var index = weapon.myIndex / 2;
		WeaponMeshes[index].SetActive(true);
	}

	void OnTriggerEnter()
	{
		PickupWeapon();
	}

	void PickupWeapon()
	{
		bool picked = false;
		GameManager.instance.player.PickupWeapon(myWeapon, out picked);

		// The pickup stays in the world when the player doesn't take it.
		if (picked)
		{
			Destroy(gameObject);
		}
	}

}
