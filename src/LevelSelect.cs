/*
 * Exposes the scene's LevelSelect through a static instance, set only when Init runs.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {
	public static LevelSelect instance;

	public void Init()
	{
		instance = this;
	}
}
