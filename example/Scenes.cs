/*
 * Builds the example's scenes in code and drives them. LoadMenu and LoadTestRoom hand a builder to
 * Engine.Load. Tap sends a named message to a found object, and PrintScreen walks the active
 * canvas tree and prints it with a player summary. Every builder creates objects through Make,
 * which keeps one object per name in a shared dictionary, so later lookups by name and repeated
 * Add calls reach the same object. BuildGame clears that dictionary and lays out what both scenes
 * share; BuildMenu adds the menu, levels, tutorial and loot on top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the menu scene and the test room as their scene files would hold them,
/// delivers taps and prints the screen. Each object is named after the field or class it stands
/// for, so that a tap can name it; art is blank placeholder objects.
/// </summary>
public static class Scenes
{
	public const string BundleId = "com.example.covershooter";

	/// <summary>
	/// The object named Canvas, set by BuildGame; every screen hangs under it and PrintScreen's
	/// walk starts from it.
	/// </summary>
	static GameObject canvas;

	public static void LoadMenu()
	{
		Application.identifier = BundleId;
		// Weapons[1] is the locked level 2 weapon that BuildGame lists, put on the Loot at (3, 0,
		// 105), just past Room1's cover.
		Engine.Load(BuildMenu);
		// A loot on the floor of the first room, as a killed enemy drops it.
		GameObject.Find("Loot").GetComponent<Loot>().SetLoot(Database.instance.Weapons[1]);
	}

	/// <summary>
	/// Keeps the first objectiveSets of Room1's sets. MakeRoom gives each room one, so the default
	/// removes none and the value must lie from 0 to that count.
	/// </summary>
	public static void LoadTestRoom(int objectiveSets = 1)
	{
		Engine.Load(() =>
		{
			BuildGame();
			// Make returns the Room1 that BuildGame already built, not a new object.
			var room = Make("Room1").GetComponent<Room>();
			// RemoveRange(n, Count - n) drops everything from index n on; with one set and n = 1
			// the count removed is 0.
			room.ObjectiveSets.RemoveRange(objectiveSets, room.ObjectiveSets.Count - objectiveSets);
			Add<TestRoom>("TestRoom", null).roomToPlay = room;
		});
	}

	/// <summary>
	/// Sends Object.Method or Object.Method:arg to the active object of that name.
	/// </summary>
	public static void Tap(string tap)
	{
		// With a limit of three parts, only the first two separators split. "A.B:1.5" gives A, B
		// and 1.5, keeping the dot in the argument, and a tap with no separator gives one part and
		// is rejected below.
		var parts = tap.Split(new[] { '.', ':' }, 3);
		// As with GameObject.Find, only an active object of that name is found.
		var target = GameObject.Find(parts[0]);
		if (target == null || parts.Length < 2)
		{
			Debug.LogError("No active object for the tap " + tap);
			return;
		}
		// The argument goes as a string, or as null when the tap has no third part.
		target.SendMessage(parts[1], parts.Length > 2 ? parts[2] : null);
	}

	public static void PrintScreen(string after)
	{
		Console.WriteLine("--- screen after " + after + " ---");
		// Only active screens under the canvas are printed, each with its active subtree.
		foreach (var screen in canvas.transform.Children())
		{
			if (screen.gameObject.activeSelf) Print(screen, 0);
		}
		// Needs GameManager.instance.player with a currentWeapon set, or building the summary line
		// fails.
		var player = GameManager.instance.player;
		// The names listed are the player's active direct children, such as whichever Clothing0..2
		// model is shown.
		Console.WriteLine("Player at " + player.transform.position + " holding weapon " + player.currentWeapon.myIndex
			+ (player.inCover ? ", in cover" : "") + ", showing " + string.Join(" ", player.transform.Children().Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name)) + "; game " + (GameManager.instance.GameStarted ? "started" : "not started")
			+ (Time.timeScale == 0 ? ", time frozen" : ""));
		Console.WriteLine();
	}

	/// <summary>
	/// Prints one line per object, indented two spaces per depth, followed by its text in quotes
	/// and any non-white color, partial fill or disabled state.
	/// </summary>
	static void Print(Transform t, int depth)
	{
		var text = t.GetComponent<Text>();
		var image = t.GetComponent<Image>();
		var button = t.GetComponent<Button>();
		var line = text != null ? " \"" + text.text + "\"" : "";
		// When an object has both, the Text's color is printed rather than the Image's.
		var graphic = (Graphic)text ?? image;
		if (graphic != null && !graphic.color.Equals(Color.white)) line += " (" + graphic.color + ")";
		// Fill is printed only below 1, with two decimals: 0.5 prints as fill 0.50.
		if (image != null && image.fillAmount < 1) line += " fill " + image.fillAmount.ToString("0.00");
		if (button != null && !button.interactable) line += " (disabled)";
		Console.WriteLine(new string(' ', depth * 2) + t.gameObject.name + line);
		foreach (var child in t.Children())
		{
			if (child.gameObject.activeSelf) Print(child, depth + 1);
		}
	}

	static IEnumerable<Transform> Children(this Transform t)
	{
		// ToList takes the children as they are at the call, so later reparenting does not change
		// the result.
		return Enumerable.Range(0, t.childCount).Select(t.GetChild).ToList();
	}

	/// <summary>
	/// Returns the object already stored under name, ignoring parent and active, or creates one.
	/// Later calls with the same name reach it, as Make("Player") does in BuildMenu.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		var existing = objects.ContainsKey(name) ? objects[name] : null;
		if (existing != null) return existing;
		var g = new GameObject(name);
		g.transform.SetParent(parent);
		g.SetActive(active);
		objects[name] = g;
		return g;
	}

	/// <summary>
	/// Name-to-object map shared by all builders. A repeated name reaches the first object rather
	/// than making a second one.
	/// </summary>
	static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	/// <summary>
	/// On an existing name this adds a further component to that object, as
	/// Add&lt;LoadingScreen&gt;("Canvas") does.
	/// </summary>
	static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		var label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static Image Picture(string name, Transform parent, bool active = true)
	{
		return Add<Image>(name, parent, active);
	}

	/// <summary>
	/// A screen that FadeManager fades: a CanvasGroup under the canvas.
	/// </summary>
	static GameObject Screen(string name, bool active = false)
	{
		// Inactive unless asked, so in BuildMenu only MainMenu and Background start visible.
		return Add<CanvasGroup>(name, canvas.transform, active).gameObject;
	}

	/// <summary>
	/// Maps a ground-plane x, z to a point with y 0.
	/// </summary>
	static Vector3 At(float x, float z)
	{
		return new Vector3(x, 0, z);
	}

	static Transform Place(string name, Transform parent, Vector3 position)
	{
		// On an existing name this moves that object, as Place("Cover") moves the Cover added just
		// before it.
		var t = Make(name, parent).transform;
		t.localPosition = position;
		return t;
	}

	/// <summary>
	/// What both scenes hold: the managers the game needs, the HUD, the player, the rooms and a cover.
	/// </summary>
	static void BuildGame()
	{
		// Each build starts with an empty map, so names from an earlier load are not reused.
		objects.Clear();
		canvas = Make("Canvas");

		var database = Add<Database>("Database", null);
		// Only weapon 0 starts unlocked; the others need levels 2 and 5, which CheckNewContent
		// compares with the player's level.
		database.Weapons = new List<Weapon>
		{
			new Weapon { Unlocked = true, Level = 1, DPS = 10, FullAmmo = 30 },
			new Weapon { Level = 2, DPS = 15, FullAmmo = 20 },
			new Weapon { Level = 5, DPS = 25, FullAmmo = 8 },
		};
		// Nineteen entries, from 100 to 1900 in steps of 100: level 1 reads 100 and level 19 reads
		// 1900.
		database.ExperienceList = Enumerable.Range(1, 19).Select(l => l * 100).ToList();

		// The in-game interface.
		var hud = Make("InterfaceScreen", canvas.transform).transform;
		var ui = Add<UIManager>("UIManager", null);
		ui.InterfaceScreen = hud.gameObject;
		ui.FireButton = Add<Button>("FireButton", hud).gameObject;
		// The jump button starts hidden; Player.EnterCover shows it at a jumpable cover.
		ui.CoverJumpButton = Add<Button>("CoverJumpButton", hud, false).gameObject;
		ui.joystick = Add<Joystick>("Joystick", hud);
		ui.firstRadar = MakeRadar("FirstRadar", hud);
		ui.secondRadar = MakeRadar("SecondRadar", hud);
		ui.PauseScreen = Make("PauseScreen", canvas.transform, false);
		ui.EndScreen = Add<EndScreen>("EndScreen", canvas.transform, false);
		ui.EndScreen.ResultText = Label("ResultText", ui.EndScreen.transform);

		var damage = Add<DamageDirectionHandler>("DamageDirectionHandler", hud);
		damage.damageForward.image = Picture("DamageForward", damage.transform, false);
		damage.damageLeft.image = Picture("DamageLeft", damage.transform, false);
		damage.damageBack.image = Picture("DamageBack", damage.transform, false);
		damage.damageRight.image = Picture("DamageRight", damage.transform, false);

		Add<GameManager>("GameManager", null);
		var sound = Add<SoundManager>("SoundManager", null);
		sound.MenuMusic = Sound("MenuMusic");
		sound.BuySound = Sound("BuySound");
		Add<SpawnManager>("SpawnManager", null);

		// The player, with the models that customization picks from.
		var player = Add<Player>("Player", null);
		player.mainCam = Add<Camera>("MainCamera", player.transform);
		player.myCustomization = player.gameObject.AddComponent<PlayerCustomization>();
		// Each kind gets three models as children of the player, for customization to switch
		// between.
		player.myCustomization.Clothing = Models("Clothing", player.transform);
		player.myCustomization.Hats = Models("Hat", player.transform);
		player.myCustomization.Glasses = Models("Glasses", player.transform);
		player.myCustomization.Weapons = Models("WeaponModel", player.transform);
		player.playerController = player.gameObject.AddComponent<PlayerController>();
		player.animationCharacter = player.gameObject.AddComponent<AnimationCharacter>();
		player.animationCharacter.animator = player.gameObject.AddComponent<Animator>();
		// This name differs from the WeaponModel0..2 models, so it makes a new object.
		player.weaponModel = Add<WeaponModel>("WeaponModel", player.transform);
		player.weaponModel.Muzzle = Make("Muzzle", player.weaponModel.transform, false).transform;
		player.weaponModel.FireEffect = player.weaponModel.gameObject.AddComponent<ParticleSystem>();
		// Make returns the FireButton from above, so its click calls Player.Fire.
		Make("FireButton").GetComponent<Button>().onClick.AddListener(player.Fire);

		for (int i = 1; i <= 3; i++)
		{
			// The rooms sit at z 100, 200 and 300.
			MakeRoom("Room" + i, At(0, i * 100));
		}

		// A jumpable cover, and the jump's path, which CoverManager moves to the player.
		Add<Cover>("Cover", null).Jumpable = true;
		// This puts the cover at (0, 0, 110), 10 ahead of Room1's spawn at z 100.
		Place("Cover", null, At(0, 110));
		var jump = Add<CoverJump>("CoverJump", null);
		// Node positions are local to the jump: a 4-unit hop that rises 1 at its midpoint.
		var nodes = new[] { Place("Node1", jump.transform, At(0, 0)), Place("Node2", jump.transform, new Vector3(0, 1, 2)), Place("Node3", jump.transform, At(0, 4)) };
		for (int i = 0; i < nodes.Length; i++)
		{
			// Each node links to the next one; Node3, the last, gets a null nextNode.
			jump.Nodes.Add(new CoverJump.Node { thisNode = nodes[i], nextNode = i + 1 < nodes.Length ? nodes[i + 1] : null });
		}
		Add<CoverManager>("CoverManager", null).CoverJumpPrefab = jump.gameObject;
	}

	static GameObject[] Models(string kind, Transform parent)
	{
		// Three models per kind, named kind plus 0 to 2 (for example Hat0, Hat1, Hat2), all active
		// until customization picks one.
		return Enumerable.Range(0, 3).Select(i => Make(kind + i, parent)).ToArray();
	}

	static Radar MakeRadar(string name, Transform parent)
	{
		var radar = Add<Radar>(name, parent);
		radar.thisRadar = radar.GetComponent<RectTransform>();
		// Sized 200 by 200.
		radar.thisRadar.sizeDelta = new Vector2(200, 200);
		radar.grid = Add<RawImage>(name + "Grid", radar.transform);
		radar.Exit = Picture(name + "Exit", radar.transform, false);
		// Four pooled blips, each hidden and each with an active Cone child that shows whenever
		// its blip does.
		for (int i = 1; i <= 4; i++)
		{
			var blip = Picture(name + "Blip" + i, radar.transform, false);
			Picture(name + "Blip" + i + "Cone", blip.transform);
			radar.blipPool.Add(blip);
		}
		return radar;
	}

	/// <summary>
	/// A room with two enemies and one objective set: reach a trigger, then pick up an item.
	/// </summary>
	static Room MakeRoom(string name, Vector3 position)
	{
		// Every child name starts with the room's name, for example Room2Door, so rooms built here
		// do not collide in the name map.
		var room = Add<Room>(name, null);
		room.transform.localPosition = position;
		room.Enemies.Add(Add<Enemy>(name + "Enemy1", room.transform));
		room.Enemies.Add(Add<Enemy>(name + "Enemy2", room.transform));
		// The enemies stand at local (10, 0, 20) and (-10, 0, 30); in Room1 at z 100 that puts
		// them at z 120 and 130.
		room.Enemies[0].transform.localPosition = At(10, 20);
		room.Enemies[1].transform.localPosition = At(-10, 30);

		// The spawn is at the room's origin, the door 40 ahead and the documents at (5, 0, 50);
		// the objectives run in the order they are added.
		var set = new ObjectiveSet { SpawnPoint = Place(name + "Spawn", room.transform, At(0, 0)) };
		set.Objectives.Add(new ObjectiveSet.Objective { Description = "Reach the door", objectiveType = ObjectiveSet.ObjectiveTypes.EnterTrigger, Trigger = Place(name + "Door", room.transform, At(0, 40)).gameObject });
		set.Objectives.Add(new ObjectiveSet.Objective { Description = "Take the documents", objectiveType = ObjectiveSet.ObjectiveTypes.PickUpItem, Item = Place(name + "Documents", room.transform, At(5, 50)).gameObject });
		room.ObjectiveSets.Add(set);
		return room;
	}

	static void BuildMenu()
	{
		// FadeManager registers in its Awake, ahead of Account's, as its execution order sets.
		Add<FadeManager>("FadeManager", null);
		// BuildGame clears the name map after FadeManager is made, so FadeManager's object stays
		// in the scene but Make no longer finds it.
		BuildGame();
		// Canvas already exists, so this adds LoadingScreen to the canvas object.
		Add<LoadingScreen>("Canvas", null);

		var menu = Add<MenuManager>("MenuManager", null);
		menu.AskToRate = true;
		// Make returns the player built in BuildGame, whose PlayerCustomization is read here.
		menu.PlayerCustomization = Make("Player").GetComponent<PlayerCustomization>();
		menu.MenuStage = Place("MenuStage", null, At(0, -5));
		menu.MainMenu = Screen("MainMenu", true);
		menu.SettingsMenu = Screen("SettingsMenu");
		menu.ShopCurrency = Screen("ShopCurrency");
		menu.QuitConfirm = Screen("QuitConfirm");
		menu.AskForRating = Screen("AskForRating");
		menu.FacebookFollow = Screen("FacebookFollow");
		menu.EndGameScreen = Screen("EndGameScreen");
		menu.Background = Screen("Background", true);
		// The chained assignment gives the dealer and the menu the same screen object; the
		// customize screen on the next line is shared the same way.
		Add<WeaponDealer>("WeaponDealer", null).WeaponDealerScreen = menu.WeaponDealerMenu = Screen("WeaponDealerScreen");
		Add<CustomizeMenu>("CustomizeMenu", null).CustomizeItemScreen = menu.CustomizeMenuScreen = Screen("CustomizeItemScreen");

		// Starts hidden; Menu_TopBar refreshes its labels each time it is enabled.
		var topBar = Add<Menu_TopBar>("TopBar", canvas.transform, false);
		topBar.SoftCurrencyText = Label("SoftCurrency", topBar.transform);
		topBar.HardCurrencyText = Label("HardCurrency", topBar.transform);
		topBar.PlayerLevelText = Label("PlayerLevel", topBar.transform);
		menu.TopBar = topBar.gameObject;

		menu.menuBar = Add<MenuBar>("MenuBar", canvas.transform);
		// The CanvasGroup lets FadeManager fade the bar the same way as the screens.
		menu.menuBar.gameObject.AddComponent<CanvasGroup>();
		menu.menuBar.thisObject = menu.menuBar.gameObject;
		menu.menuBar.PlayButtonText = Label("PlayButtonText", menu.menuBar.transform, "Campaign");
		menu.menuBar.NewWeaponDealerContent = Make("NewWeaponDealerContent", menu.menuBar.transform, false);
		// The back buttons of the dealer and customize screens bring back the main menu and the bar.
		foreach (var back in new[] { Add<Button>("WeaponDealerBack", menu.WeaponDealerMenu.transform), Add<Button>("CustomizeBack", menu.CustomizeMenuScreen.transform) })
		{
			// Listeners run in the order added: main menu first, then the menu bar.
			back.onClick.AddListener(menu.ShowMainMenu);
			back.onClick.AddListener(menu.menuBar.ShowMenuBar);
		}

		menu.levelUpScreen = Add<LevelUpScreen>("LevelUpScreen", canvas.transform, false);
		menu.levelUpScreen.LevelText = Label("LevelText", menu.levelUpScreen.transform);
		menu.levelUpScreen.RewardText = Label("RewardText", menu.levelUpScreen.transform);

		menu.LoadingScreen = Make("LoadingScreen", canvas.transform, false);
		// Picture("LoadingAnimation", null) returns the object just made, so the Image lands on
		// that LoadingAnimation object under LoadingScreen.
		Add<LoadingAnimation>("LoadingAnimation", menu.LoadingScreen.transform).image = Picture("LoadingAnimation", null);
		var tip = Add<LoadingScreenTip>("LoadingScreenTip", menu.LoadingScreen.transform);
		// Likewise, this label is the LoadingScreenTip object itself.
		tip.textContainer = Label("LoadingScreenTip", null);
		tip.LoadingTips.AddRange(new[] { "Tip: stay in cover to take less damage.", "Tip: upgrade your weapons at the dealer." });

		var objectives = Add<ObjectiveManager>("ObjectiveManager", null);
		// Make returns the PauseScreen made in BuildGame, so PauseObjectives sits under it.
		objectives.PauseObjectives = Make("PauseObjectives", Make("PauseScreen").transform);
		for (int i = 1; i <= 3; i++)
		{
			// Three hidden HUD entries. ObjectiveManager uses one per objective, so a set may hold
			// at most three; MakeRoom's sets hold two.
			var entry = Add<ObjectiveEntry>("ObjectiveEntry" + i, Make("InterfaceScreen").transform, false);
			entry.Label = Label("Label" + i, entry.transform);
			entry.SubText = Label("SubText" + i, entry.transform);
			entry.curObjectiveText = Label("Counter" + i, entry.transform);
			entry.CheckEmpty = Make("CheckEmpty" + i, entry.transform);
			// Each entry starts with the empty check shown and the full one hidden.
			entry.CheckFull = Make("CheckFull" + i, entry.transform, false);
			objectives.Entries.Add(entry);
		}

		// BuildLevels must run before BuildTutorial, which finds LevelManager by name.
		BuildLevels(menu);
		BuildTutorial();

		var loot = Add<Loot>("Loot", null);
		loot.transform.localPosition = At(3, 105);
		// Fills every slot of WeaponMeshes with a hidden mesh object, named LootMesh0 upward.
		for (int i = 0; i < loot.WeaponMeshes.Length; i++)
		{
			loot.WeaponMeshes[i] = Make("LootMesh" + i, loot.transform, false);
		}

		Add<LevelSelect>("LevelSelect", null);
		Add<ConfirmPurchase>("ConfirmPurchase", null);
		Add<UnibillManager>("UnibillManager", null);
		Add<Account>("Account", null);
	}

	static AudioSource Sound(string name)
	{
		// Sources hang under the SoundManager object, and each clip is named after its source.
		var source = Add<AudioSource>(name, Make("SoundManager").transform);
		source.clip = new AudioClip(name);
		return source;
	}

	/// <summary>
	/// Three levels, played, unlocked and locked, and the level select screen with a button each.
	/// </summary>
	static void BuildLevels(MenuManager menu)
	{
		var levels = Add<LevelManager>("LevelManager", null);
		var names = new[] { "Harbour", "Warehouse", "Rooftops" };
		for (int i = 0; i < 3; i++)
		{
			// Harbour is unlocked with both modes done, Warehouse is unlocked and unplayed, and
			// Rooftops is locked. Rewards are 1500, 3000 and 4500; recommended power is 500, 700
			// and 900.
			var level = new LevelManager.Level { Name = names[i], Unlocked = i < 2, GunsBlazingCompleted = i == 0, StealthCompleted = i == 0, BaseReward = 1500 * (i + 1), RecommendedPower = 500 + 200 * i };
			// Each level plays one room, Room1 to Room3, with objective set 0 by default.
			level.Rooms.Add(new LevelManager.LevelRoom { myRoom = Make("Room" + (i + 1)).GetComponent<Room>() });
			levels.Campaign.Add(level);
		}

		// Hidden, with a CanvasGroup so that it can be faded.
		var select = Add<LevelSelectionMenu>("LevelSelectionMenu", canvas.transform, false);
		select.gameObject.AddComponent<CanvasGroup>();
		menu.LevelSelectionMenu = select.gameObject;
		select.MM = menu;
		select.DragableWindow = Make("DragableWindow", select.transform);
		select.TutorialButton = Picture("TutorialButton", select.transform);
		select.TutorialSelection = Picture("TutorialSelection", select.transform, false).transform;
		select.TutorialSelectedColor = Color.green;
		select.TutorialNonSelectedColor = Color.white;
		select.LevelName = Label("LevelName", select.transform);
		select.Star1 = Picture("DifficultyStar1", select.transform);
		select.Star2 = Picture("DifficultyStar2", select.transform);
		select.Star3 = Picture("DifficultyStar3", select.transform);
		select.Star4 = Picture("DifficultyStar4", select.transform);
		select.GunsBlazingStar = Picture("GunsBlazingStar", select.transform).gameObject;
		select.StealthStar = Picture("StealthStar", select.transform).gameObject;
		select.SpeedStar = Picture("SpeedStar", select.transform).gameObject;
		select.Reward_SoftCurrencyText = Label("Reward", select.transform);
		select.RecommendedPower = Label("RecommendedPower", select.transform);
		select.CurrentPower = Label("CurrentPower", select.transform);
		select.PlayButton = Add<Button>("PlayButton", select.transform);
		for (int i = 1; i <= 3; i++)
		{
			select.ObjectiveEntries.Add(Label("Objective" + i, select.transform));
		}

		for (int i = 0; i < 3; i++)
		{
			var button = Add<LevelSelectionButton>("LevelSelectionButton" + (i + 1), select.DragableWindow.transform);
			// Buttons sit 150 apart inside DragableWindow, at x 0, 150 and 300; CampaignNumber is
			// the index into Campaign.
			button.transform.localPosition = At(150 * i, 0);
			button.ML = select;
			button.CampaignNumber = i;
			// Names carry the button number, for example Star2_3, because all buttons share the
			// name map.
			button.CampaignNumberText = Label("Number" + (i + 1), button.transform);
			button.Background = Picture("Background" + (i + 1), button.transform);
			button.SelectionCircle = Picture("SelectionCircle" + (i + 1), button.transform).transform;
			button.Star_1 = Picture("Star" + (i + 1) + "_1", button.transform).gameObject;
			button.Star_2 = Picture("Star" + (i + 1) + "_2", button.transform).gameObject;
			button.Star_3 = Picture("Star" + (i + 1) + "_3", button.transform).gameObject;
			button.SelectedColor = Color.green;
			button.PlayedColor = Color.grey;
			button.UnlockedColor = Color.white;
			button.LockedColor = Color.black;
		}
	}

	/// <summary>
	/// The tutorial room, its six triggers, a screen for each stage, its cover and exit.
	/// </summary>
	static void BuildTutorial()
	{
		// The tutorial room is built like the others, at z -100, with its own enemies and one
		// objective set.
		var room = MakeRoom("TutorialRoom", At(0, -100));
		Make("LevelManager").GetComponent<LevelManager>().TutorialRoom = room;

		var tutorial = Add<Tutorial>("Tutorial", null);
		tutorial.cover = Add<Cover>("TutorialCover", room.transform);
		tutorial.Exit = Make("TutorialExit", room.transform, false);
		// One hidden label screen per TutorialState name, so the list index follows the names'
		// declared order.
		foreach (var stage in Enum.GetNames(typeof(Tutorial.TutorialState)))
		{
			tutorial.TutorialScreens.Add(Label(stage, canvas.transform, stage).gameObject);
			tutorial.TutorialScreens.Last().SetActive(false);
		}
		for (int i = 1; i <= 6; i++)
		{
			// Six triggers 10 apart, at local z 10 to 60.
			Place("TutorialTrigger" + i, room.transform, At(0, i * 10)).gameObject.AddComponent<TutorialTrigger>();
		}
	}
}
