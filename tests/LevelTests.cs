/*
 * Checks the level selection menu, level loading, the in-level radar and the tutorial by reading
 * shown texts, image colours, fill amounts and transforms after taps. The profile given to
 * StartMenu sets the campaign level, weapon upgrades and equipped weapon, and the expected texts
 * and colours follow from those values. The tutorial test walks the triggers and kills in order,
 * and each stage depends on the ones before it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	/// <summary>
	/// Returns the Image on the named active object; the tests use it for colours and fill amounts.
	/// </summary>
	static Image ImageOf(string name)
	{
		return GameObject.Find(name).GetComponent<Image>();
	}

	[Fact]
	public void LevelSelectShowsTheSavedLevelSelectedAmongPlayedAndLocked()
	{
		// With CampaignLevel=1 the second level is selected: the first is shown as played in grey,
		// the second green, and the third locked in black with an empty number.
		StartMenu("NoRate=1", "CampaignLevel=1");
		Tap("MenuBar.Play");

		Assert.Equal("Warehouse", TextOf("LevelName"));
		Assert.Equal(new[] { "1", "2", "" }, new[] { TextOf("Number1"), TextOf("Number2"), TextOf("Number3") });
		Assert.Equal(Color.grey, ImageOf("Background1").color);
		Assert.Equal(Color.green, ImageOf("Background2").color);
		Assert.Equal(Color.black, ImageOf("Background3").color);
		Assert.Equal(-150, GameObject.Find("DragableWindow").transform.localPosition.x);
		Assert.Equal(0.16f, ImageOf("DifficultyStar1").fillAmount);
		Assert.Equal("3.000", TextOf("Reward"));
		Assert.Equal("700", TextOf("RecommendedPower"));
		Assert.Equal("600", TextOf("CurrentPower"));
		// With a current power of 600 against a recommended 700, the power text is red.
		Assert.Equal(Color.red, GameObject.Find("CurrentPower").GetComponent<Text>().color);
		Assert.Equal("- Take the documents", TextOf("Objective2"));
		// This level lists two objectives, so the third entry stays hidden.
		Assert.False(Shown("Objective3"));

		var ring = GameObject.Find("SelectionCircle2").transform;
		var angle = ring.eulerAngles.z;
		Engine.Run(0.5f);
		// (start − now + 360) % 90 equals 45 to one decimal, so in half a second the ring turned
		// 45 degrees toward negative z, give or take whole quarter turns.
		Assert.Equal(45, (angle - ring.eulerAngles.z + 360) % 90, 1);
		NoErrors();
	}

	[Fact]
	public void ButtonClickSelectsALevelAndStarsShowTheModesCompleted()
	{
		StartMenu("NoRate=1", "CampaignLevel=1");
		// Clicking button 1 changes the selection away from the saved level to Harbour.
		Tap("MenuBar.Play", "LevelSelectionButton1.ButtonClick");

		Assert.Equal("Harbour", TextOf("LevelName"));
		Assert.Equal(Color.green, ImageOf("Background1").color);
		Assert.Equal(Color.white, ImageOf("Background2").color);
		// Star1_2 is white and Star1_3 is not, which marks which modes of that level were
		// completed.
		Assert.Equal(Color.white, ImageOf("Star1_2").color);
		Assert.NotEqual(Color.white, ImageOf("Star1_3").color);
		Assert.Equal(Color.white, ImageOf("StealthStar").color);
		Assert.Equal(Color.green, GameObject.Find("CurrentPower").GetComponent<Text>().color);
	}

	[Fact]
	public void SavedLevelPastTheLastSelectsTheLastWhichStaysLockedAndDoesNotPlayButTheTutorialDoes()
	{
		// CampaignLevel=9 is past the last of the three levels, so the last, Rooftops, is selected
		// but stays locked.
		StartMenu("NoRate=1", "CampaignLevel=9");
		Tap("MenuBar.Play");
		Assert.Equal("Rooftops", TextOf("LevelName"));
		Assert.Equal(Color.black, ImageOf("Background3").color);

		// Play on a locked level keeps the menu open and does not start the game.
		Tap("MenuBar.Play");
		Assert.True(Shown("LevelSelectionMenu"));
		Assert.False(GameManager.instance.GameStarted);

		// The tutorial plays even with the saved level out of range.
		Tap("LevelSelectionMenu.SelectTutorial", "MenuBar.Play");
		Assert.True(GameManager.instance.GameIsTutorial && GameManager.instance.GameStarted);
		NoErrors();
	}

	[Fact]
	public void PowerIsClampedToItsCeiling()
	{
		// Upgrade levels of 20 would exceed the ceiling, so the power shown is clamped to 900.
		StartMenu("NoRate=1", "Weapon0DamageUpgrade=20", "Weapon0SpeedUpgrade=20");
		Tap("MenuBar.Play");

		Assert.Equal("900", TextOf("CurrentPower"));
	}

	[Fact]
	public void PlayingALevelLoadsThenStartsItsRoom()
	{
		StartMenu("NoRate=1", "CampaignLevel=1", "EquippedWeapon=2");
		Tap("MenuBar.Play");
		// Scenes.Tap starts the level without running time, so at 0.5 s the loading screen is
		// caught with its fill between 0.3 and 0.7.
		Scenes.Tap("MenuBar.Play");
		Engine.Run(0.5f);

		Assert.True(Shown("LoadingScreen"));
		Assert.False(Shown("MenuBar") || Shown("LevelSelectionMenu"));
		Assert.InRange(ImageOf("LoadingAnimation").fillAmount, 0.3f, 0.7f);
		Assert.StartsWith("Tip:", TextOf("LoadingScreenTip"));

		// After 1.5 s in total the loading is done and Room2 has started with the equipped
		// Weapons[2].
		Engine.Run(1);
		var player = GameManager.instance.player;
		Assert.False(Shown("LoadingScreen"));
		Assert.True(GameManager.instance.GameStarted);
		Assert.Equal(GameObject.Find("Room2Spawn").transform.position, player.transform.position);
		Assert.Same(Database.instance.Weapons[2], player.currentWeapon);
		Assert.Equal("1/2", TextOf("Counter1"));
		Assert.Equal("2/2", TextOf("Counter2"));
		// The first objective is current and shown white, and the second is still grey.
		Assert.Equal(Color.white, GameObject.Find("Label1").GetComponent<Text>().color);
		Assert.Equal(Color.grey, GameObject.Find("Label2").GetComponent<Text>().color);
		Assert.Equal(2, UIManager.instance.firstRadar.Blips.Count);
		Assert.Equal(2, UIManager.instance.secondRadar.Blips.Count);
		Assert.True(Shown("FirstRadarExit"));
		Assert.True(Printed("Analytics screen hit: Game"));
		NoErrors();
	}

	[Fact]
	public void RadarScalesAndClampsDistancesAndMarksOnlyTriggerAndItemObjectives()
	{
		StartLevel();
		var radar = UIManager.instance.firstRadar;
		var player = GameManager.instance.player.transform.position;
		// Enemy 1 goes 50 units ahead, and enemy 2 goes 30000 units to the left to test clamping.
		GameObject.Find("Room1Enemy1").transform.position = player + new Vector3(0, 0, 50);
		GameObject.Find("Room1Enemy2").transform.position = player + new Vector3(-30000, 0, 0);
		Engine.Step();

		// 50 units ahead maps to 0.2 on y, which is 0.004 per unit, and the far enemy is clamped
		// to −50 on x.
		Assert.Equal(new Vector3(0, 0.2f, 0), radar.Blips[0].image.transform.localPosition);
		Assert.Equal(new Vector3(-50, 0, 0), radar.Blips[1].image.transform.localPosition);
		// The door is 40 ahead.
		Assert.Equal(new Vector3(0, 0.16f, 0), radar.Exit.transform.localPosition);

		// A killed blip turns black and its view cone is hidden.
		radar.EnemyKilled(1);
		Assert.Equal(Color.black, radar.Blips[1].image.color);
		Assert.False(radar.Blips[1].cone.gameObject.activeSelf);

		var objectives = LevelManager.instance.currentRoom.currentObjectiveSet.Objectives;
		ObjectiveManager.instance.curObjective = objectives[1];
		Engine.Step();
		// At the same scale the second objective's marker is 5 units across and 50 ahead.
		Assert.Equal(new Vector3(0.02f, 0.2f, 0), radar.Exit.transform.localPosition);

		// A KillEnemies objective has no place to mark, so the exit marker is hidden.
		objectives[1].objectiveType = ObjectiveSet.ObjectiveTypes.KillEnemies;
		Engine.Step();
		Assert.False(radar.Exit.gameObject.activeSelf);
	}

	[Fact]
	public void TutorialStepsThroughItsStagesOnTriggersAndTheThirdKill()
	{
		StartMenu("NoRate=1");
		Tap("MenuBar.Play", "LevelSelectionMenu.SelectTutorial");
		var ring = GameObject.Find("TutorialSelection").transform;
		var angle = ring.eulerAngles.z;
		Engine.Run(0.5f);
		Assert.Equal(45, (angle - ring.eulerAngles.z + 360) % 90, 1);

		Tap("MenuBar.Play");
		Assert.Same(LevelManager.instance.TutorialRoom, LevelManager.instance.currentRoom);
		Assert.Equal("Reach the door", TextOf("Label1"));

		Tap("TutorialTrigger1.OnTriggerEnter");
		Assert.True(Shown("LearnWalk"));
		Assert.False(Shown("FireButton"));
		// The tutorial panel pauses the game with time scale 0, and closing it restores 1;
		// entering the same trigger again opens nothing.
		Assert.Equal(0, Time.timeScale);
		Tap("Tutorial.CloseTutorial", "TutorialTrigger1.OnTriggerEnter");
		Assert.False(Shown("LearnWalk") || Shown("LearnStealth"));
		Assert.Equal(1, Time.timeScale);

		// Triggers 2 to 4 each open a panel that is closed in turn, after which the fire button is
		// available.
		Tap("TutorialTrigger2.OnTriggerEnter", "Tutorial.CloseTutorial", "TutorialTrigger3.OnTriggerEnter", "Tutorial.CloseTutorial", "TutorialTrigger4.OnTriggerEnter", "Tutorial.CloseTutorial");
		Assert.True(Shown("FireButton"));
		Tap("Tutorial.EnemyKilled", "Tutorial.EnemyKilled");
		Assert.False(Shown("LearnJump"));
		// Only the third kill shows LearnJump and makes the tutorial cover jumpable.
		Tap("Tutorial.EnemyKilled");
		Assert.True(Shown("LearnJump"));
		Assert.True(Tutorial.instance.cover.Jumpable);

		Tap("Tutorial.CloseTutorial", "TutorialTrigger5.OnTriggerEnter", "Tutorial.CloseTutorial", "TutorialTrigger6.OnTriggerEnter");
		Assert.True(Shown("LearnExit") && Shown("TutorialExit"));
		NoErrors();
	}
}
