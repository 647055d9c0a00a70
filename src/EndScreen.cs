/*
 * Shows itself with a won or failed message; CloseEndScreen hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndScreen : MonoBehaviour 
{
	public Text ResultText;

	public void ShowResult(bool won)
	{
		gameObject.SetActive(true);

		ResultText.text = won ? "Mission complete" : "Mission failed";
	}

	public void CloseEndScreen()
	{
		gameObject.SetActive(false);
	}
}
