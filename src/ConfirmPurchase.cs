/*
 * Holds a static instance, which Init sets, and nothing else.
 */
using UnityEngine;

public class ConfirmPurchase : MonoBehaviour 
{
	public static ConfirmPurchase instance;

	public void Init()
	{
		instance = this;
	}
}
