/*
 * Shows and fades the four HUD indicators that point to where damage came from. GetDamage
 * classifies the source's position relative to the player as forward, left, back or right and
 * activates that indicator with a fresh start time; FixedUpdate then fades each active one over
 * two seconds and hides it at zero opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageDirectionHandler : MonoBehaviour {
	[System.Serializable]
	public class DamageDirection
	{
		public bool isActive;
		public Image image;
		public float startTime;
	}

	public DamageDirection damageForward;
	public DamageDirection damageLeft;
	public DamageDirection damageBack;
	public DamageDirection damageRight;

	void FixedUpdate() 
	{
		if (damageForward.isActive)
		{
			directionLogic(damageForward);
		}

		if (damageLeft.isActive)
		{
			directionLogic(damageLeft);
		}

		if (damageBack.isActive)
		{
			directionLogic(damageBack);
		}

		if (damageRight.isActive)
		{
			directionLogic(damageRight);
		}
	}

	void directionLogic(DamageDirection item)
	{
		// Opacity falls linearly from 1 to 0 over 2 seconds; e.g. 0.5 s after the hit it is 0.75.
		var opacity = 1f - ((Time.time - item.startTime) / 2f);

		if (opacity <= 0f)
		{
			RemoveDamageDirection(item);
		}

		item.image.color = new Color(item.image.color.r, item.image.color.g, item.image.color.b, opacity);
	}

	void SetDamageDirection(DamageDirection item)
	{
		// Hitting an already active direction again restarts its fade at full opacity.
		item.startTime = Time.time;
		item.image.gameObject.SetActive(true);
		item.isActive = true;
	}

	void RemoveDamageDirection(DamageDirection item)
	{
		item.image.gameObject.SetActive(false);
		item.isActive = false;
	}

	void ShowDamageDirection(Transform player, Transform source)
	{
		// Vector from source to player in the player's local space, so a source in front gives a
		// negative z.
		var heading = player.InverseTransformDirection(player.position - source.position);

		// dot is heading.z; a direction transform ignores scale, so heading's length equals
		// distance and comparing with distance/2 splits at 60 degrees from the forward or back
		// axis. A source 10 units straight ahead gives dot -10 < -5, showing damageForward; one to
		// the right gives negative x and damageRight. Values exactly on a boundary match no
		// branch.
		var dot = Vector3.Dot(Vector3.forward, heading);

		var distance = Vector3.Distance(source.position, player.position);

		if (dot < -distance / 2f)
		{
			SetDamageDirection(damageForward);
		}

		if (dot > -distance / 2f && dot < distance / 2f && heading.x > 0)
		{
			SetDamageDirection(damageLeft);
		}

		if (dot > distance / 2f)
		{
			SetDamageDirection(damageBack);
		}

		if (dot > -distance / 2f && dot < distance / 2f && heading.x < 0)
		{
			SetDamageDirection(damageRight);
		}
	}

	public void GetDamage(Transform player, Transform source)
	{
		ShowDamageDirection(player, source);
	}
}
