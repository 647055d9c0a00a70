/*
 * Writes the soft and hard currency and the player level into its labels, each time it is enabled
 * and whenever UpdateTopBar is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_TopBar : MonoBehaviour 
{
	public Text SoftCurrencyText;
	public Text HardCurrencyText;
	public Text PlayerLevelText;

	void OnEnable()
	{
		UpdateTopBar();
	}

	public void UpdateTopBar()
	{
		SoftCurrencyText.text = MenuManager.instance.ConvertToSortedString(Account.instance.SoftCurrency);
		HardCurrencyText.text = MenuManager.instance.ConvertToSortedString(Account.instance.HardCurrency);
		PlayerLevelText.text = Account.instance.PlayerLevel.ToString();
	}
}
