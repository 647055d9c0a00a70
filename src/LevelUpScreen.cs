/*
 * Shows the level-up popup with the new level and reward; closing it refreshes the top bar and the
 * new-content badge.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpScreen : MonoBehaviour {
	public Text LevelText;
	public Text RewardText;

	public void ShowLevelUp(int level, int reward)
	{
		gameObject.SetActive(true);

		LevelText.text = "Level " + level.ToString();
		RewardText.text = "+" + reward.ToString();
	}

	public void CloseLevelUp()
	{
		gameObject.SetActive(false);
		MenuManager.instance.UpdateTopbar();
		MenuManager.instance.menuBar.CheckNewContent();

		if (Account.instance.PlayerLevel < Account.instance.MaxLevel)
		{
			// Level 1 reads entry 0 of ExperienceList; at MaxLevel no check is made.
			var exp = Database.instance.ExperienceList[Account.instance.PlayerLevel-1];

			Account.instance.CheckExperience(exp);
		}
		}
}
