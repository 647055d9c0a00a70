/*
 * Checks what each scene shows right after it loads: the main menu filled from the profile, and
 * the test room with and without an objective set.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void MenuSceneStartsOnTheMainMenu()
	{
		StartMenu("SoftCurrency=12345", "HardCurrency=7", "PlayerLevel=3");

		Assert.True(Shown("MainMenu") && Shown("Background") && Shown("MenuBar"));
		Assert.False(Shown("InterfaceScreen"));
		Assert.Equal("12.345", TextOf("SoftCurrency"));
		Assert.Equal("7", TextOf("HardCurrency"));
		Assert.Equal("3", TextOf("PlayerLevel"));
		Assert.True(Printed("Analytics screen hit: MainMenu") && Printed("Audio: MenuMusic"));

		// Under de-DE the reward grouping is the same dotted "1.500" as under the en-US that
		// SceneTest sets.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Tap("MenuBar.Play");
		Assert.Equal("1.500", TextOf("Reward"));
		NoErrors();
	}

	[Fact]
	public void TestRoomStartsItsFirstObjectiveSet()
	{
		Scenes.LoadTestRoom();
		Engine.Run(1);

		Assert.True(GameManager.instance.GameStarted);
		Assert.Equal(GameObject.Find("Room1Spawn").transform.position, GameManager.instance.player.transform.position);
		Assert.Equal(2, UIManager.instance.firstRadar.Blips.Count);
		Assert.Equal(2, UIManager.instance.secondRadar.Blips.Count);
		NoErrors();
	}

	[Fact]
	public void TestRoomWithoutObjectiveSetDoesNotStart()
	{
		// Argument 0 loads the room without an objective set, so it prints an error and the game
		// stays stopped.
		Scenes.LoadTestRoom(0);
		Engine.Run(1);

		Assert.False(GameManager.instance.GameStarted);
		Assert.Contains("Error: At least set 1 spawn/exit variation", Engine.Output);
	}
}
