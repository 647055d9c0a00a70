    /*
     * Central game-state switch: it starts the tutorial or a campaign, ends a run on death or
     * failure, and resets or quits back to the menu. The campaign start and reset paths go through
     * LoadingScreen.LoadFake with a callback, and only the callback does the real work.
     * GameStarted turns true only after level and player data are prepared, and false on stop or
     * end. The end paths reset ammo, save the account, mark the campaign stats as lost and show
     * the end screen.
     */
    using UnityEngine;
    using UnityEngine.UI;
	using System;

    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;

		public Camera mainCam;
        public Player player;
		public bool GameStarted;

		public bool GameIsTutorial;

		[NonSerialized]
		public float damageInCover = 0f;

		[NonSerialized]
		public float damageInHalfCover = 0.5f;

        public void Init()
        {
            instance = this;

			// Needs a Player in the scene; its camera becomes mainCam.
			player = (Player)GameObject.FindObjectOfType(typeof(Player));

			mainCam = player.mainCam;
        }

		public void StartTutorial()
		{
			GameIsTutorial = true;

			MenuManager.instance.HideMenu();
			
			LevelManager.instance.SetTutorial();
			// The tutorial starts straight away, without the loading screen used for campaigns.
			Tutorial.instance.ResetTutorial();

			player.SetData();

			GameStarted = true;
		}

		public void StartGame()
        {
			// The callback does the actual start once the loading screen invokes it.
			LoadingScreen.Instance.LoadFake(StartGameAfterLoadingScreen);
        }

		public void StartGameAfterLoadingScreen()
		{
			LevelManager.instance.SetCampaign();

			player.SetData();

			// Set only after SetData, so per-frame code guarded by GameStarted, such as Radar,
			// waits for the prepared player.
			GameStarted = true;

			Analytics.gua.sendAppScreenHit("Game");
		}

		public void NextCampaign()
        {
			Database.instance.ResetAmmo();

			player.ResetData();

			LevelManager.instance.SetCampaign();
        }

		public void StopGame()
		{
			GameStarted = false;
			// Radars are cleared so the next run's SetEnemy calls fill their pools from the start.
			UIManager.instance.firstRadar.ResetRadar();
			UIManager.instance.secondRadar.ResetRadar();
			GameIsTutorial = false;

			UIManager.instance.joystick.ForceQuit();

			ObjectiveManager.instance.ClearObjectives();

			player.StopFiring();
		}

		public void PlayerKilled()
		{
			Analytics.gua.sendEventHit("Player died", "Room " + Account.instance.CampaignLevel, null, -1);
			// Only the death path alerts the current room's enemies; otherwise it matches
			// MissionFailed apart from the analytics event.
			LevelManager.instance.currentRoom.AlertEnemies();

			// Ammo is reset before Account.Save, which also calls Database.Save.
			Database.instance.ResetAmmo();
			Account.instance.Save();
			GameStarted = false;

			// won is cleared before the stats object is passed to the end screen.
			LevelManager.instance.campaignStats.won = false;

			instance.LoadingBeforeEndScreen();

			player.StopFiring();
		}

		public void MissionFailed()
		{
			Analytics.gua.sendEventHit("Mission Failed", "Room " + Account.instance.CampaignLevel, null, -1);

			Database.instance.ResetAmmo();
			Account.instance.Save();
			GameStarted = false;

			LevelManager.instance.campaignStats.won = false;

			instance.LoadingBeforeEndScreen();

			player.StopFiring();
		}

		public void LoadingBeforeEndScreen()
		{
			// Passes straight through to the end screen.
			LoadingBeforeEndScreenCompleted();
		}

		public void LoadingBeforeEndScreenCompleted()
		{
			UIManager.instance.ShowEndScreen(LevelManager.instance.campaignStats);
		}

		public void QuitFromDeath()
		{
			ObjectiveManager.instance.ClearObjectives();
			Database.instance.ResetAmmo();
			player.ResetData();
			MenuManager.instance.CloseAllMenus();
			UIManager.instance.ResetUI();
			MenuManager.instance.TopBar.SetActive(false);

			MenuManager.instance.SwitchToLevelselect = true;

			UIManager.instance.joystick.ForceQuit();
			UIManager.instance.QuitToMenu();
		}

		public void ResetGame(bool fromMenu)
		{
			LoadingScreen.Instance.LoadFake(ResetGameAfterLoadingScreen);
		}

		public void ResetGameAfterLoadingScreen()
		{
			// GameIsTutorial, set by StartTutorial and cleared by StopGame, picks which content is
			// rebuilt.
			if (!GameIsTutorial)
			{	
				LevelManager.instance.SetCampaign();
			}
			else
			{
				LevelManager.instance.SetTutorial();
				Tutorial.instance.ResetTutorial();
			}


			// Destroys every Loot object in the scene so dropped weapons from the previous attempt
			// don't carry over.
			var loot = GameObject.FindObjectsOfType(typeof(Loot)) as Loot[];

			foreach (var item in loot)
			{
				Destroy(item.gameObject);
			}
			
			Database.instance.ResetAmmo();
			player.ResetData();

			MenuManager.instance.CloseAllMenus();
			UIManager.instance.ResetUI();

			MenuManager.instance.TopBar.SetActive(false);

			UIManager.instance.joystick.ForceQuit();
			// Set last, after level, ammo, player and UI have been reset.
			GameStarted = true;
		}
    }
