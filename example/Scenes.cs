// The scenes that the scripts load, built in code from the project's classes with the objects
// that they find by name or read from their fields, and the resources that they load. Textures,
// sprites, sounds and materials are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pairs each scene name with a method that builds its objects, and fills Engine.resources with the
/// prefabs and textures that those builders, the scripts and the place command load by key.
/// </summary>
static class Scenes
{
	public static void Register()
	{
		// Builders are only stored here; the two user-level scenes share one builder that differs
		// by the editor flag.
		Scene("MainMenu", MainMenu);
		Scene("LevelEditor", () => UserLevelScene(true));
		Scene("LEVEL_USERS", () => UserLevelScene(false));
		Scene("Level", LevelScene);
		Scene("BikeTestingScene", BikeTestingScene);
		Scene("Menu", () => Obj<Premenu>("Premenu"));
		// Engine.building stays true only while the resource objects below are made, and is
		// cleared once the last of them is stored.
		Engine.building = true;
		// Keys WorldTexture_1 to WorldTexture_5, each texture named the same as its key.
		for (int i = 1; i <= 5; i++) Engine.resources["WorldTexture_" + i] = new Texture2D { name = "WorldTexture_" + i };
		// The created-level tile carries prevCreated and a 3D collider before it is stored as the
		// Createlvlgroup resource.
		var tile = Obj("Createlvlgroup");
		tile.AddComponent<prevCreated>();
		tile.AddComponent<Collider>();
		Engine.resources["Createlvlgroup"] = Engine.Asset(tile);
		// Stored under the bike's own name, which UserLevelScene and LevelScene pass to
		// Resources.Load.
		Engine.resources["modified_arj5_3_orgnew"] = Engine.Asset(Bike());
		var lader = Solid("Lader", tag: "Lader");
		// The resource ladder moves with MakeParent set; the FixedLader that LevelScene builds
		// keeps the default.
		lader.AddComponent<pingPongMove>().MakeParent = true;
		// The OBJECTS/ prefix is the path that Program.Place prepends, so "place Lader x y"
		// instantiates this object.
		Engine.resources["OBJECTS/Lader"] = Engine.Asset(lader);
		Engine.building = false;
	}

	/// <summary>
	/// Appends the pair to Engine.scenes without running build; a second call with the same name
	/// adds a second pair rather than replacing the first.
	/// </summary>
	static void Scene(string name, System.Action build)
	{
		Engine.scenes.Add(new System.Collections.Generic.KeyValuePair<string, System.Action>(name, build));
	}

