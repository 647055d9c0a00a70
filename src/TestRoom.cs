/*
 * Sets up a scene for playing one room directly: it initialises the core managers, takes the
 * room's first objective set, resets the room and marks the game started.
 */
using UnityEngine;

public class TestRoom : MonoBehaviour 
{
	public Room roomToPlay;

	void Awake()
	{
		((GameManager)GameObject.FindObjectOfType(typeof(GameManager))).Init();
		((UIManager)GameObject.FindObjectOfType(typeof(UIManager))).Init();
		((SoundManager)GameObject.FindObjectOfType(typeof(SoundManager))).Init();
		((SpawnManager)GameObject.FindObjectOfType(typeof(SpawnManager))).Init();
		((Database)GameObject.FindObjectOfType(typeof(Database))).Init();

		((CoverManager)GameObject.FindObjectOfType(typeof(CoverManager))).Init();

		// A room with no objective sets can't be started; the error is logged and the game stays
		// unstarted.
		if (roomToPlay.ObjectiveSets.Count == 0)
		{
			Debug.LogError("At least set 1 spawn/exit variation");
			return;
		}


		// Always the first set; further variations aren't picked here.
		roomToPlay.currentObjectiveSet = roomToPlay.ObjectiveSets[0];
		roomToPlay.ResetRoom();

		GameManager.instance.GameStarted = true;
	}

	void SetRoom()
	{

	}
}
