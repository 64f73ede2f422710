/*
 * Drives the level editor, user-level play, publishing, the update popup and the daily countdown
 * through the host's text commands, then checks what the host printed. Each test builds one
 * command script, often the shared editor setup followed by its own steps, and runs it in a fresh
 * host process. The output is split at each show, and the tests read object lines and PlayerPrefs
 * writes from those parts. Level codes are not fixed, so tests capture the six digits printed when
 * a new level is saved and build their expected keys from them. Moving a show or a wait shifts
 * what each part holds.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Host;

public class EditorTests
{
	/// <summary>
	/// Stores a saved level under code 123456 with skyno '2_3', a ramp turned 30 and a loop turned
	/// 45; it is loaded separately with getLevelDataAt.
	/// </summary>
	const string Level = "set PlayerPrefs.123456 <levels skyno='2_3'><el name='ramp' xx='5' yy='-8' rotz='30' /><el name='loop' xx='12' yy='-20' rotz='45' /></levels>";
	/// <summary>
	/// Names a new level, picks distance 500, enters the editor, dismisses the tutorial and places
	/// a ramp at (5, -8) turned 30 and a loop at (12, -3) with no angle, which saves as rotz 0.
	/// </summary>
	static readonly string[] Editor = { "type LevelName Ann", "click CreateNewLevel SelectedDistance 500", "click CreateNewLevel OpenEditor",
		"click CreateNewLevel Closeseethetut", "place ramp 5 -8 30", "place loop 12 -3" };

	/// <summary>
	/// Keeps the editor setup first, so each test's own commands run on a level already built.
	/// </summary>
	static string[] Then(params string[] commands)
	{
		return Editor.Concat(commands).ToArray();
	}

	[Fact]
	public void TestRunFinishSavesTheLevelUnderOneCodeAndOpensTheCompletePage()
	{
		// The second finish touch must not save again. The waits put show[0] at 1.4 s, before the
		// complete page appears, and show[1] at 1.6 s, after it. RetryLevelEditor returns to
		// editing, so the third finish overwrites the same code.
		var output = Run(Then("touch LevelComplete_End BikeCollisionBody", "touch LevelComplete_End BikeCollisionBody", "wait 1.4", "show",
			"wait 0.2", "show", "click LevelComplete RetryLevelEditor", "place ramp 40 -2", "touch LevelComplete_End BikeCollisionBody", "show"));
		var show = Shows(output);
		// Captures the six-digit code that the first save prints; every key asserted below is
		// built from it.
		string code = Regex.Match(output, "New file saving...(\\d{6})").Groups[1].Value;
		Assert.Single(Regex.Matches(show[0], "editor complete"));
		// Distance 500 saves as skyno '0_2' and lvldistance 2, while 1000 gives '0_3' and 3 in the
		// next test.
		Assert.Contains("PlayerPrefs " + code + " = \"<levels skyno='0_2'><el name='ramp' xx='5' yy='-8' rotz='30' /><el name='loop' xx='12' yy='-3' rotz='0' /></levels>\"", show[0]);
		Assert.Contains("PlayerPrefs createulevels = \"" + code + "\"", show[0]);
		Assert.Contains("PlayerPrefs " + code + "ispublished = \"false\"", show[0]);
		Assert.Contains("PlayerPrefs " + code + "uname = \"Ann\"", show[0]);
		Assert.Contains("PlayerPrefs " + code + "lvldistance = 2", show[0]);
		Assert.Contains("Source1 plays Complete", show[0]);
		Assert.NotEmpty(Line(show[0], "EndEffect3(Clone)"));
		Assert.Empty(Line(show[0], "LevelComplete"));
		Assert.NotEmpty(Line(show[1], "LevelComplete"));
		// The overwrite leaves createulevels holding the one code and appends the new ramp after
		// the earlier objects.
		Assert.Contains("Same file saving Overwrite", show[2]);
		Assert.Contains("PlayerPrefs createulevels = \"" + code + "\"", show[2]);
		Assert.Contains("PlayerPrefs " + code + " = \"<levels skyno='0_2'><el name='ramp' xx='5' yy='-8' rotz='30' /><el name='loop' xx='12' yy='-3' rotz='0' /><el name='ramp' xx='40' yy='-2' rotz='0' /></levels>\"", show[2]);
	}

	[Fact]
	public void ASecondNewLevelGetsItsOwnCodeAndATileReopensTheFirstForEditing()
	{
		// Saves a first level and returns to the user-level page, then creates a second level with
		// distance 1000 and a ramp. It then opens the created-levels list, reopens the first level
		// through its tile and adds a loop.
		var output = Run(Then("touch LevelComplete_End BikeCollisionBody", "wait 2", "click LevelEditorController Continue_UserLevel",
			"click CreateNewLevel Open", "type LevelName Bob", "click CreateNewLevel SelectedDistance 1000", "click CreateNewLevel OpenEditor",
			"place ramp 40 -2", "touch LevelComplete_End BikeCollisionBody", "wait 2", "click LevelEditorController Continue_UserLevel",
			"click CreatedLevels Open", "show", "tap tile1", "show", "place loop 60 -1", "touch LevelComplete_End BikeCollisionBody", "show"));
		var codes = Regex.Matches(output, "New file saving...(\\d{6})").Select(m => m.Groups[1].Value).ToArray();
		var show = Shows(output);
		// Two saves must yield two different codes. createulevels joins them with an underscore in
		// the order they were created, and tile1 and tile2 follow that order.
		Assert.Equal(2, codes.Distinct().Count());
		Assert.Contains("PlayerPrefs createulevels = \"" + codes[0] + "_" + codes[1] + "\"", show[0]);
		Assert.Contains("PlayerPrefs " + codes[0] + "uname = \"Ann\"", show[0]);
		Assert.Contains("PlayerPrefs " + codes[1] + "lvldistance = 3", show[0]);
		Assert.Contains("PlayerPrefs " + codes[1] + "uname = \"Bob\"", show[0]);
		Assert.Contains("levelName=\"" + codes[0] + "\"", Line(show[0], "tile1"));
		Assert.Contains("levelName=\"" + codes[1] + "\"", Line(show[0], "tile2"));
		Assert.Contains("scene LevelEditor", show[1]);
		Assert.Contains("(12, -3, 0)", Line(show[1], "loop"));
		// Adding to the reopened level overwrites only its own code; the second level's entry
		// stays as it was saved.
		Assert.Contains("Same file saving Overwrite", show[2]);
		Assert.Contains("PlayerPrefs " + codes[0] + " = \"<levels skyno='0_2'><el name='ramp' xx='5' yy='-8' rotz='30' /><el name='loop' xx='12' yy='-3' rotz='0' /><el name='loop' xx='60' yy='-1' rotz='0' /></levels>\"", show[2]);
		Assert.Contains("PlayerPrefs " + codes[1] + " = \"<levels skyno='0_3'><el name='ramp' xx='40' yy='-2' rotz='0' /></levels>\"", show[2]);
	}

	[Fact]
	public void ANewLevelStartsWithoutTheObjectsOfTheLevelOpenedBefore()
	{
		// Opens the stored level, goes home and starts a new level without choosing a distance, so
		// the editor must come up with no objects.
		var output = Run(Level, "click LevelParser getLevelDataAt 123456 true", "click LevelEditorController GoHome", "click CreateNewLevel Open",
			"type LevelName Nia", "click CreateNewLevel OpenEditor", "click CreateNewLevel Closeseethetut", "show", "place ramp 40 -2",
			"touch LevelComplete_End BikeCollisionBody", "show");
		var show = Shows(output);
		string code = Regex.Match(output, "New file saving...(\\d{6})").Groups[1].Value;
		Assert.Contains("scene LevelEditor", show[0]);
		Assert.Empty(Line(show[0], "ramp"));
		Assert.Empty(Line(show[0], "loop"));
		// The earlier objects are gone, yet the new level saves with skyno '2_3', the same as the
		// level opened before it.
		Assert.Contains("PlayerPrefs " + code + " = \"<levels skyno='2_3'><el name='ramp' xx='40' yy='-2' rotz='0' /></levels>\"", show[1]);
	}

	[Fact]
	public void FinishInHelpModeMovesTheTutorialOnInstead()
	{
		// In help mode the finish advances the tutorial: Helpcount goes to 1, Help2 replaces Help1
		// and nothing is saved, so createulevels stays empty. The Helpcount check runs in a second
		// host process of its own.
		var show = Shows(Run(Then("set Tutorialhelp.HelpMode true", "touch LevelComplete_End BikeCollisionBody", "wait 2", "show")));
		Assert.Contains("Tutorialhelp.Helpcount = 1", Run(Then("set Tutorialhelp.HelpMode true", "touch LevelComplete_End BikeCollisionBody", "get Tutorialhelp.Helpcount")));
		Assert.NotEmpty(Line(show[0], "Help2"));
		Assert.Empty(Line(show[0], "Help1"));
		Assert.DoesNotContain("editor complete", show[0]);
		Assert.Contains("createulevels = \"\"", show[0]);
	}

	[Fact]
	public void TestRunFailGoesBackToEditingInTheEditorAndShowsTheFailPageInUserLevels()
	{
		// The first fail happens in the editor: the sounds change at once, but the page-2 actions
		// print only after the 1 s wait. Once the stored level is loaded, the same call opens the
		// fail page in LEVEL_USERS instead.
		var show = Shows(Run(Then("click LevelEditorController NotifyLevelFail", "show", "wait 1", "show", Level,
			"click LevelParser getLevelDataAt 123456 true", "click LevelEditorController NotifyLevelFail", "show")));
		Assert.Empty(Line(show[0], "modified_arj5_3_orgnew(Clone)"));
		Assert.NotEmpty(Line(show[0], "EditControls"));
		Assert.Empty(Line(show[0], "LevelFail"));
		Assert.Contains("BgMusic stops", show[0]);
		Assert.Contains("Source1 plays Fail", show[0]);
		Assert.Contains("BikeSound stops", show[0]);
		Assert.DoesNotContain("actions of page 2", show[0]);
		Assert.Contains("actions of page 2", show[1]);
		Assert.Contains("scene LEVEL_USERS", show[2]);
		Assert.NotEmpty(Line(show[2], "LevelFail"));
		Assert.Contains("text=\"", Line(show[2], "FailText"));
	}

	[Fact]
	public void PublishShowsTheCodeAndMarksTheLevelPublished()
	{
		// ShareCode shares a message carrying the saved code, which the publish popup also shows,
		// and publishing sets ispublished to true.
		var output = Run(Then("touch LevelComplete_End BikeCollisionBody", "wait 2", "click LevelComplete Publish", "click PublishPopup ShareCode", "show"));
		string code = Regex.Match(output, "New file saving...(\\d{6})").Groups[1].Value;
		var show = Shows(output);
		Assert.Contains("text=\"" + code + "\"", Line(show[0], "PublishedCode"));
		Assert.Contains("PlayerPrefs createulevels = \"" + code + "\"", show[0]);
		Assert.Contains("PlayerPrefs " + code + "ispublished = \"true\"", show[0]);
		Assert.Contains("Share stand-in: My Level code: " + code, show[0]);
		Assert.Empty(Line(show[0], "LoadingScreen"));
	}

	[Fact]
	public void PublishWithoutConnectionSavesLocally()
	{
		// With reachability set to NotReachable, publishing falls back to a toast and leaves
		// ispublished false, with no popup or loading screen left open.
		var output = Run(Then("touch LevelComplete_End BikeCollisionBody", "wait 2", "set Application.internetReachability NotReachable",
			"click LevelComplete Publish", "show"));
		string code = Regex.Match(output, "New file saving...(\\d{6})").Groups[1].Value;
		var show = Shows(output);
		Assert.Contains("Toast: Internet error.. Level " + code + " Saved in Local", show[0]);
		Assert.Contains("PlayerPrefs " + code + "ispublished = \"false\"", show[0]);
		Assert.Empty(Line(show[0], "PublishPopup"));
		Assert.Empty(Line(show[0], "LoadingScreen"));
	}

	[Fact]
	public void SavedLevelPlaysByCodeWithItsObjectsSkyAndDistance()
	{
		// Loads the stored level twice; the second load must not duplicate its objects, and it
		// records the code in ulevelss.
		var show = Shows(Run(Level, "click LevelParser getLevelDataAt 123456 true", "get RenderSettings.skybox", "show",
			"click LevelParser getLevelDataAt 123456 true", "show"));
		Assert.Contains("scene LEVEL_USERS", show[0]);
		// skyno '2_3' gives skybox Sky3, Theme3 and a finish at x 1000, with the Crash object at y
		// -50.
		Assert.Contains("skybox = Sky3", show[0]);
		Assert.NotEmpty(Line(show[0], "Theme3"));
		Assert.Empty(Line(show[0], "Theme1"));
		Assert.Contains("(5, -8, 0) angle=30", Line(show[0], "ramp"));
		Assert.Contains("(12, -20, 0) angle=45", Line(show[0], "loop"));
		Assert.Contains("(1000, 0, 0)", Line(show[0], "LevelComplete_End"));
		Assert.Contains("(0, -50, 0)", Line(show[0], "Crash"));
		Assert.Contains("PlayerPrefs ulevelss = \"123456\"", show[1]);
		Assert.Single(Regex.Matches(show[1], "\nramp "));
		// In a German culture the typed 5,5 and -8,25 save with dot decimals, while a stored 12.5
		// loads and prints as 12,5. The saved level text therefore stays the same across cultures.
		var comma = RunIn("de_DE.UTF-8", Then("place ramp 5,5 -8,25", "touch LevelComplete_End BikeCollisionBody",
			Level.Replace("'12'", "'12.5'"), "click LevelParser getLevelDataAt 123456 true", "show"));
		Assert.Contains("<el name='ramp' xx='5.5' yy='-8.25' rotz='0' />", comma);
		Assert.Contains("(12,5, -20, 0) angle=45", Line(Shows(comma)[0], "loop"));
	}

	[Fact]
	public void PublishedLevelPlaysByTheCodeTypedOnTheUserLevelsPageAndCountsItsPlays()
	{
		// Turns the stored level into a published one through the created-levels tile, then
		// overwrites its PlayerPrefs entry with 'gone'. Playing by code must still load the
		// original objects, and each play raises the count that the version server's totalplayed
		// handler keeps.
		var output = Run(Level, "set PlayerPrefs.createulevels 123456_", "click CreatedLevels Open", "tap tile1", "touch LevelComplete_End BikeCollisionBody",
			"click LevelComplete Publish", "click LevelEditorController Continue_UserLevel", "set PlayerPrefs.123456 gone", "type LevelCode 123456",
			"click UserLevels PlayLevelByCode", "show", "click LevelEditorController Continue_UserLevel", "type LevelCode 123456", "click UserLevels PlayLevelByCode",
			"click LevelEditorController Continue_UserLevel", "type LevelCode 135791", "click UserLevels PlayLevelByCode", "show");
		var show = Shows(output);
		// The stand-in counts on its own thread, so its line may come before the game's last lines.
		Assert.Contains("Play count stand-in: level 123456 played 1 times", show[0]);
		Assert.Contains("added play count", show[0]);
		Assert.Contains("scene LEVEL_USERS", show[0]);
		Assert.Contains("(12, -20, 0) angle=45", Line(show[0], "loop"));
		Assert.Contains("(1000, 0, 0)", Line(show[0], "LevelComplete_End"));
		Assert.Contains("Play count stand-in: level 123456 played 2 times", show[1]);
		// An unknown code shows a not-found toast and returns to the user-levels page of MainMenu
		// with the loading screen cleared.
		Assert.Contains("Toast: Level 135791 not found", show[1]);
		Assert.Contains("scene MainMenu", show[1]);
		Assert.NotEmpty(Line(show[1], "UserLevels"));
		Assert.Empty(Line(show[1], "LoadingScreen"));
	}

	[Fact]
	public void UserLevelCompleteShowsTheSummaryAndItsButtonsLeave()
	{
		// Finishes the stored level, then tries each complete-page route in turn: back opens the
		// exit popup, retry returns to editing and continue goes to the user-levels page.
		var output = Run(Level, "click LevelParser getLevelDataAt 123456 true", "touch LevelComplete_End BikeCollisionBody", "wait 1.5", "show",
			"click LevelEditorController CheckBack", "show", "click LevelComplete RetryLevelEditor", "show",
			"click LevelEditorController Continue_UserLevel", "show");
		var show = Shows(output);
		// The score is read from the summary rather than fixed. It must lie between 100 and 499
		// and match both the total and the saved totalScore, with no flips made.
		int score = int.Parse(Regex.Match(show[0], "Level Score :   (\\d+)").Groups[1].Value);
		Assert.InRange(score, 100, 499);
		Assert.Contains("text=\"FLips :    0\"", Line(show[0], "Flips"));
		Assert.Contains("text=\"Total Score :   " + score + "\"", Line(show[0], "TotalScore"));
		Assert.Contains("PlayerPrefs totalScore = " + score, show[0]);
		Assert.NotEmpty(Line(show[1], "EditorExitPopup"));
		Assert.NotEmpty(Line(show[2], "EditControls"));
		Assert.Empty(Line(show[2], "LevelComplete"));
		Assert.Contains("scene MainMenu", show[3]);
		Assert.NotEmpty(Line(show[3], "UserLevels"));
		Assert.Empty(Line(show[3], "MenuPage"));
		// In a separate run, GoHome from the same state lands on MenuPage instead.
		var home = Shows(Run(Level, "click LevelParser getLevelDataAt 123456 true", "click LevelEditorController GoHome", "show"));
		Assert.NotEmpty(Line(home[0], "MenuPage"));
	}

	[Fact]
	public void ExitPopupWaitsForTheLoadingScreen()
	{
		// While the loading screen is shown, back is ignored and the exit popup stays closed.
		var show = Shows(Run(Level, "click LevelParser getLevelDataAt 123456 true", "click LevelParser ShowLoading",
			"click LevelEditorController CheckBack", "show"));
		Assert.Empty(Line(show[0], "EditorExitPopup"));
	}

	[Fact]
	public void AnotherVersionSlidesTheUpdatePopupInAndItsButtonsWork()
	{
		// The argument sets what the version server answers. With 22 the popup slides in to y 0.62
		// within 0.6 s and the update button calls OpenURL. Close slides the popup back to y
		// -0.45, and about 0.5 s later the scene moves on from MainMenu to Menu.
		var show = Shows(RunWith("22", "wait 0.6", "show", "tap UpdateButton", "tap CloseButton", "wait 0.6", "show", "wait 0.5", "show"));
		Assert.Contains("(0.5, 0.62, 0)", Line(show[0], "UpdatePopup"));
		Assert.Contains("(0.5, 0.8, 0)", Line(show[0], "CloseButton"));
		Assert.Contains("OpenURL market://details", show[1]);
		Assert.Contains("(0.5, -0.45, 0)", Line(show[1], "UpdatePopup"));
		Assert.Contains("scene MainMenu", show[1]);
		Assert.Contains("scene Menu", show[2]);
		// With 21 the popup stays off-screen, and the update button opens nothing.
		var same = Shows(RunWith("21", "wait 0.6", "tap UpdateButton", "show"));
		Assert.Contains("(0.5, -0.45, 0)", Line(same[0], "UpdatePopup"));
		Assert.DoesNotContain("OpenURL", same[0]);
	}

	[Fact]
	public void DailyCountdownShowsOnTheTimer()
	{
		// The countdown reads 23:59:57 2.5 s after start. A dailyCTime 5.5 h ahead shows about
		// 5:29:5x on reload. The timer keeps running across scene loads, so 57 s in the editor
		// bring it to 23:58:59.
		var show = Shows(Run("wait 2.5", "show", "set PlayerPrefs.dailyCTime " + System.DateTime.Now.AddHours(5.5).ToString("yyyy-MM-dd HH:mm:ss"),
			"load MainMenu", "show", "load LevelEditor", "wait 57", "show", "set LevelParser.mee.hou 1", "set LevelParser.mee.min 1",
			"set LevelParser.mee.sec 2", "wait 2", "show"));
		Assert.Contains("text=\"23:59:57\"", Line(show[0], "CountDowntimer"));
		Assert.Matches("text=\"5:29:5\\d\"", Line(show[1], "DailyTime"));
		Assert.Matches("text=\"23:59:5[67]\"", Line(show[1], "CountDowntimer"));
		Assert.Contains("text=\"23:58:59\"", Line(show[2], "CountDowntimer"));
		// Setting the fields to 1 h, 1 min and 2 s and then waiting 2 s gives the asserted
		// 0:60:59.
		Assert.Contains("text=\"0:60:59\"", Line(show[3], "CountDowntimer"));
	}
}
