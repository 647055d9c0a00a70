/*
 * Drives gameplay in a level through taps and simulated time, and checks the results through scene
 * objects, printed engine output and the singleton managers. Each test starts a level from a fresh
 * saved profile and covers one area: cover jumps, firing, loot, damage direction, death, mission
 * failure and retry, quitting, stopping, or the end screen. The Tap helper runs three seconds of
 * engine time after each step. A direct Scenes.Tap followed by Engine.Run lets a test look at
 * in-between states at exact times. Most tests end with NoErrors, so any printed line starting
 * with "Error" fails them.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
	[Fact]
	public void CoverShowsTheJumpButtonAndTheJumpWalksThePathTurnedWithThePlayer()
	{
		StartLevel();
		var player = GameManager.instance.player.transform;
		// Turning the player 90 degrees about y makes its forward +x, so the jump should land 4
		// units along x rather than z.
		player.eulerAngles = new Vector3(0, 90, 0);
		var start = player.position;

		Tap("Cover.OnTriggerEnter");
		Assert.True(GameManager.instance.player.inCover);
		Assert.True(Shown("CoverJumpButton"));

		// Scenes.Tap is used here instead of Tap so that no time passes, and the checks at 0.6 s
		// catch the jump in mid-air.
		Scenes.Tap("CoverManager.JumpCover");
		Assert.True(Printed("Animator Player: JumpCover"));
		Assert.False(Shown("CoverJumpButton"));
		Engine.Run(0.6f);
		Assert.True(CoverManager.instance.InTransition);
		Assert.True(player.position.y > 0);

		// After 3.6 s in total the transition must be over, with the player within 0.05 of start
		// plus 4 along x.
		Engine.Run(3);
		Assert.False(CoverManager.instance.InTransition);
		Assert.True(Vector3.Distance(start + new Vector3(4, 0, 0), player.position) < 0.05f);

		Tap("Cover.OnTriggerExit");
		Assert.False(GameManager.instance.player.inCover);
		NoErrors();
	}

	[Fact]
	public void FireFlashesTheMuzzleFor75MsAndStopFiringEndsIt()
	{
		StartLevel();
		var muzzle = GameManager.instance.player.weaponModel.Muzzle.gameObject;

		Scenes.Tap("FireButton.Press");
		Assert.True(muzzle.activeSelf);
		// At 0.06 s the flash is still lit, and at 0.08 s it is off, which brackets the 75 ms in
		// the test name.
		Engine.Run(0.06f);
		Assert.True(muzzle.activeSelf);
		Engine.Run(0.02f);
		Assert.False(muzzle.activeSelf);

		// No time runs between the press and StopFiring, so the muzzle must be turned off by the
		// stop itself rather than by the timer.
		Scenes.Tap("FireButton.Press");
		Scenes.Tap("Player.StopFiring");
		Assert.False(muzzle.activeSelf);
		NoErrors();
	}

	[Fact]
	public void LootGivesItsWeaponUnlessItIsHeld()
	{
		StartLevel();
		Assert.True(Shown("LootMesh0"));

		Tap("Loot.OnTriggerEnter");
		// Entering the first loot equips Weapons[1] and removes the loot from the scene.
		Assert.Same(Database.instance.Weapons[1], GameManager.instance.player.currentWeapon);
		Assert.False(Shown("Loot"));

		// Two weapons share a mesh; a loot of the weapon held stays.
		var loot = new GameObject("SecondLoot").AddComponent<Loot>();
		loot.WeaponMeshes[0] = new GameObject("Mesh0");
		loot.WeaponMeshes[12] = new GameObject("Mesh12");
		loot.WeaponMeshes[12].SetActive(false);
		// Weapon index 25 is expected to turn on mesh slot 12, which starts out inactive.
		loot.SetLoot(new Weapon { myIndex = 25 });
		Assert.True(loot.WeaponMeshes[12].activeSelf);
		// The loot now holds the weapon the player already carries, so entering it must leave it
		// in place.
		loot.SetLoot(Database.instance.Weapons[1]);
		Tap("SecondLoot.OnTriggerEnter");
		Assert.True(Shown("SecondLoot"));
		NoErrors();
	}

	[Fact]
	public void DamageShowsTheSideOfTheSourceAndFadesOverTwoSeconds()
	{
		StartLevel();
		var handler = Find<DamageDirectionHandler>();
		var player = GameManager.instance.player.transform;
		var source = new GameObject("Source").transform;
		var sides = new[] { "DamageForward", "DamageLeft", "DamageBack", "DamageRight" };
		// Each offset puts the source 10 units away in the direction of the side at the same
		// index.
		var offsets = new[] { new Vector3(0, 0, 10), new Vector3(-10, 0, 0), new Vector3(0, 0, -10), new Vector3(10, 0, 0) };

		for (int i = 0; i < 4; i++)
		{
			source.position = player.position + offsets[i];
			handler.GetDamage(player, source);
			Assert.True(Shown(sides[i]));
			Engine.Run(1.5f);
			// After 1.5 s of the fade the alpha is 0.25 to two decimals, and by 2.1 s the side
			// image is gone.
			Assert.Equal(0.25f, GameObject.Find(sides[i]).GetComponent<Image>().color.a, 2);
			Engine.Run(0.6f);
			Assert.False(Shown(sides[i]));
		}

		// Straight above: on the side band, but neither left nor right.
		source.position = player.position + new Vector3(0, 10, 0);
		handler.GetDamage(player, source);
		// DoesNotContain with Shown as the predicate checks that none of the four side images is
		// active.
		Assert.DoesNotContain(sides, Shown);
	}

	[Fact]
	public void DeathAlertsTheRoomSavesAndShowsFailed()
	{
		StartLevel();
		// Emptying the ammo and setting the currency first lets the test see the refill and the
		// save that death triggers.
		Database.instance.Weapons[0].Ammo = 0;
		Account.instance.SoftCurrency = 42;

		Tap("GameManager.PlayerKilled");
		Assert.True(LevelManager.instance.currentRoom.Enemies.TrueForAll(e => e.alerted));
		// Death refills the first weapon to 30 and writes the profile, so the temp prefs file
		// holds SoftCurrency=42.
		Assert.Equal(30, Database.instance.Weapons[0].Ammo);
		Assert.Contains("SoftCurrency=42", File.ReadAllLines(prefs));
		Assert.True(Printed("Analytics event: Player died, Room 0, , -1"));
		Assert.Equal("Mission failed", TextOf("ResultText"));
		Assert.False(Shown("InterfaceScreen"));
		Assert.False(GameManager.instance.GameStarted);
		NoErrors();
	}

	[Fact]
	public void MissionFailedDoesNotAlertAndRetryReloadsTheLevel()
	{
		// With CampaignLevel=1 the level's room is Room2, whose spawn the retry is checked
		// against.
		StartLevel("CampaignLevel=1");
		// Cover is entered before failing, so the retry below must also clear the cover jump
		// button.
		Tap("Cover.OnTriggerEnter", "GameManager.MissionFailed");
		Assert.False(LevelManager.instance.currentRoom.Enemies.Exists(e => e.alerted));
		Assert.Equal("Mission failed", TextOf("ResultText"));

		// The false after the colon is passed to ResetGame as its argument.
		Tap("GameManager.ResetGame:false");
		Assert.False(Shown("Loot") || Shown("EndScreen") || Shown("CoverJumpButton"));
		Assert.True(Shown("InterfaceScreen"));
		Assert.Equal(GameObject.Find("Room2Spawn").transform.position, GameManager.instance.player.transform.position);
		// The objective counter starts again at "1/2" after the reload.
		Assert.Equal("1/2", TextOf("Counter1"));
		Assert.True(GameManager.instance.GameStarted);
		NoErrors();
	}

	[Fact]
	public void RetryOrReplayOfTheTutorialStartsItAfresh()
	{
		StartMenu("NoRate=1");
		Tap("MenuBar.Play", "LevelSelectionMenu.SelectTutorial", "MenuBar.Play", "TutorialTrigger1.OnTriggerEnter", "Tutorial.CloseTutorial", "Tutorial.EnemyKilled");
		// Jumpable is set by hand so that the retry below can be seen to clear it.
		Tutorial.instance.cover.Jumpable = true;
		Tap("GameManager.PlayerKilled", "GameManager.ResetGame:false");

		// After a retry the tutorial room is current again and its cover is no longer jumpable.
		Assert.Same(LevelManager.instance.TutorialRoom, LevelManager.instance.currentRoom);
		Assert.False(Tutorial.instance.cover.Jumpable);
		Tap("TutorialTrigger1.OnTriggerEnter");
		Assert.True(Shown("LearnWalk"));
		Tap("Tutorial.CloseTutorial", "Tutorial.EnemyKilled", "Tutorial.EnemyKilled");
		Assert.False(Shown("LearnStealth"));

		// Quitting and reselecting the tutorial must restart it as well, so the first trigger
		// shows LearnWalk again.
		Tap("GameManager.PlayerKilled", "GameManager.QuitFromDeath", "LevelSelectionMenu.SelectTutorial", "MenuBar.Play", "TutorialTrigger1.OnTriggerEnter");
		Assert.True(Shown("LearnWalk"));
		NoErrors();
	}

	[Fact]
	public void QuitFromDeathGoesBackToLevelSelect()
	{
		StartLevel();
		Tap("GameManager.PlayerKilled", "GameManager.QuitFromDeath");

		Assert.True(Shown("LevelSelectionMenu") && Shown("MenuBar") && Shown("TopBar"));
		Assert.False(Shown("InterfaceScreen") || Shown("EndScreen"));
		NoErrors();
	}

	[Fact]
	public void StopGameClearsTheRadarsAndObjectivesAndNextCampaignStartsTheNextLevel()
	{
		StartLevel();
		// StopGame clears the first radar's blips, hides its exit marker and objective entries,
		// and drops the current objective.
		Tap("GameManager.StopGame");
		Assert.False(GameManager.instance.GameStarted);
		Assert.Empty(UIManager.instance.firstRadar.Blips);
		Assert.False(Shown("FirstRadarExit") || Shown("ObjectiveEntry1"));
		Assert.Null(ObjectiveManager.instance.curObjective);

		// NextCampaign with CampaignLevel 1 is expected to enter Room2, refill the emptied ammo
		// and reset the counter.
		Account.instance.CampaignLevel = 1;
		Database.instance.Weapons[0].Ammo = 0;
		Tap("GameManager.NextCampaign");
		Assert.Same(GameObject.Find("Room2").GetComponent<Room>(), LevelManager.instance.currentRoom);
		Assert.Equal(30, Database.instance.Weapons[0].Ammo);
		Assert.Equal("1/2", TextOf("Counter1"));
		NoErrors();
	}

	[Fact]
	public void EndScreenShowsTheResultItIsGiven()
	{
		StartLevel();
		// Only the won flag is set, and that alone selects the "Mission complete" text and hides
		// the game interface.
		UIManager.instance.ShowEndScreen(new LevelManager.CampaignStats { won = true });

		Assert.Equal("Mission complete", TextOf("ResultText"));
		Assert.False(Shown("InterfaceScreen"));
	}
}
