using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One spawn/exit variation of a room: where the player starts and what is to be done.
/// </summary>
[System.Serializable]
public class ObjectiveSet
{
	public enum ObjectiveTypes{EnterTrigger, PickUpItem, KillEnemies}

	[System.Serializable]
	public class Objective
	{
		public string Description;
		public ObjectiveTypes objectiveType;
		public GameObject Trigger;
		public GameObject Item;
	}

	public Transform SpawnPoint;
	public List<Objective> Objectives = new List<Objective>();
}