	/// <summary>
	/// Parents first and then sets the world position, so x and y are world coordinates even under
	/// a moved parent; activation comes last, so active: false leaves the object built but hidden.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform);
		g.transform.position = new Vector3(x, y, 0);
		g.SetActive(active);
		return g;
	}
	/// <summary>
	/// Returns the added component rather than the object, so callers reach the object through
	/// gameObject.
	/// </summary>
	static T Obj<T>(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, x, y, active).AddComponent<T>();
	}
	static Text Label(string name, GameObject parent, string text = "")
	{
		var t = Obj<Text>(name, parent);
		t.text = text;
		return t;
	}
	/// <summary>
	/// Numbers from 1: Named&lt;Sprite&gt;("Level", 15) yields Level1 to Level15, and a count of 0
	/// yields an empty array.
	/// </summary>
	static T[] Named<T>(string prefix, int count) where T : Object, new()
	{
		return Enumerable.Range(1, count).Select(i => new T { name = prefix + i }).ToArray();
	}
	/// <summary>
	/// One empty child per name, in the order given.
	/// </summary>
	static GameObject[] Children(GameObject parent, params string[] names)
	{
		return names.Select(n => Obj(n, parent)).ToArray();
	}
	/// <summary>
	/// Both a 3D and a 2D collider, so Program.Touch sends both OnTriggerEnter and the 2D trigger
	/// and collision messages against it.
	/// </summary>
	static GameObject Solid(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
	{
		var g = Obj(name, parent, x, y);
		g.tag = tag;
		g.AddComponent<Collider>();
		g.AddComponent<Collider2D>();
		return g;
	}

	/// <summary>What every scene has: the camera, back navigation, sounds, the exit page and the screenshot.</summary>
	static void Common()
	{
		// Tagged MainCamera so Camera.main returns it, as UserLevelScene relies on.
		var cam = Obj<Camera>("Main Camera");
		cam.gameObject.tag = "MainCamera";
		cam.gameObject.AddComponent<GUILayer>();
		Obj<BackNavController>("BackNavController");
		var sound = Obj<SoundManager>("SoundManager");
		sound.bgMusic = Obj<AudioSource>("BgMusic", sound.gameObject);
		sound.bgMusic.clip = new AudioClip { name = "Music" };
		sound.source1 = Obj<AudioSource>("Source1", sound.gameObject);
		sound.source3 = Obj<AudioSource>("Source3", sound.gameObject);
		sound.bikeSound = Obj<AudioSource>("BikeSound", sound.gameObject);
		sound.source1Clips = new[] { new AudioClip { name = "Complete" }, new AudioClip { name = "Fail" } };
		sound.source3Clips = new[] { new AudioClip { name = "Cheer" } };
		// Audiomanger plays the AudioSource on its own object, so the clip is attached there.
		Obj<Audiomanger>("Audiomanger").gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "FailSound" };
		var exit = Obj<ExitPageImage>("ExitPage");
		// Both popups start hidden under the exit page.
		exit.moregamesPop = Obj("MoreGamesPopup", exit.gameObject, active: false);
		exit.editorExitPop = Obj("EditorExitPopup", exit.gameObject, active: false);
		// One screenshot texture, named Screenshot1.
		Obj<capture>("Capture").tex = Named<Texture2D>("Screenshot", 1);
	}

	static void MainMenu()
	{
		Common();
		// The parser is built only when LevelParser.mee is unset, so later loads of MainMenu do
		// not add a second one.
		if (!LevelParser.mee) Parser();
		var bs = Obj<BS_Menu>("BS_Menu");
		bs.All_Levels = Obj("All_Levels", bs.gameObject);
		bs.All_Levels.AddComponent<Renderer>();
		bs.All_Levels.AddComponent<changeTexture>().changeAllTextures = new[] { bs.All_Levels };
		// The board holds the left and right halves, both children of Boards.
		Obj<BoardOpner>("Board").BoardWindow = Children(Obj("Boards"), "BoardLeft", "BoardRight");
		var menuPage = Obj("MenuPage");
		var menu = Obj<Menu_BikeMaster>("Menu");
		var world = Obj<LevelSelection>("LevelSelection");
		world.menuScriptRef = menu;
		world.Back = Obj("Back", world.gameObject);
		world.UnlockAllLevelsObj = Obj("UnlockAllLevels", world.gameObject);
		var upgrade = Obj<UpgradePage_BikeMaster>("UpgradePage");

		// The level strip starts hidden and lists itself as its only entry in objs.
		var strip = Obj<LevelSelection_BikeMaster>("LevelStrip", active: false);
		strip.objs = new[] { strip.gameObject };
		strip.menuScriptRef = menu;
		strip.upgradeScriptRef = upgrade;
		strip.worldSelectionRef = strip.gameObject.AddComponent<SelectWorld_BM>();
		strip.objectsType1 = Children(strip.gameObject, "StripTop");
		strip.objectsType2 = Children(strip.gameObject, "StripBottom");
		strip.objectsType3 = new[] { Obj<Image>("StripBack", strip.gameObject).gameObject };
		strip.title = Obj<Image>("Title", strip.gameObject);
		// Five world titles, WorldTitle1 to WorldTitle5.
		strip.titleImgs = Named<Sprite>("WorldTitle", 5);
		var slider = Obj<SliderControllerNew>("Slider", strip.gameObject);
		slider.Slider = slider.gameObject;
		var buttons = Obj<CreateLevelButtons_BM>("LevelButtons", slider.gameObject);
		buttons.sliderScriptRef = slider;
		buttons._sprits = Named<Sprite>("Level", 15);
		buttons.tile = Obj("Tile", buttons.gameObject);
		var level = buttons.tile.AddComponent<LevelSObject>();
		level.lvlNumber = buttons.tile.AddComponent<TextMesh>();
		level.lvlNumber.text = "1";
		level.skin = buttons.tile.AddComponent<SpriteRenderer>();
		// One Selected transform serves as both objToCheck and selected.
		level.objToCheck = level.selected = Obj("Selected", strip.gameObject).transform;
		level.sliderControlerRef = slider;
		// The strip and the tile share the same LevelButtons creator.
		level.levelsBtnCreatorRef = strip.levelButtonsCreatorRef = buttons;
		var play = Obj<Button>("Play", strip.gameObject);
		var check = play.gameObject.AddComponent<CheckForActiveLvl_BM>();
		check.lvlBtnCreatorRef = buttons;
		check.btn = play;

		Obj<CoinsStatus>("Coins").gameObject.AddComponent<Text>();
		var daily = Obj<Daily_New>("Daily");
		daily.timeTxt = Label("DailyTime", daily.gameObject);

		// The user-level pages start hidden; CreatedLevels and CreateNewLevel are wired to each
		// other below.
		var userLevels = Obj<UserLevels_BM>("UserLevels", active: false);
		userLevels.levelCode = Obj<InputField>("LevelCode", userLevels.gameObject);
		var created = Obj<CreatedLevels_BM>("CreatedLevels", active: false);
		var create = Obj<CreateNewLevel_BM>("CreateNewLevel", active: false);
		created.userLevelsScript = userLevels;
		created.cretePop2 = create.gameObject;
		created.objectsType1 = Children(created.gameObject, "CreatedPanel");
		created.objectsType2 = Children(created.gameObject, "CreatedNew", "CreatedBack");
		created.objectsType3 = Children(created.gameObject, "CreatedShade");
		Obj<createlevelsscroll>("CreatedLevelsScroll", created.gameObject).createbuttonsholder = Obj("CreatedHolder", created.gameObject);
		create.userLvlsScriptRef = userLevels;
		create.createdLvlsScripRef = created;
		create.objectsType1 = Children(create.gameObject, "CreatePanel");
		create.objectsType2 = Children(create.gameObject, "CreateTitle");
		create.objectsType3 = Children(create.gameObject, "CreateBottom");
		create.Seethetutobj = Obj("SeeTheTutorial", create.gameObject);
		create.distanceBtns = new[] { Obj<Button>("Distance250", create.gameObject), Obj<Button>("Distance500", create.gameObject), Obj<Button>("Distance1000", create.gameObject) };
		create.inputVal = Obj<InputField>("LevelName", create.gameObject);
		// Program.Type calls onValueChanged after setting the text, so typing a level name runs
		// checkToactivateCreateBtn.
		create.inputVal.onValueChanged = text => create.checkToactivateCreateBtn();
		create.createLvlBtn = Obj<Button>("Create", create.gameObject);
		// The Create button starts not interactable.
		create.createLvlBtn.interactable = false;

		var search = Obj<ConnectingPlayers>("ConnectingPlayers", active: false);
		// MultiPlayerWorlds is built at the top level, not under the search popup, so it stays
		// active while the popup is hidden.
		search.selectMultiplayerWorldRef = Obj<SelectMultiPlayerWorld>("MultiPlayerWorlds");
		search.selectMultiplayerWorldRef.connectingPlayersRef = search;
		search.objectsType1 = Children(search.gameObject, "SearchPanel");
		search.objectsType2 = Children(search.gameObject, "SearchYou", "SearchOpponent");
		search.objectsType3 = Children(search.gameObject, "SearchShade");
		search.ConnectText = Label("ConnectText", search.gameObject);
		search.CoinTexts = new[] { Label("YourFee", search.gameObject), Label("OpponentFee", search.gameObject) };
		search.PlayerImage = Obj<Image>("PlayerImage", search.gameObject);
		search.OpponentImage = Obj<Image>("OpponentImage", search.gameObject);
		search.YourName = Label("YourName", search.gameObject, "You");
		search.OpponentName = Label("OpponentName", search.gameObject, "Opponent");

		// The array order is the page index that AllMenuController_BikeMaster opens at Start, so
		// startwithPage 1 opens LevelSelection.
		menu.pages = new[] { menuPage, world.gameObject, userLevels.gameObject };
		Obj<AllMenuController_BikeMaster>("AllMenuController").menuScriptRef = menu;
	}

	/// <summary>The level parser with its timer, loading screen and update popup, kept over scene loads.</summary>
	static void Parser()
	{
		var parser = Obj<LevelParser>("LevelParser");
		// Three skies, Sky1 to Sky3.
		parser.skybox = Named<Material>("Sky", 3);
		parser.loadingscreen = Obj("LoadingScreen", parser.gameObject);
		// The countdown text sits under the parser but is stored in no field.
		Obj<GUIText>("CountDowntimer", parser.gameObject);
		// These are GUITextures, so Program.Tap presses them at the centre of their screen rect
		// and refuses any that lies off the screen.
		parser.UpdatePopup = Obj<GUITexture>("UpdatePopup", parser.gameObject, 0.5f, -0.45f);
		parser.updateBtn = Obj<GUITexture>("UpdateButton", parser.gameObject, 0.5f, -0.48f);
		parser.CloseBtn = Obj<GUITexture>("CloseButton", parser.gameObject, 0.5f, -0.65f);
	}

	/// <summary>The bike prefab: its body's collider is two levels below the bike, as CheckCollider needs.</summary>
	static GameObject Bike()
	{
		var bike = Obj("modified_arj5_3_orgnew");
		var rbike = bike.AddComponent<RBike>();
		rbike.controls = Obj("Controls", bike);
		bike.AddComponent<BikeUpgrade>();
		bike.AddComponent<Motorcycle_Controller>();
		Solid("BikeCollider", Obj("BikeBody", bike)).AddComponent<CheckCollider>();
		Solid("BikeCollisionBody", bike);
		// The two wheel colliders sit one unit ahead of and behind the bike's origin, each with
		// its own CollisionTester2D.
		Solid("coll_front_wheel", bike, 1).AddComponent<CollisionTester2D>();
		Solid("coll_rear_wheel", bike, -1).AddComponent<CollisionTester2D>();
		return bike;
	}

	static LevelComplte_BikeMaster CompletePage()
	{
		// Hidden until opened; the parts below are all its children.
		var page = Obj<LevelComplte_BikeMaster>("LevelComplete", active: false);
		page.textToShow = Label("CompleteText", page.gameObject);
		page.StuntPic = Obj<Image>("StuntPic", page.gameObject);
		page.FbShare = Obj("FbShare", page.gameObject);
		page.NextBtn = Obj("Next", page.gameObject);
		page.RetryBtn = Obj("Retry", page.gameObject);
		page.HomeBtn = Obj("HomeButton", page.gameObject);
		page.canShare = Obj<Toggle>("Share", page.gameObject);
		page.loadingScreen = Obj("CompleteLoading", page.gameObject);
		// The page's coins text carries its own CoinsStatus.
		Obj<Text>("CompleteCoins", page.gameObject).gameObject.AddComponent<CoinsStatus>();
		return page;
	}

	static LevelFail_BikeMaster FailPage()
	{
		// Hidden like the complete page; FailHome and FailReplay form its second group.
		var page = Obj<LevelFail_BikeMaster>("LevelFail", active: false);
		page.objectsType1 = Children(page.gameObject, "FailPanel");
		page.objectsType2 = Children(page.gameObject, "FailHome", "FailReplay");
		page.textToShow = Label("FailText", page.gameObject);
		return page;
	}

	/// <summary>
	/// "LevelEditor" and "LEVEL_USERS": a user level with its bike on the track, the end marker and
	/// its three distances, the crash floor and the 3D fail page.
	/// </summary>
	static void UserLevelScene(bool editor)
	{
		Common();
		var view = Obj<MainView>("MainView");
		view.editControls = Obj("EditControls", view.gameObject, active: false);
		var complete = CompletePage();
		var controller = Obj<LevelEditorController>("LevelEditorController");
		controller.lvlCompleteScriptRef = complete;
		controller.lvlFialScriptRef = FailPage();
		controller.pauseScriptRef = Obj<Pause_BikeMaster>("Pause", active: false);
		controller.publishScriptRef = Obj<publishPop_BM>("PublishPopup", active: false);
		controller.publishScriptRef.codeText = Label("PublishedCode", controller.publishScriptRef.gameObject);
		// The three summary labels are children of the complete page, so they show only with it.
		controller.summaryTxts = new[] { Label("LevelScore", complete.gameObject), Label("Flips", complete.gameObject), Label("TotalScore", complete.gameObject) };
		controller.GameOver = Obj("GameOver", active: false);
		var effects = Obj<GameEffectsControler>("GameEffects");
		effects.particleSystems = new[] { Engine.Asset(Obj("FinishEffect")) };
		effects.EndParticleEffects = new[] { Engine.Asset(Obj("EndEffect1")), Engine.Asset(Obj("EndEffect2")), Engine.Asset(Obj("EndEffect3")) };
		// The editor's finish marker sits at x 100 with isEditor set.
		Obj<LevelFinishTrigger>("LevelComplete_End", x: 100).isEditor = true;
		Obj<GameController>("GameController").lvlCompleteScriptRef = complete;
		// Endpoint i sits at 250 times 2^(i-1): 250, 500 and 1000, one for each level length.
		for (int i = 1; i <= 3; i++) Obj("Endpoint" + i, x: 250 * (1 << (i - 1)));

		var crash = Obj<Crashsetup>("Crashsetup");
		// A separate set of Sky1 to Sky3 materials from the parser's.
		crash.skybox = Named<Material>("Sky", 3);
		crash.themes = Children(crash.gameObject, "Theme1", "Theme2", "Theme3");
		Obj("Crash");
		Obj("Playerpos", y: 2);
		var fail = Obj<Levelfail>("Levelfail");
		// Levelfail is disabled at build.
		fail.enabled = false;
		fail.Titleobj = Obj("FailTitle", fail.gameObject);
		// Home, Levelreplay and Moregames are Solids two units apart, so Touch can press each with
		// a collider.
		fail.Home = Solid("Home", fail.gameObject, -2, 0);
		fail.Replay = Solid("Levelreplay", fail.gameObject, 0, 0);
		fail.Moregames = Solid("Moregames", fail.gameObject, 2, 0);
		fail.Bg = Obj("FailBg", fail.gameObject);
		// Camera.main is the Main Camera that Common made at the start of this build.
		fail.targetCamera = Camera.main;
		fail.levelFail_BMRef = controller.lvlFialScriptRef;
		fail.pauseBtn = Obj("PauseButton");
		fail.LevelFail_CamPic = Obj("FailCamPic", fail.gameObject);
		fail.UnLockAllLevelsAndBikesPage = Obj("UnlockAllPage", fail.gameObject);
		fail.UnlockAllBikesText = Label("UnlockAllText", fail.UnLockAllLevelsAndBikesPage);
		// The bike is put at y 2, the height of Playerpos.
		Object.Instantiate(Resources.Load("modified_arj5_3_orgnew"), new Vector3(0, 2, 0), Quaternion.identity);

		if (editor)
		{
			// Only the editor scene adds the camera control, check controller, editor sounds and
			// tutorial.
			Camera.main.gameObject.AddComponent<camControlKran>();
			Obj<checkController>("CheckController");
			var sounds = Obj<Leveleditorsound>("EditorSound");
			sounds.gameObject.AddComponent<AudioSource>();
			sounds.Sounds = Named<AudioClip>("EditorClip", 2);
			var tutorial = Obj<Tutorialhelp>("Tutorial");
			tutorial.helps = Children(tutorial.gameObject, "Help1", "Help2", "Help3");
		}
	}

	/// <summary>
	/// Held across loads, so the forty level prefabs are made once, on the first load of Level.
	/// </summary>
	static GameObject[] mainLevels;

	/// <summary>The level scene: forty levels, each with its finish 100 further on, the bike and things it can touch.</summary>
	static void LevelScene()
	{
		Common();
		if (mainLevels == null)
		{
			mainLevels = Enumerable.Range(1, 40).Select(i =>
			{
				var level = Obj("Level" + i);
				// Level i's finish is at x 100 times i: Level3's at 300.
				Obj<LevelFinishTrigger>("Finish", level, 100 * i, 0);
				return Engine.Asset(level);
			}).ToArray();
		}
		var manager = Obj<LevelsManager>("LevelsManager");
		manager.MainLevels = mainLevels;
		manager.WorldSky = Named<Material>("WorldSky", 3);
		manager.Levels_Bg = new[] { Engine.Asset(Obj("Background")) };
		Obj<GameController>("GameController").lvlCompleteScriptRef = CompletePage();
		FailPage();
		Obj("Playerpos", y: 2);
		Object.Instantiate(Resources.Load("modified_arj5_3_orgnew"), new Vector3(0, 2, 0), Quaternion.identity);
		// Renamed so the clone answers to Lader like its resource.
		Object.Instantiate(Resources.Load("OBJECTS/Lader"), new Vector3(20, 0, 0), Quaternion.identity).name = "Lader";
		// A second ladder with the Lader tag, built in place with pingPongMove's default settings.
		Solid("FixedLader", x: 30, tag: "Lader").AddComponent<pingPongMove>();
		// An obstacle at x 40 tagged Wipeout_Obs, ahead of the ladders at 20 and 30.
		Solid("Obstacle", x: 40, tag: "Wipeout_Obs");
		Solid("Ground", y: -1);
	}

	/// <summary>The bike testing scene: the helmet and reset buttons, a falling cube and the camera's trigger.</summary>
	static void BikeTestingScene()
	{
		// This scene skips Common, so it has no Main Camera, sound manager or exit page.
		Solid("helmet").AddComponent<ButtonClick>();
		Solid("resetbtn", x: 3).AddComponent<ButtonClick>();
		// The cube starts five units up with a Rigidbody.
		var cube = Obj<createcubes>("Cube", y: 5);
		cube.gameObject.AddComponent<Rigidbody>();
		Obj<CubeTween>("TweenCube");
		Obj<came>("came");
		Solid("Ground", y: -1);
	}
}
