/*
 * Exercises menu navigation, prompts, the shop, the rating prompt, level-ups and the saved
 * profile. Profiles are written through StartMenu, and results are read from shown objects,
 * printed output and Account values. Restarting with File.ReadAllLines(prefs) feeds back what the
 * previous run saved, so a test can check persistence across starts. Every test here except the
 * rating test passes NoRate=1 to keep the rating prompt from opening.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void MenuBarOpensTheDealerAndCustomizeScreensAndTheirBackButtonsReturn()
	{
		StartMenu("NoRate=1");

		Tap("MenuBar.Weapons");
		Assert.True(Shown("WeaponDealerScreen"));
		Assert.False(Shown("MainMenu") || Shown("MenuBar"));
		Tap("WeaponDealerBack.Press");
		Assert.True(Shown("MainMenu") && Shown("MenuBar"));
		Assert.False(Shown("WeaponDealerScreen"));

		// Setting the hat before opening the customize screen means only Hat2 and Clothing0 should
		// be shown.
		Find<PlayerCustomization>().EquippedHat = 2;
		Tap("MenuBar.Customize", "MenuManager.CustomizeCharacter");
		Assert.True(Shown("CustomizeItemScreen") && Shown("Hat2") && Shown("Clothing0"));
		Assert.False(Shown("Hat0") || Shown("Hat1") || Shown("Clothing1"));
		Tap("CustomizeBack.Press", "MenuBar.Settings");
		Assert.True(Shown("MainMenu") && Shown("SettingsMenu"));
		NoErrors();
	}

	[Fact]
	public void PlayThenHomeReturnsToTheMainMenuAndTapsDuringAFadeAreIgnored()
	{
		StartMenu("NoRate=1");

		// Both taps run with no time between them, so Home lands during the fade and is ignored;
		// after 3 s the level select is still up.
		Scenes.Tap("MenuBar.Play");
		Scenes.Tap("MenuBar.Home");
		Engine.Run(3);
		Assert.True(Shown("LevelSelectionMenu"));
		Assert.Equal("Play", TextOf("PlayButtonText"));

		Tap("MenuBar.Home");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("LevelSelectionMenu"));
		Assert.Equal("Campaign", TextOf("PlayButtonText"));
		NoErrors();
	}

	[Fact]
	public void PromptsOpenAndCloseAndLinksArePrinted()
	{
		StartMenu("NoRate=1");

		Tap("MenuBar.VIP");
		Assert.True(Shown("FacebookFollow"));
		// A single call runs four taps; following closes the prompt, both links are printed, and
		// both screens are open.
		Tap("MenuManager.FollowOnFacebook", "MenuBar.MoreGames", "MenuManager.ShowGameEnd", "MenuManager.ShowQuitConfirm");
		Assert.False(Shown("FacebookFollow"));
		Assert.True(Printed("Open URL: https://www.facebook.com/ExampleStudio"));
		Assert.True(Printed("Open URL: https://play.google.com/store/apps/developer?id=ExampleStudio"));
		Assert.True(Shown("EndGameScreen") && Shown("QuitConfirm"));

		Tap("MenuManager.CloseGameEnd", "MenuManager.CloseQuitConfirm");
		Assert.False(Shown("EndGameScreen") || Shown("QuitConfirm"));
		Tap("MenuManager.Quit");
		Assert.True(Engine.quit);
		NoErrors();
	}

	[Fact]
	public void ShopSellsNothingAndTakesNoPayment()
	{
		StartMenu("NoRate=1", "HardCurrency=5");

		// The shop is opened twice, but its message must be printed exactly once and the hard
		// currency stays at 5.
		Tap("MenuManager.ShowShop", "MenuManager.ShowShop");
		Assert.True(Shown("ShopCurrency"));
		Assert.Single(Engine.Output, "Shop opened: the store lists no items");
		Tap("MenuManager.CloseShop");
		Assert.False(Shown("ShopCurrency"));
		Assert.Equal(5, Account.instance.HardCurrency);
		NoErrors();
	}

	[Fact]
	public void RatingIsAskedUntilRated()
	{
		// Without NoRate the prompt opens, and closing it does not count as rating, so the next
		// start asks again.
		StartMenu();
		Assert.True(Shown("AskForRating"));
		Tap("MenuManager.CloseAskForRating", "MenuManager.ShowMainMenu");
		Assert.False(Shown("AskForRating"));

		StartMenu(File.ReadAllLines(prefs));
		Assert.True(Shown("AskForRating"));
		Tap("MenuManager.Rate");
		Assert.True(Printed("Open URL: https://play.google.com/store/apps/details?id=" + Scenes.BundleId));
		Assert.False(Shown("AskForRating"));

		StartMenu(File.ReadAllLines(prefs));
		Assert.False(Shown("AskForRating"));
		NoErrors();
	}

	[Fact]
	public void LevelUpKeepsTheSurplusAndClosingItShowsTheBadge()
	{
		// Experience 150 gives level 2 and keeps 50, so 100 was spent on the level-up, and the
		// reward is 2 hard currency.
		StartMenu("NoRate=1", "Experience=150");

		Assert.Equal("Level 2", TextOf("LevelText"));
		Assert.Equal("+2", TextOf("RewardText"));
		Assert.Contains("Experience=50", File.ReadAllLines(prefs));

		Tap("LevelUpScreen.CloseLevelUp");
		Assert.False(Shown("LevelUpScreen"));
		// The reward is paid only when the level-up screen is closed.
		Assert.Equal("2", TextOf("HardCurrency"));
		Assert.True(Shown("NewWeaponDealerContent"));
		NoErrors();
	}

	[Fact]
	public void ClosingTheLevelUpLevelsUpAgainWhileTheExperienceReaches()
	{
		// The start's two ShowMenu calls give levels 2 and 3; the close gives 4 with 300 of 400.
		StartMenu("NoRate=1", "Experience=900");
		Assert.Equal("Level 3", TextOf("LevelText"));

		Tap("LevelUpScreen.CloseLevelUp");
		Assert.Equal("Level 4", TextOf("LevelText"));
		Tap("LevelUpScreen.CloseLevelUp");
		Assert.False(Shown("LevelUpScreen"));
		Assert.Equal(4, Account.instance.PlayerLevel);
		Assert.Equal(300, Account.instance.Experience);
	}

	[Fact]
	public void ReachingMaxLevelGivesTen()
	{
		// Reaching level 20 from 19 with 1900 experience gives a reward of 10 instead of 2.
		StartMenu("NoRate=1", "PlayerLevel=19", "Experience=1900");

		Assert.Equal("Level 20", TextOf("LevelText"));
		Assert.Equal("+10", TextOf("RewardText"));
	}

	[Fact]
	public void ProfileIsSavedAndLoadedOnTheNextStart()
	{
		StartMenu("NoRate=1", "HardCurrency=3", "MuteMusic=1");
		Database.instance.Weapons[0].DamageUpgrade = 4;
		Database.instance.Weapons[1].Unlocked = true;
		Find<PlayerCustomization>().EquippedGlasses = 1;
		// The text after each colon is the call's argument: soft currency rises by 500, hard
		// currency drops from 3 to 2, and then the profile is saved.
		Tap("Account.IncreaseSoftCurrency:500", "Account.DecreaseHardCurrency:1", "Account.Save");
		Assert.True(Printed("Audio: BuySound"));
		Assert.False(Printed("Audio: MenuMusic"));

		// The restart loads the saved file, so the upgrade, mute flag and glasses persist, and the
		// unlocked Weapons[1] becomes the highest weapon.
		StartMenu(File.ReadAllLines(prefs));
		Assert.Equal("500", TextOf("SoftCurrency"));
		Assert.Equal("2", TextOf("HardCurrency"));
		Assert.True(Account.instance.MuteMusic);
		Assert.Equal(4, Database.instance.Weapons[0].DamageUpgrade);
		Assert.Same(Database.instance.Weapons[1], Account.instance.highestWeapon);
		Assert.True(Shown("Glasses1"));
		NoErrors();
	}

	[Fact]
	public void BuySoundIsSilentWhileMuted()
	{
		StartMenu("NoRate=1", "MuteSound=1");
		Tap("Account.DecreaseSoftCurrency:1");
		Assert.False(Printed("Audio: BuySound"));
	}

	[Fact]
	public void CurrencyRules()
	{
		StartMenu("NoRate=1");

		// 10 soft currency converts to 3 hard, and the sorted string groups digits in threes with
		// dots.
		Assert.Equal(3, Account.instance.ConvertSoftToHardCurrency(10));
		Assert.Equal("1.234.567", MenuManager.instance.ConvertToSortedString(1234567));
		Assert.Equal("0", MenuManager.instance.ConvertToSortedString(0));
	}
}
