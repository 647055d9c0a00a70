/*
 * Holds a room's objective sets and enemies. ResetRoom moves the player to the current set's
 * spawn, resets both radars, and adds every enemy back to them unalerted.
 */
using UnityEngine;
using System.Collections.Generic;

public class Room : MonoBehaviour 
{
	public List<ObjectiveSet> ObjectiveSets = new List<ObjectiveSet>();
	public ObjectiveSet currentObjectiveSet;

	public List<Enemy> Enemies = new List<Enemy>();

	/// <summary>
	/// Needs currentObjectiveSet: the player starts at its spawn point.
	/// </summary>
	public void ResetRoom()
	{
		GameManager.instance.player.transform.position = currentObjectiveSet.SpawnPoint.position;
		GameManager.instance.player.transform.rotation = currentObjectiveSet.SpawnPoint.rotation;

		// The radars are reset before the enemies are added, so each radar holds only this room's
		// enemies.
		UIManager.instance.firstRadar.ResetRadar();
		UIManager.instance.secondRadar.ResetRadar();

		int index;
		foreach (var enemy in Enemies)
		{
			enemy.alerted = false;

			UIManager.instance.firstRadar.SetEnemy(enemy.transform, out index);
			UIManager.instance.secondRadar.SetEnemy(enemy.transform, out index);
		}
	}

	public void AlertEnemies()
	{
		foreach (var enemy in Enemies)
		{
			enemy.alerted = true;
		}
	}
}
