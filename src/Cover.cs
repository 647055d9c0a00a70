/*
 * Reports entering and leaving this cover's trigger to CoverManager.instance.
 */
using UnityEngine;

public class Cover : MonoBehaviour 
{
	public bool Jumpable;

	void OnTriggerEnter()
	{
		CoverManager.instance.SetCover(this);
	}

	void OnTriggerExit()
	{
		CoverManager.instance.RemoveCover(this);
	}
}
