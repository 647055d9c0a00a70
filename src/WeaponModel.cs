/*
 * Flashes the muzzle object briefly for each shot, using a coroutine.
 */
using UnityEngine;
using System.Collections;

public class WeaponModel : MonoBehaviour 
{
	public Transform Muzzle;
	public ParticleSystem FireEffect;

	public void FireWeapon()
	{
		if (Muzzle == null)
		{
			return;
		}

		StartCoroutine("fire");
	}

	IEnumerator fire()
	{
		Muzzle.gameObject.SetActive(true);

		// WaitForSeconds uses scaled time, so the 0.075 s flash waits while Time.timeScale is 0.
		yield return new WaitForSeconds(0.075f);

		Muzzle.gameObject.SetActive(false);

		yield return 0;
	}
}
