/*
 * Holds the campaign's levels and the tutorial room, and starts one of them. SetCampaign or
 * SetTutorial resets the run's stats and passes a room and an objective set index to SetRoom.
 * SetRoom picks that set, has the room place the player, and has ObjectiveManager show the set's
 * objectives.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour 
{
	public static LevelManager instance;

	[System.Serializable]
	public class Level
	{
		public string Name;
		public bool Unlocked;
		public bool GunsBlazingCompleted;
		public bool StealthCompleted;
		public bool SpeedCompleted;
		public int BaseReward;
		public int RecommendedPower;
		public List<LevelRoom> Rooms = new List<LevelRoom>();
	}

	/// <summary>
	/// A room of a level and the index of the objective set it is played with.
	/// </summary>
	[System.Serializable]
	public class LevelRoom
	{
		public Room myRoom;
		public int ObjectiveSet;
	}

	[System.Serializable]
	public class CampaignStats
	{
		public bool won;
	}

	public List<Level> Campaign = new List<Level>();
	public Room TutorialRoom;

	public Room currentRoom;
	public CampaignStats campaignStats;

	public void Init()
	{
		instance = this;
	}

	public void SetCampaign()
	{
		// CampaignLevel indexes Campaign, and only the level's first room is played.
		var level = Campaign[Account.instance.CampaignLevel];

		campaignStats = new CampaignStats();

		SetRoom(level.Rooms[0].myRoom, level.Rooms[0].ObjectiveSet);
	}

	public void SetTutorial()
	{
		campaignStats = new CampaignStats();

		SetRoom(TutorialRoom, 0);
	}

	void SetRoom(Room room, int objectiveSet)
	{
		currentRoom = room;
		// The set must be chosen before ResetRoom, which reads its spawn point.
		currentRoom.currentObjectiveSet = room.ObjectiveSets[objectiveSet];
		currentRoom.ResetRoom();

		ObjectiveManager.instance.SetObjectives(currentRoom.currentObjectiveSet);
	}
}
