using UnityEngine;
using System.Collections.Generic;

public class ObjectiveManager : MonoBehaviour 
{
	public static ObjectiveManager instance;

	public ObjectiveSet.Objective curObjective;

	// The HUD's pool of entries, one an objective.
	public List<ObjectiveEntry> Entries = new List<ObjectiveEntry>();
	public GameObject PauseObjectives;

	public void Init()
	{
		instance = this;
	}

	/// <summary>
	/// Shows each objective of the set with its counter; the first is the current one.
	/// </summary>
	public void SetObjectives(ObjectiveSet set)
	{
		ClearObjectives();

		for (int i = 0; i < set.Objectives.Count; i++)
		{
			Entries[i].gameObject.SetActive(true);
			Entries[i].SetEntry(i, set.Objectives.Count, set.Objectives[i].Description);

			if (i == 0)
			{
				Entries[i].SetCurrent();
			}
			else
			{
				Entries[i].UnsetCurrent();
			}
		}

		curObjective = set.Objectives[0];
	}

	public void ClearObjectives()
	{
		foreach (var entry in Entries)
		{
			entry.gameObject.SetActive(false);
		}

		curObjective = null;
	}

	public void ClosePauseObjectives()
	{
		PauseObjectives.SetActive(false);
	}
}
