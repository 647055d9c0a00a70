/*
 * Only publishes this component as the static instance when Init is called.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour 
{
	public static SpawnManager instance;

	public void Init()
	{
		instance = this;
	}
}
