/*
 * Displays one objective line in the UI: label, subtext, a completion check and an optional
 * progress counter, with the current objective drawn white and others grey.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveEntry : MonoBehaviour 
{
	public Text Label;
	public Text SubText;
	public GameObject CheckEmpty;
	public GameObject CheckFull;
	public Text curObjectiveText;

	public void SetEntry(string text, string subtext = "")
	{
		Label.text = text;
		SubText.text = subtext;

		// Both overloads clear the check so a reused entry starts uncompleted.
		CheckFull.SetActive(false);
	}

	public void SetEntry(int curIndex, int maxIndex, string text, string subtext = "")
	{
		Label.text = text;
		SubText.text = subtext;

		CheckFull.SetActive(false);

		// curIndex is zero-based while maxIndex is shown as is; curIndex 0 with maxIndex 3 shows
		// 1/3.
		curObjectiveText.text = (curIndex + 1).ToString() + "/" + maxIndex;
	}

	public void UpdateSubText(string text)
	{
		SubText.text = text;
	}

	public void SetCompleted()
	{
		CheckFull.SetActive(true);
	}



	public void SetCurrent()
	{
		Label.color = Color.white;
		SubText.color = Color.white;
	}

	public void UnsetCurrent()
	{
		Label.color = Color.grey;
		SubText.color = Color.grey;
	}
}
