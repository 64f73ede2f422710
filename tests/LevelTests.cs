/*
 * Checks level play outside the editor: level and sky loading, race distance, the finish and fail
 * pages, bike respawn, ladders, test-scene objects, and timed effects and sounds. Each test sends
 * a command script to a fresh host process and reads the show parts and get lines from its output.
 * Many asserts depend on the wait before a show, since pages, buttons and tweens change over time.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Host;

public class LevelTests
{
	/// <summary>
	/// A stored user level with skyno '1_2' and one ramp; loaded by code 123456, it puts the Crash
	/// object at y -42.
	/// </summary>
	const string UserLevel = "set PlayerPrefs.123456 <levels skyno='1_2'><el name='ramp' xx='5' yy='-12' rotz='30' /></levels>";

	[Fact]
	public void LevelStartsWithItsLevelBackgroundAndSky()
	{
		// levelToLoad picks the prefab numbered one higher, so 15 loads Level16 with WorldSky2 and
		// 30 gives WorldSky3. The default loads Level1 and prints Sky 0.
		var output = Run("load Level", "show", "set LevelsManager.levelToLoad 15", "load Level", "get RenderSettings.skybox", "show",
			"set LevelsManager.levelToLoad 30", "load Level", "get RenderSettings.skybox");
		var show = Shows(output);
		Assert.NotEmpty(Line(show[0], "Level1(Clone)"));
		Assert.NotEmpty(Line(show[0], "Background(Clone)"));
		Assert.Contains("Sky 0", show[0]);
		Assert.NotEmpty(Line(show[1], "Level16(Clone)"));
		Assert.Contains("skybox = WorldSky2", show[1]);
		Assert.Contains("skybox = WorldSky3", output);
	}

	[Fact]
	public void MultiplayerLevelSetsTheRaceDistanceToItsFinish()
	{
		// Entering world 3 through the multiplayer path puts the finish at x 500 and sets distance
		// to match, while entering a level through LevelSelection leaves distance at 0.
		var output = Run("set PlayerPrefs.World3Levels 5", "click MultiPlayerWorlds SelectWorld 3", "click UpgradePage GotoLevel",
			"get BikeUpgrade.Instance.FinalPosition", "get BikeUpgrade.Instance.distance", "load MainMenu", "click LevelSelection Open",
			"click UpgradePage GotoLevel", "get BikeUpgrade.Instance.distance");
		Assert.Contains("FinalPosition = (500, 0, 0)\n> get BikeUpgrade.Instance.distance\nBikeUpgrade.Instance.distance = 500", output);
		Assert.Contains("distance = 0", output);
	}

	[Fact]
	public void FinishingTheHighestLevelUnlocksTheNextAndTheButtonsComeInTurn()
	{
		// Finish is touched twice, yet World1Levels reads 2 and coins read 1000. The waits put
		// show[0] at 0.9 s, show[1] at 1.1 s and show[2] at 1.9 s. Home and Retry appear at 1.1 s,
		// but Next appears only in the last of these shows.
		var show = Shows(Run("set LevelSelection_BikeMaster.SelectedLevel 5", "load Level", "touch Finish BikeCollisionBody",
			"touch Finish BikeCollisionBody", "wait 0.9", "show", "wait 0.2", "show", "wait 0.8", "show", "click LevelComplete NextLevel", "show"));
		Assert.Contains("Gamestatus=\"Levelcomplete\"", Line(show[0], "GameController"));
		Assert.Contains("PlayerPrefs World1Levels = 2", show[0]);
		Assert.Contains("PlayerPrefs Coins = 1000", show[0]);
		Assert.Contains("isOn=True", Line(show[0], "Share"));
		Assert.Empty(Line(show[0], "HomeButton"));
		Assert.NotEmpty(Line(show[1], "HomeButton"));
		Assert.NotEmpty(Line(show[1], "Retry"));
		Assert.Empty(Line(show[1], "Next"));
		Assert.NotEmpty(Line(show[2], "Next"));
		// NextLevel shows an interstitial and returns to level selection in MainMenu.
		Assert.Contains("Ads stand-in: interstitial", show[3]);
		Assert.Contains("scene MainMenu", show[3]);
		Assert.NotEmpty(Line(show[3], "LevelSelection"));
	}

	[Fact]
	public void FinishingAnOlderLevelUnlocksNothing()
	{
		// With World1Levels already 3 and level index 1 loaded, finishing keeps World1Levels at 3
		// and leaves the Share toggle off, though coins still read 1000.
		var show = Shows(Run("set PlayerPrefs.World1Levels 3", "set LevelSelection_BikeMaster.SelectedLevel 3", "set LevelsManager.levelToLoad 1",
			"load Level", "touch Finish BikeCollisionBody", "wait 0.1", "show"));
		Assert.Contains("PlayerPrefs World1Levels = 3", show[0]);
		Assert.Contains("isOn=False", Line(show[0], "Share"));
		Assert.Contains("PlayerPrefs Coins = 1000", show[0]);
	}

	[Fact]
	public void CompletePageButtonsReplayGoHomeAndShare()
	{
		// Runs three complete-page routes in one process: the share buttons print, Replay reloads
		// Level with the page closed and backClose goes to MainMenu. GoHome clears
		// isNextLevelClicked and shows MenuPage.
		var output = Run("load Level", "touch Finish BikeCollisionBody", "click LevelComplete Shareit", "click LevelComplete ShareImg", "click LevelComplete Replay", "show",
			"touch Finish BikeCollisionBody", "click LevelComplete backClose", "show",
			"load Level", "touch Finish BikeCollisionBody", "click LevelComplete GoHome", "get BS_Menu.isNextLevelClicked", "show");
		var show = Shows(output);
		Assert.Contains("https://share.example/level\nAnalytics stand-in: FBSHARE", show[0]);
		Assert.Contains("Share stand-in: image Screenshot1", show[0]);
		Assert.Contains("scene Level", show[0]);
		Assert.Empty(Line(show[0], "LevelComplete"));
		Assert.Contains("scene MainMenu", show[1]);
		Assert.Contains("isNextLevelClicked = False", show[2]);
		Assert.NotEmpty(Line(show[2], "MenuPage"));
	}

	[Fact]
	public void CrashOpensTheFailPageWhoseButtonsWaitForTheRetryDelay()
	{
		// Setting crash reads back False at once, while the fail page opens with retry not ready.
		// At 0.5 s the fail background is up but Home does nothing; after 1.5 s the buttons
		// respond.
		var output = Run(UserLevel, "click LevelParser getLevelDataAt 123456 true", "show", "set Motorcycle_Controller.crash true",
			"get Motorcycle_Controller.crash", "show", "wait 0.5", "tap Home", "show", "wait 1", "tap Moregames",
			"get GameController.Instance.Gamestatus", "tap Levelreplay", "show", "set Motorcycle_Controller.crash true", "wait 1.5", "tap Home", "show");
		var show = Shows(output);
		Assert.Contains("(0, -42, 0)", Line(show[0], "Crash"));
		Assert.Contains("Levelfail(off)", Line(show[0], "Levelfail"));
		Assert.Contains("crash = False", show[1]);
		Assert.Contains("Levelfail retryReady=False", Line(show[1], "Levelfail"));
		Assert.Contains("Gamestatus=\"Levelfail\"", Line(show[1], "GameController"));
		Assert.Empty(Line(show[1], "FailBg"));
		Assert.Empty(Line(show[1], "PauseButton"));
		Assert.Contains("scene LEVEL_USERS", show[2]);
		Assert.NotEmpty(Line(show[2], "FailBg"));
		// Moregames shows an interstitial and sets Gamestatus to Moregames, and Levelreplay closes
		// the fail page.
		Assert.Contains("Gamestatus = \"Moregames\"", show[3]);
		Assert.Contains("Ads stand-in: interstitial", show[3]);
		Assert.Contains("Levelfail(off)", Line(show[3], "Levelfail"));
		Assert.Contains("scene MainMenu", show[4]);
	}

	[Fact]
	public void FailPageOffersUnlockingInTurnAndTheStoreAnswersUnpaid()
	{
		// Each ShowUnlockAllLevels call swaps the offer between levels and bikes, starting with
		// levels. The purchase is answered as not paid, and the page closes.
		var output = Run(UserLevel, "click LevelParser getLevelDataAt 123456 true", "set Motorcycle_Controller.crash true", "wait 0.1",
			"click Levelfail ShowUnlockAllLevels", "show", "click Levelfail ShowUnlockAllLevels", "show", "click Levelfail ShowUnlockAllLevels", "show",
			"click Levelfail PurchaseAllLeveslAndBike", "show");
		var show = Shows(output);
		Assert.Contains("text=\"Unlock All Levels\"", Line(show[0], "UnlockAllText"));
		Assert.Contains("text=\"Unlock All Bikes\"", Line(show[1], "UnlockAllText"));
		Assert.Contains("text=\"Unlock All Levels\"", Line(show[2], "UnlockAllText"));
		Assert.Contains("Store stand-in: not paid", show[3]);
		Assert.Empty(Line(show[3], "UnlockAllPage"));
	}

	[Fact]
	public void LevelFailPageShowsATextAndReplaysOrGoesHome()
	{
		// FailText is one of four texts the page picks between, so the assert accepts any of them.
		var show = Shows(Run("load Level", "click LevelFail Open", "show", "click LevelFail Replay", "show", "click LevelFail Open", "click LevelFail GoHome", "show"));
		Assert.Matches("text=\"(Try  again now!|You Failed!|Track Crash!|Bike Busted!)\"", Line(show[0], "FailText"));
		Assert.Contains("FailSound", show[0]);
		Assert.Contains("scene Level", show[1]);
		Assert.Empty(Line(show[1], "LevelFail"));
		Assert.Contains("scene MainMenu", show[2]);
	}

	[Fact]
	public void NewBikeStartsAtTheCheckpointUntilALevelIsCompleted()
	{
		// Each reset must leave exactly one bike. It stands at (0, 2, 0) by default and at the
		// savepoint once one is set. After the level is completed and reopened, it stands at (0,
		// 2, 0) again.
		var show = Shows(Run(UserLevel, "click LevelParser getLevelDataAt 123456 true", "click Crashsetup resetBikea", "wait 0.1", "show",
			"set GameController.savepoint 200,5,0", "click Crashsetup resetBikea", "wait 0.1", "show",
			"touch LevelComplete_End BikeCollisionBody", "wait 2", "click LevelParser getLevelDataAt 123456 true", "click Crashsetup resetBikea", "wait 0.1", "show"));
		Assert.Single(Regex.Matches(show[0], "\nmodified_arj5_3_orgnew\\(Clone\\) \\(0, 2, 0\\)"));
		Assert.Single(Regex.Matches(show[1], "\nmodified_arj5_3_orgnew\\(Clone\\) "));
		Assert.Contains("(200, 5, 0)", Line(show[1], "modified_arj5_3_orgnew(Clone)"));
		Assert.Contains("(0, 2, 0)", Line(show[2], "modified_arj5_3_orgnew(Clone)"));
	}

	[Fact]
	public void InTheEditorTheFailPageAndALadderWork()
	{
		// In the editor a ladder carries BikeBody, and touching the bike body brings it back.
		// Moregames works after 1.6 s, and backClose leaves the status at Levelfail, with no
		// exception printed.
		var output = Run("load LevelEditor", "place Lader 20 0", "touch BikeCollider Lader", "show", "touch BikeCollider BikeCollisionBody", "show",
			"set Motorcycle_Controller.crash true", "wait 1.6", "tap Moregames", "get GameController.Instance.Gamestatus", "click Levelfail backClose", "show");
		var show = Shows(output);
		Assert.Contains("in Lader", Line(show[0], "BikeBody"));
		Assert.Contains("in modified_arj5_3_orgnew(Clone)", Line(show[1], "BikeBody"));
		Assert.Contains("Gamestatus = \"Moregames\"", show[2]);
		Assert.Contains("Gamestatus=\"Levelfail\"", Line(show[2], "GameController"));
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void BikeRidesAMovingLadderAndComesBack()
	{
		// A moving Lader takes BikeBody and Ground returns it; FixedLader does not take it, and an
		// Obstacle makes the bike body 3D.
		var show = Shows(Run("load Level", "touch BikeCollider Lader", "show", "touch BikeCollider Ground", "show",
			"touch BikeCollider FixedLader", "show", "touch BikeCollider Obstacle", "show"));
		Assert.Contains("in Lader", Line(show[0], "BikeBody"));
		Assert.Contains("in modified_arj5_3_orgnew(Clone)", Line(show[1], "BikeBody"));
		Assert.Contains("in modified_arj5_3_orgnew(Clone)", Line(show[2], "BikeBody"));
		Assert.Contains("bodyIs3D=True", Line(show[3], "modified_arj5_3_orgnew(Clone)"));
	}

	[Fact]
	public void BikeStaysOnTheLadderOnceTheLevelIsCompleted()
	{
		// After the finish, touching Ground no longer takes BikeBody off the ladder.
		var show = Shows(Run("load Level", "touch BikeCollider Lader", "touch Finish BikeCollisionBody", "touch BikeCollider Ground", "show"));
		Assert.Contains("in Lader", Line(show[0], "BikeBody"));
	}

	[Fact]
	public void WheelsButtonsCubeAndTriggerDoTheirParts()
	{
		// Both wheel flags read False after their touches. In the test scene the cube is at y
		// -15.11 at 3 s and at y 5 from 6 s, where the reset keeps it. The tween cube reaches y
		// 0.2, and the came and helmet touches print arj.
		var output = Run("load Level", "touch coll_rear_wheel Ground", "touch coll_front_wheel Ground", "get CollisionTester2D.rear_collided",
			"get CollisionTester2D.front_collided", "load BikeTestingScene", "wait 3", "show", "wait 3", "show", "wait 1", "tap resetbtn", "show",
			"touch came Ground", "wait 0.5", "touch helmet Ground", "show");
		var show = Shows(output);
		Assert.Contains("rear_collided = False", show[0]);
		Assert.Contains("front_collided = False", show[0]);
		Assert.Contains("(0, -15.11, 0)", Line(show[0], "Cube"));
		Assert.Contains("(0, 5, 0)", Line(show[1], "Cube"));
		Assert.Contains("(0, 5, 0)", Line(show[2], "Cube"));
		Assert.Contains("arj", show[3]);
		Assert.Contains("(0, 5, 0)", Line(show[3], "Cube"));
		Assert.Contains("(0, 0.2, 0)", Line(show[1], "TweenCube"));
	}

	[Fact]
	public void LooksAndSoundsRunOverTime()
	{
		// The created-levels page animates: at 0.25 s the strip is half faded and the new-level
		// button is still at scale 0. By 1.5 s the fade is done and the left board has moved, and
		// by 2.5 s the right board has moved too. Reloading the editor clears gameObjectSelected.
		var output = Run("click LevelSelection Open", "click LevelStrip Open", "click CreatedLevels Open", "wait 0.25", "show", "wait 1.25", "show", "wait 1", "show", "load LevelEditor", "set checkController.gameObjectSelected EditControls",
			"load LevelEditor", "get checkController.gameObjectSelected", "click EditorSound Checksoundloop 1",
			"click EditorSound Checksoundloop 0", "click EditorSound Checksound 0", "wait 0.5", "click EditorSound Checksound 1", "show");
		var show = Shows(output);
		Assert.Contains("alpha=0.5", Line(show[0], "StripBack"));
		Assert.Contains("(0, 75, 0)", Line(show[0], "StripTop"));
		Assert.Contains("scale=(0, 0, 0)", Line(show[0], "CreatedNew"));
		Assert.Contains("(0.3, 0, 0)", Line(show[1], "BoardLeft"));
		Assert.StartsWith("CreatedNew (0, 0, 0) in", Line(show[1], "CreatedNew"));
		Assert.DoesNotContain("alpha", Line(show[1], "StripBack"));
		Assert.Contains("(-0.6, 0, 0)", Line(show[2], "BoardRight"));
		Assert.Contains("gameObjectSelected = null", show[3]);
		Assert.DoesNotContain("Exception", output);
		// Checksoundloop 1 starts EditorClip2. After both 0 calls, EditorClip1 stops only once 0.5
		// s have passed, and Checksound 1 then plays EditorClip2 once.
		Assert.Contains("EditorSound plays EditorClip2\n> click EditorSound Checksoundloop 0\n> click EditorSound Checksound 0\n> wait 0.5\nEditorSound stops EditorClip1\n> click EditorSound Checksound 1\nEditorSound plays EditorClip2 once", show[3]);
	}
}
