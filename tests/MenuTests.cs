/*
 * Drives the menu scenes through Host's scripted commands and checks the scene state they print.
 * Each test hands Run a list of command strings (set, click, drag, wait, get, load, touch, type,
 * show) and gets back the printed output. Shows splits that output into one snapshot per show
 * command, in order. Line picks one named object's entry from a snapshot, and an empty result
 * means the object is absent. A get issued before a show is read from that show's snapshot, so
 * whole-snapshot Contains checks can see get results.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Host;

public class MenuTests
{
	[Fact]
	public void WorldPageOpensOnTheChosenWorldsProgress()
	{
		// World 2's progress is set before the page opens, so the selected level follows it (4).
		// After backClose the level page is gone and the menu page is back.
		var show = Shows(Run("click LevelSelection OpenLevelSelection 2", "set PlayerPrefs.World2Levels 4",
			"click LevelSelection Open", "click LevelSelection Open", "get BackNavController.pageNavigationStr",
			"get LevelSelection_BikeMaster.SelectedLevel", "show", "click LevelSelection backClose", "show"));
		Assert.Contains("pageNavigationStr = \"_LevelSelection\"\n", show[0]);
		Assert.Contains("SelectedLevel = 4", show[0]);
		Assert.Contains("mainTexture=WorldTexture_2", Line(show[0], "All_Levels"));
		Assert.NotEmpty(Line(show[0], "UnlockAllLevels"));
		Assert.Empty(Line(show[1], "LevelSelection"));
		Assert.NotEmpty(Line(show[1], "MenuPage"));
		Assert.NotEmpty(Line(show[1], "BS_Menu"));
	}

	[Fact]
	public void UnlockAllOfferHidesFromTwentyLevelsOfWorldOneAndTheStoreUnlocksNothing()
	{
		// A progress of 19 in world 1 still shows the unlock-all offer. At 20 the offer hides once
		// refreshButtons runs again.
		var output = Run("set PlayerPrefs.World1Levels 19", "click LevelSelection Open", "show",
			"set PlayerPrefs.World1Levels 20", "click LevelSelection refreshButtons", "show",
			"click LevelSelection UnlockAllLevels", "show");
		var show = Shows(output);
		Assert.NotEmpty(Line(show[0], "UnlockAllLevels"));
		Assert.Empty(Line(show[1], "UnlockAllLevels"));
		Assert.Contains("Store stand-in: not paid", output);
		// World 2 progress stays at 1 after the unlock click, so the unpaid purchase changes no
		// level.
		Assert.Contains("PlayerPrefs World2Levels = 1\n", show[2]);
	}

	[Fact]
	public void LevelStripOpensOnTheProgressAndADragPicksAnotherLevel()
	{
		// With progress 3, tiles 1 to 3 are open and tiles 4 to 15 locked. The waits let the
		// slider settle before each snapshot. The drag of +240 ends with levelToLoad 1 and
		// Level2(Clone) loaded.
		var output = Run("set PlayerPrefs.World1Levels 3", "click LevelSelection Open", "click LevelStrip Open", "wait 1", "show",
			"drag Slider 240", "wait 1", "click LevelStrip OpenUpgrade", "show", "click UpgradePage GotoLevel", "get LevelsManager.levelToLoad", "show");
		var show = Shows(output);
		Assert.Contains("overrideSprite=WorldTitle1", Line(show[0], "Title"));
		Assert.Contains("(-10, 0, 0) in LevelStrip | SliderControllerNew maxLeft=-70", Line(show[0], "Slider"));
		Assert.Contains("isLock=0 | TextMesh text=\"1\"", Line(show[0], "Tile"));
		Assert.Contains("isLock=0 | TextMesh text=\"3\"", show[0]);
		Assert.Contains("isLock=1 | TextMesh text=\"4\"", show[0]);
		Assert.Contains("isLock=1 | TextMesh text=\"15\"", show[0]);
		Assert.Contains("interactable=True", Line(show[0], "Play"));
		Assert.NotEmpty(Line(show[1], "UpgradePage"));
		Assert.Contains("levelToLoad = 1", show[2]);
		Assert.NotEmpty(Line(show[2], "Level2(Clone)"));
	}

	[Fact]
	public void LockedLevelKeepsPlayAndUpgradeShutTheDragStopsAtTheEndsAndEachWorldLocksAnew()
	{
		// With no stored progress only level 1 is open, so a drag of -240 lands on locked level 2.
		// Play stays disabled and OpenUpgrade opens nothing. Drags of -5000 and +5000 stop at
		// levels 15 and 1. World 2 is then opened with its own progress of 2.
		var output = Run("click LevelSelection Open", "click LevelStrip Open", "wait 1", "drag Slider -240", "wait 1", "click LevelStrip OpenUpgrade", "show",
			"drag Slider -5000", "wait 0.6", "get LevelSelection_BikeMaster.SelectedLevel", "drag Slider 5000", "wait 0.6", "get LevelSelection_BikeMaster.SelectedLevel",
			"drag Slider -240", "click LevelStrip Close", "set PlayerPrefs.World2Levels 2", "click LevelSelection OpenLevelSelection 2", "click LevelStrip Open", "wait 1", "show");
		var show = Shows(output);
		Assert.Contains("SelectedLevel 2 stats 1", show[0]);
		Assert.Contains("interactable=False", Line(show[0], "Play"));
		Assert.Empty(Line(show[0], "UpgradePage"));
		Assert.Contains("SelectedLevel = 15\n", show[1]);
		Assert.Contains("SelectedLevel = 1\n", show[1]);
		Assert.Contains("interactable=True", Line(show[1], "Play"));
		Assert.Contains("isLock=0 | TextMesh text=\"2\"", show[1]);
		Assert.Contains("overrideSprite=WorldTitle2", Line(show[1], "Title"));
	}

	[Fact]
	public void CoinsLabelFollowsTheCoinsOfACompletedLevel()
	{
		// Touching Finish with the bike's body completes the level and awards 1000 coins. The
		// menu's coin label shows them after GoHome.
		var show = Shows(Run("show", "load Level", "touch Finish BikeCollisionBody", "show", "click LevelComplete GoHome", "show"));
		Assert.Contains("text=\"0\"", Line(show[0], "Coins"));
		Assert.Contains("text=\"1000\"", Line(show[1], "CompleteCoins"));
		Assert.Contains("text=\"1000\"", Line(show[2], "Coins"));
	}

	[Fact]
	public void DailyChallengeIsAvailableUntilADeadlineIsSet()
	{
		// With no deadline stored the timer reads 23:59:60 and no dailyCTime exists.
		// ValidateDailyTime stores one and starts a countdown, so the regex allows any second from
		// 50 to 59.
		var show = Shows(Run("show", "click Daily ValidateDailyTime", "show"));
		Assert.Contains("text=\"23:59:60\"", Line(show[0], "CountDowntimer"));
		Assert.DoesNotContain("dailyCTime", show[0]);
		Assert.Matches("text=\"23:59:5\\d\"", Line(show[1], "DailyTime"));
		Assert.Contains("PlayerPrefs dailyCTime", show[1]);
	}

	[Fact]
	public void DailyChallengeComesBackWhenItsDeadlinePassesWithANewDeadline()
	{
		// The stored deadline lies three hours in the past. Reloading the main menu writes a
		// deadline one day ahead. Only the first six characters of the default date string are
		// compared, so seconds spent during the run do not matter.
		var show = Shows(Run("wait 5", "set PlayerPrefs.dailyCTime " + System.DateTime.Now.AddHours(-3).ToString("yyyy-MM-dd HH:mm:ss"),
			"load MainMenu", "wait 1", "show"));
		Assert.Contains("text=\"23:59:59\"", Line(show[0], "CountDowntimer"));
		Assert.Contains("PlayerPrefs dailyCTime = \"" + System.DateTime.Now.AddDays(1).ToString().Substring(0, 6), show[0]);
		Assert.Contains("text=\"\"", Line(show[0], "DailyTime"));
	}

	[Fact]
	public void CreatedLevelsListTheSavedCodesAndOfferTheTutorialOnce()
	{
		// The saved string 123456_a_654321 puts 123456 on tile1 and 654321 on tile3, and tile2
		// gets no level. The pop-up is opened twice but exactly one WebView line appears, so the
		// tutorial is offered once.
		var output = Run("set PlayerPrefs.createulevels 123456_a_654321", "click CreatedLevels Open", "show", "click CreatedLevels OpenCreateNewPop", "click CreateNewLevel Back",
			"click CreatedLevels OpenCreateNewPop", "show", "click CreateNewLevel Back", "click CreatedLevels Back", "show");
		var show = Shows(output);
		Assert.Contains("levelName=\"123456\"", Line(show[0], "tile1"));
		Assert.Contains("levelName=\"654321\"", Line(show[0], "tile3"));
		Assert.Empty(Line(show[0], "tile2"));
		Assert.NotEmpty(Line(show[1], "CreateNewLevel"));
		Assert.Single(Regex.Matches(show[1], "\nWebView "));
		Assert.Empty(Line(show[2], "CreatedLevels"));
		Assert.NotEmpty(Line(show[2], "UserLevels"));
	}

	[Fact]
	public void NewLevelNeedsANameAndAnOfferedDistanceAndShowsTheTutorialFirst()
	{
		// Create stays disabled until a name is typed. Picking 500 then 300 leaves lvldistance at
		// 2, and 1000 later gives 3. The first OpenEditor shows the tutorial prompt and saves the
		// name. After Gototut the editor scene loads, the music stops and the end marker sits at
		// x=1000.
		var output = Run("click CreateNewLevel Open", "show", "type LevelName Hill Run", "click CreateNewLevel SelectedDistance 500",
			"click CreateNewLevel SelectedDistance 300", "get Menu.lvldistance", "show", "click CreateNewLevel OpenEditor", "show",
			"click CreateNewLevel Gototut", "click CreateNewLevel SelectedDistance 1000", "get Menu.lvldistance", "click CreateNewLevel OpenEditor", "show");
		var show = Shows(output);
		Assert.Contains("interactable=False", Line(show[0], "Create"));
		Assert.Contains("interactable=True", Line(show[1], "Create"));
		Assert.Contains("lvldistance = 2", show[1]);
		Assert.Contains("interactable=True", Line(show[1], "Distance500"));
		Assert.NotEmpty(Line(show[2], "SeeTheTutorial"));
		Assert.Contains("Last_UserName = \"Hill Run\"", show[2]);
		Assert.Contains("BgMusic stops Music", show[3]);
		Assert.Contains("lvldistance = 3", show[3]);
		Assert.Contains("scene LevelEditor", show[3]);
		Assert.Contains("(1000, 0, 0)", Line(show[3], "LevelComplete_End"));
	}

	[Fact]
	public void MultiplayerSearchCountsTheFeeDownAndLoadsTheLevel()
	{
		// World 4's fee is 250. After CollectCoins the connect text counts up to 250 while the
		// opponent's fee shows 125, then reads Connected. The Level scene loads with distance 200,
		// which may print in either of the last two snapshots.
		var show = Shows(Run("set PlayerPrefs.World4Levels 2", "click MultiPlayerWorlds SelectWorld 4", "show", "wait 1.2", "show", "click ConnectingPlayers CollectCoins", "wait 1.5", "show",
			"wait 1.6", "show", "wait 1", "get BikeUpgrade.Instance.distance", "show"));
		Assert.Contains("text=\"250\"", Line(show[0], "YourFee"));
		Assert.Contains("SEARCHING.", Line(show[1], "ConnectText"));
		Assert.Contains("text=\"250\"", Line(show[2], "ConnectText"));
		Assert.Contains("text=\"125\"", Line(show[2], "OpponentFee"));
		Assert.Contains("text=\"Connected\"", Line(show[3], "ConnectText"));
		Assert.Contains("scene Level", show[4]);
		Assert.Contains("distance = 200", show[3] + show[4]);
	}

	[Fact]
	public void DisconnectStopsTheSearch()
	{
		// After disconnecting and waiting, choosing world 3 again shows an empty connect text and
		// that world's fee of 100.
		var show = Shows(Run("click MultiPlayerWorlds SelectWorld 3", "click ConnectingPlayers DisconnectAndClose",
			"wait 2", "click MultiPlayerWorlds SelectWorld 3", "show"));
		Assert.Contains("text=\"\"", Line(show[0], "ConnectText"));
		Assert.Contains("text=\"100\"", Line(show[0], "YourFee"));
	}
}
