using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Shows MenuManager's loading screen for a fake load; registers itself, nothing calls an Init.
/// </summary>
public class LoadingScreen : MonoBehaviour 
{
	public static LoadingScreen Instance;

	public float LoadTime = 1f;

	void Awake()
	{
		Instance = this;
	}

	public void LoadFake(Action onLoaded)
	{
		StartCoroutine(Load(onLoaded));
	}

	IEnumerator Load(Action onLoaded)
	{
		MenuManager.instance.LoadingScreen.SetActive(true);

		yield return new WaitForSeconds(LoadTime);

		MenuManager.instance.LoadingScreen.SetActive(false);

		onLoaded();
	}
}
