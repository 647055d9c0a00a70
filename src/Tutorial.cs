/*
 * Runs the tutorial as a fixed sequence of steps. ResetTutorial rewinds to LearnWalk; each
 * ShowNewTutorial shows the screen for the current step, applies that step's gameplay changes,
 * advances the step and pauses time, and CloseTutorial hides that screen and resumes. Steps are
 * triggered by TutorialTrigger objects and by the third enemy kill.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tutorial : MonoBehaviour 
{
	public static Tutorial instance;

	public enum TutorialState{LearnWalk, LearnStealth, LearnCover, LearnShoot, LearnJump, LearnSpeed, LearnExit}
	public TutorialState tutorialState;

	/// <summary>
	/// Indexed by TutorialState value, so entry order must follow the enum.
	/// </summary>
	public List<GameObject> TutorialScreens = new List<GameObject>();
	public bool cantLockon = true;
	public Cover cover;
	int deathCounter;
	public GameObject Exit;
	public void Awake()
	{
		instance = this;
	}

	public void ResetTutorial()
	{
		var triggers = GameObject.FindObjectsOfType(typeof(TutorialTrigger)) as TutorialTrigger[];

		foreach (var item in triggers)
		{
			item.ResetTrigger();
		}

		tutorialState = TutorialState.LearnWalk;
		deathCounter = 0;
		cantLockon = true;
		// Lock-on, cover jumping and the exit stay disabled until their steps enable them.
		cover.Jumpable = false;
		Exit.SetActive(false);
	}

	public void EnemyKilled()
	{
		deathCounter++; 
		// Fires once per reset: only the kill that brings the count to exactly 3 triggers it.
		if (deathCounter == 3)
		{
			ShowNewTutorial();
		}
	}

	public void ShowNewTutorial()
	{
		TutorialScreens[(int)tutorialState].SetActive(true);

		SetTutorialLogic();

		// Advanced after the logic runs, so SetTutorialLogic sees the step being shown.
		tutorialState += 1;

		// Game time stops until CloseTutorial.
		Time.timeScale = 0;
	}

	void SetTutorialLogic()
	{
		if (tutorialState == TutorialState.LearnWalk)
		{
			UIManager.instance.FireButton.SetActive(false);
		}

		if (tutorialState == TutorialState.LearnShoot)
		{
			UIManager.instance.FireButton.SetActive(true);
			cantLockon = false;
		}

		if (tutorialState == TutorialState.LearnJump)
		{
			cover.Jumpable = true;
		}

		if (tutorialState == TutorialState.LearnExit)
		{
			Exit.SetActive(true);
		}
	}

	public void CloseTutorial()
	{
		// The state has already moved on, so the shown screen is one back; e.g. showing LearnCover
		// (2) leaves the state at 3 and this hides screen 2.
		TutorialScreens[(int)tutorialState - 1].SetActive(false);

		Time.timeScale = 1;
	}
}
