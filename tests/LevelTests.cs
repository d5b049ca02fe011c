/*
 * Drives whole levels through text commands and checks the in-game flow: the loading screen and
 * objective dialog, the camera, pause, restart, home and light buttons, completion and failure
 * with their sounds, unlock progress and interstitials, and the countdown timer. Most tests use
 * Level04, which Play starts without the objective dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {

	[Fact]
	public void J12_LoadingThenTheObjectiveThenTheButtonsAndTimer () {
		Start ("Level02");
		Assert.True (Shown ("Loading"));
		Assert.False (Shown ("Pause") || Shown ("Timer"));
		// At 1.9 s the objective dialog is not up yet; by 4.1 s it shows and the loading screen is
		// gone.
		Do ("wait 1.9");
		Assert.False (Shown ("ObjectiveDialog"));
		Do ("wait 2.2");
		Assert.Equal ("Drive bus to the city and Pick up the Convicts", Get<Text> ("ObjectiveText").text);
		Assert.False (Shown ("Loading"));
		// Exactly eight printed lines must mention destroyed banners by the time the objective
		// shows.
		Assert.Equal (8, Count ("banners destroyed"));
		// After OK the buttons and timer come 0.3 s later: still hidden at 0.1 s, shown at 0.3 s.
		Do ("click OK", "wait 0.1");
		Assert.False (Shown ("ObjectiveDialog") || Shown ("Pause"));
		Do ("wait 0.2");
		Assert.True (Shown ("Pause") && Shown ("Camera") && Shown ("Controls") && Shown ("Timer"));
	}

	[Fact]
	public void J12_Level04SkipsTheLoadingAndTheObjective () {
		Start ("Level04");
		Do ("wait 4.5");
		Assert.False (Shown ("Loading") || Shown ("ObjectiveDialog"));
		Assert.True (Shown ("Pause") && Shown ("Timer"));
	}

	[Fact]
	public void J13_TheCameraButtonCyclesMainSecondThird () {
		Play ("Level04");
		// Each click moves one step through Main, Second and Third Camera and back to Main, and
		// plays the button sound.
		Do ("click Camera");
		Assert.True (Get<AudioSource> ("Button").isPlaying);
		Assert.True (Shown ("Second Camera") && !Shown ("Main Camera") && !Shown ("Third Camera"));
		Do ("click Camera");
		Assert.True (Shown ("Third Camera") && !Shown ("Second Camera"));
		Do ("click Camera");
		Assert.True (Shown ("Main Camera") && !Shown ("Third Camera"));
	}

	[Fact]
	public void J14_PauseStopsTimeAndResumeUndoesIt () {
		Play ("Level04");
		Do ("key Escape");
		Assert.False (Shown ("GP") || Shown ("Pause"));
		// Pause is read as a time scale under 0.001 rather than exactly zero.
		Assert.True (Time.timeScale < 0.001f);
		Assert.True (Shown ("PauseDialog"));
		Do ("click Resume");
		Assert.True (Shown ("GP") && Shown ("Pause"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("PauseDialog"));
	}

	[Fact]
	public void J14_RestartReloadsTheLevelAndHomeLoadsTheMenu () {
		Play ("Level04");
		GameObject before = Find ("Gameplay Script");
		// Restart must create a new Gameplay Script object and set the time scale back to 1, which
		// the pause had lowered.
		Do ("click Pause", "click Restart", "wait 0.1");
		Assert.Equal ("Level04", Application.loadedLevelName);
		Assert.NotSame (before, Find ("Gameplay Script"));
		Assert.Equal (1, Time.timeScale);
		Do ("click Pause", "click Home", "wait 0.1");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void J15_TheLightButtonTurnsTheLightOffAndOn () {
		Play ("Level04");
		Do ("click Light");
		Assert.Equal ("off", Get<Image> ("Light").sprite.name);
		Assert.False (Shown ("Directional light"));
		Do ("click Light");
		Assert.Equal ("on", Get<Image> ("Light").sprite.name);
		Assert.True (Shown ("Directional light"));
	}

	[Fact]
	public void J16_CompleteUnlocksTheNextLevelOnceAndNextLoadsIt () {
		Play ("Level01");
		Do ("enter SimpleParking PoliceBus", "wait 3.1");
		Assert.True (Shown ("LevelCompleteDialog"));
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.True (Get<AudioSource> ("Level_complete").isPlaying);
		Assert.True (Printed ("the device vibrates"));
		Assert.True (Time.timeScale < 0.001f);
		// Setting test_fail after completion must neither show the fail dialog nor change
		// progress: a finished level cannot also fail.
		Get<GamePlay_Script> ("Gameplay Script").test_fail = true;
		Do ("wait 0.1");
		Assert.False (Shown ("LevelFailDialog"));
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockLevel"));
		// Exactly one line mentioning an interstitial has been printed.
		Assert.Equal (1, Count ("interstitial"));
		// Escape does not open the pause dialog while the complete dialog is up.
		Do ("key Escape");
		Assert.False (Shown ("PauseDialog"));
		Do ("click Next", "wait 0.1");
		Assert.Equal ("Level02", Application.loadedLevelName);
		// Completing Level01 a second time leaves unlockLevel at 2 rather than 3: a level unlocks
		// the next one only once.
		Play ("Level01");
		Do ("enter SimpleParking PoliceBus", "wait 3.1");
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockLevel"));
	}

	[Fact]
	public void J16_FailShowsItsDialogWithoutProgressAndLevel08GoesHome () {
		Play ("Level08");
		Do ("enter CarDrop PoliceBus", "wait 0.6");
		Assert.True (Shown ("LevelFailDialog"));
		Assert.True (Get<AudioSource> ("Level_fail").isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("unlockLevel", 1));
		// Next is called on the script directly; after failing Level08 it leads to the main menu.
		Find ("Gameplay Script").GetComponent<GamePlay_Script> ().next_button_pressed ();
		Do ("wait 0.1");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// The rows agree with a cycle of five: counter mod 5 picks 0 AppLovinTag, 1 GamePlay, 2
	/// GamePlay1, 3 GamePlay2, 4 GamePlay3; for example 7 gives 2 and so GamePlay1. The stored
	/// counter then goes up by one.
	/// </summary>
	[Theory]
	[InlineData (0, "AppLovinTag")]
	[InlineData (6, "GamePlay")]
	[InlineData (7, "GamePlay1")]
	[InlineData (3, "GamePlay2")]
	[InlineData (9, "GamePlay3")]
	public void J16_InterstitialsRotateByTheStoredCounter (int counter, string placement) {
		PlayerPrefs.SetInt ("Ads", counter);
		Play ("Level04");
		Do ("enter CarDrop Car", "wait 0.6");
		Assert.True (Printed ("interstitial " + placement + " shown"));
		Assert.Equal (counter + 1, PlayerPrefs.GetInt ("Ads"));
	}

	[Fact]
	public void J17_TheTimerBorrowsAMinuteAtZeroAndFailsAtTheEnd () {
		Play ("Level04");
		Assert.Equal ("2:59", Get<Text> ("Timer").text);
		// Seconds are not padded: 59 minus 57.5 leaves 1.5, shown as 2:1.
		Do ("wait 57.5");
		Assert.Equal ("2:1", Get<Text> ("Timer").text);
		// One more second crosses zero and a minute is borrowed, so the display drops to 1:.
		Do ("wait 1");
		Assert.StartsWith ("1:", Get<Text> ("Timer").text);
		Do ("wait 59");
		Assert.StartsWith ("0:", Get<Text> ("Timer").text);
		Do ("wait 58.5");
		// The fail comes between 176 and 177 s after the start, just under the three minutes shown
		// at first.
		Assert.False (Shown ("LevelFailDialog"));
		Do ("wait 1");
		Assert.True (Shown ("LevelFailDialog"));
	}
}
