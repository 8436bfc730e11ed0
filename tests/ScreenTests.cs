/*
 * Starts scenes by index through Host.Start, after seeding PlayerPrefs, and plays moves on them.
 * The tests then check prefs, shown objects, Text values, loaded levels and the captured log.
 * Scene 0 holds the exit dialog, 1 the vehicles, 2 the level buttons, and 3 and 4 run the level
 * clock.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
	[Fact]
	public void EscapeOpensTheExitDialogAndPlayLoadsTheShowroom()
	{
		Host.Start(0);
		Do("key Escape");
		Assert.True(Shown("ExitDialog"));
		Assert.False(Shown("ButtonPlay"));
		Do("click ButtonNo");
		Assert.False(Shown("ExitDialog"));
		Assert.True(Shown("ButtonPlay"));
		Do("click ButtonPlay");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void StartKeepsTheScreenAwakeAndTheExitDialogOpensOnce()
	{
		// RateUs starts at 1, so the check below shows that starting the scene resets it to 0.
		PlayerPrefs.SetInt("RateUs", 1);
		Host.Start(0);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
		Assert.Contains("Chartboost: cache interstitial", log.ToString());
		// The exit button and Escape both reach the exit dialog, yet the log must hold exactly one
		// show line.
		Do("click ButtonExit", "key Escape");
		Assert.Single(Regex.Matches(log.ToString(), "Chartboost: show"));
		Do("click ButtonMore");
		Assert.Contains("open market://search", log.ToString());
		Do("click ButtonYes");
		Assert.True(Application.quit);
	}
}

public class ShowroomTests : Play
{
	[Fact]
	public void BuysTheShownVehicleAndPlaysIt()
	{
		PlayerPrefs.SetInt("totalScore", 1000);
		Host.Start(1);
		Assert.Equal("1000", Get<Text>("Cash").text);
		// With 1000 cash, the second vehicle is shown at a price of 400 and is locked.
		Do("click Show_Next");
		Assert.Equal(new[] { "Vehicle2" }, new[] { "Vehicle1", "Vehicle2", "Vehicle3", "Vehicle4" }.Where(Shown));
		Assert.Equal("400", Get<Text>("Price").text);
		Assert.True(Shown("Lock"));
		Do("click Play");
		Assert.True(Shown("LockedDialog"));
		Assert.Equal(1, Application.loadedLevel);
		// Vehicle2 is still shown after RightArrow, so arrow browsing does nothing while
		// LockedDialog is open.
		Do("key RightArrow");
		Assert.True(Shown("Vehicle2"));
		Do("click ButtonOK", "click UnlockButton");
		// Unlocking subtracts the price (1000 - 400 = 600), stores 1 under the vehicle's name and
		// refreshes the cash label.
		Assert.Equal(600, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle2"));
		Assert.False(Shown("Lock"));
		Assert.Equal("600", Get<Text>("Cash").text);
		Do("click Play");
		Assert.Equal(2, Application.loadedLevel);
		// Vehicle2 is saved as 1, so SelectedTruck counts from zero.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedTruck"));
	}

	[Fact]
	public void BrowsingWrapsRoundAndAScoreEqualToThePriceBuysNothing()
	{
		PlayerPrefs.SetInt("totalScore", 400);
		Host.Start(1);
		// Left from the first vehicle wraps to Vehicle4, and right from there wraps back to
		// Vehicle1.
		Do("key LeftArrow");
		Assert.True(Shown("Vehicle4"));
		Do("key RightArrow");
		Assert.True(Shown("Vehicle1"));
		Assert.False(Shown("Lock"));
		// With 400 cash against a 400 price, the purchase is refused and nothing is deducted, so
		// the score must exceed the price.
		Do("click Show_Next", "click UnlockButton");
		Assert.True(Shown("LockedDialog"));
		Assert.Equal(400, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("Vehicle2"));
		Do("click ButtonOK", "click BackButton");
		Assert.Equal(0, Application.loadedLevel);
	}
}

public class LevelSelectionTests : Play
{
	[Fact]
	public void UnlockedLevelsOpenAndPagesSwitch()
	{
		PlayerPrefs.SetInt("unlockedLevels", 1);
		Host.Start(2);
		Assert.True(Get<Button>("Level2").enabled);
		Assert.Same(Get<Exc_LevelSelection>("LevelSelection").newImage, Get<Image>("Level2").sprite);
		Do("click RightButton");
		Assert.True(Shown("Page2"));
		Assert.False(Shown("Page1"));
		Do("click LeftButton");
		Assert.True(Shown("Page1"));
		// OpenLevel shows Loading first, and the scene changes only after Engine.Frame runs a
		// frame.
		Get<Exc_LevelSelection>("LevelSelection").OpenLevel(4);
		Assert.True(Shown("Loading"));
		Engine.Frame();
		Assert.Equal("Level 2", Application.loadedLevelName);
		Host.Start(2);
		Do("click ButtonBack");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void OnlyTheFirstLevelOpensAtFirstAndProgressIsCappedAtTotalLevels()
	{
		Host.Start(2);
		Assert.True(Get<Button>("Level1").enabled);
		Assert.False(Get<Button>("Level2").enabled);
		PlayerPrefs.SetInt("unlockedLevels", 5);
		log.GetStringBuilder().Clear();
		Host.Start(2);
		// Five saved levels make the screen print a line reading just 2. The pattern's \r? accepts
		// either line ending.
		Assert.Matches("(?m)^2\r?$", log.ToString());
	}
}

public class LevelScreenTests : Play
{
	[Fact]
	public void ShowsTheChosenVehicleAndStartsTheClockOnOk()
	{
		PlayerPrefs.SetInt("SelectedTruck", 2);
		Host.Start(3);
		// SelectedTruck 2 shows the third body, matching the zero-based index saved by the
		// showroom.
		Assert.Equal(new[] { "Body3" }, new[] { "Body1", "Body2", "Body3", "Body4" }.Where(Shown));
		Assert.Equal("Level 1", Get<Text>("LevelName").text);
		Assert.True(Shown("Objective"));
		// The clock holds at 60 until BtnOk closes the objective, then two seconds bring it to 58.
		Do("wait 1");
		Assert.Equal("60", Get<Text>("Time").text);
		Do("click BtnOk", "wait 2");
		Assert.False(Shown("Objective"));
		Assert.True(Shown("TimeBar"));
		Assert.Equal("58", Get<Text>("Time").text);
		Do("click Btn_Next");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void EscapeOrThePauseButtonStopsTheClockWhichFailsBelowZero()
	{
		Host.Start(3);
		UIScript ui = Get<UIScript>("Canvas");
		// Escape pauses the level: timeScale is 0, and gametime stays just under 60 through five
		// seconds of waiting.
		Do("click BtnOk", "key Escape", "wait 5");
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(Shown("PauseDialog"));
		Assert.Equal(0, Time.timeScale);
		Assert.InRange(ui.gametime, 59.9f, 60);
		Do("click Btn_Resume", "click Btn_Paused");
		Assert.True(Shown("PauseDialog"));
		// After resuming, 59 seconds leave no failure, but 1.5 more take the clock below zero,
		// which shows FailedDialog and stops time.
		Do("click Btn_Resume", "wait 59");
		Assert.False(Shown("FailedDialog"));
		Do("wait 1.5");
		Assert.True(Shown("FailedDialog"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void DialogButtonsLoadScenes()
	{
		// Each pair is a pause-dialog button and the scene it must load. Loading is found before
		// the move so the same object can be checked afterwards.
		foreach (var (move, scene) in new[] { ("click Btn_Restart", 3), ("click Btn_MainMenu", 2), ("click BtnLevels", 2) })
		{
			Host.Start(3);
			Do("click Btn_Paused");
			GameObject loading = Find("Loading");
			Do(move);
			Assert.Equal(scene, Application.loadedLevel);
			Assert.True(loading.activeSelf, move);
			// Only restart must also set timeScale back to 1.
			Assert.True(move != "click Btn_Restart" || Time.timeScale == 1);
		}
	}

	[Fact]
	public void AWonLevelCreditsItsScoreOnce()
	{
		PlayerPrefs.SetInt("totalScore", 100);
		Host.Start(4);
		// Winning adds 500 to the 100 seeded and raises unlockedLevels to 2. A second
		// Levelcomplete click credits nothing.
		Do("click BtnOk", "click Levelcomplete");
		Assert.True(Shown("SuccessDialog"));
		Assert.Equal(600, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedLevels"));
		Do("click Levelcomplete");
		Assert.Equal(600, PlayerPrefs.GetInt("totalScore"));
	}
}
