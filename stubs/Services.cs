// Stand-ins for the services that the game calls: the analytics plugin (each hit is printed, not
// sent), the ad plugin's bundle id, and the billing plugin, whose store lists nothing and takes no
// payment.
using UnityEngine;

public class Analytics
{
	public static Analytics gua = new Analytics();

	public void sendAppScreenHit(string screen)
	{
		Engine.Print("Analytics screen hit: " + screen);
	}

	public void sendEventHit(string category, string action, string label, int value)
	{
		Engine.Print("Analytics event: " + category + ", " + action + ", " + label + ", " + value);
	}
}

public static class vg_interstitial
{
	public static string GBundleId
	{
		get { return Application.identifier; }
	}
}

public class UnibillManager : MonoBehaviour
{
	public static UnibillManager instance;

	public void Init()
	{
		instance = this;
	}

	public void OpenShop()
	{
		Engine.Print("Shop opened: the store lists no items");
	}

	public void CloseShop()
	{
		Engine.Print("Shop closed: nothing was paid");
	}
}
