using UnityEngine;
using System.Collections;

public class FadeManager : MonoBehaviour 
{
	public static FadeManager instance;

	public bool inTransition;
	public float FadeTime = 0.3f;

	int fades;

	/// <summary>
	/// Registers here too, since MenuManager.Init's first ShowMenu may already fade before
	/// Account.Awake calls Init.
	/// </summary>
	void Awake()
	{
		instance = this;
	}

	public void Init()
	{
		instance = this;
	}

	/// <summary>
	/// Fades the first group out and deactivates it while the second is activated and fades in;
	/// either may be null.
	/// </summary>
	public void DoFade(CanvasGroup fadeOut, CanvasGroup fadeIn)
	{
		StartCoroutine(Fade(fadeOut, fadeIn));
	}

	IEnumerator Fade(CanvasGroup fadeOut, CanvasGroup fadeIn)
	{
		fades++;
		inTransition = true;

		if (fadeIn != null)
		{
			fadeIn.alpha = 0;
			fadeIn.gameObject.SetActive(true);
		}

		for (float t = 0; t < FadeTime; t += Time.deltaTime)
		{
			if (fadeOut != null) fadeOut.alpha = 1 - t / FadeTime;
			if (fadeIn != null) fadeIn.alpha = t / FadeTime;

			yield return null;
		}

		if (fadeOut != null)
		{
			fadeOut.alpha = 0;
			fadeOut.gameObject.SetActive(false);
		}

		if (fadeIn != null) fadeIn.alpha = 1;

		fades--;
		inTransition = fades > 0;
	}
}
