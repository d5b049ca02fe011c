/*
 * Checks parts used across scenes: the audio script's clip sources and play rules, the mapping of
 * layout values to the screen size, the internet check, and the per-level reset of
 * StaticVariables.
 */
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest {

	[Fact]
	public void J27_EachClipHasASourceAndAnEffectIsNotRestartedWhilePlaying () {
		Play ("Level04");
		AudioScript audio = Get<AudioScript> ("HudCamera");
		AudioSource[] sources = Find ("HudCamera").GetComponents<AudioSource> ();
		// Single throws unless exactly one source holds the clip, so each lookup also checks there
		// is one source per clip.
		System.Func<string, AudioSource> source = clip => sources.Single (s => s.clip.name == clip);
		Assert.Equal (17, sources.Length);
		// Index -1 starts bgMusic, 0 tigerAttackClip and 9 crashClip, as the later checks show.
		audio.playMusic (-1);
		audio.playMusic (0);
		audio.playMusic (9);
		Assert.True (source ("bgMusic").isPlaying && source ("crashClip").isPlaying);
		Do ("wait 0.5");
		// Playing index 0 again while it plays must not restart it: after 0.5 s its time is still
		// above 0.4.
		audio.playMusic (0);
		Assert.True (source ("tigerAttackClip").time > 0.4f);
		audio.playButtonClickSound ();
		audio.stopWalkingSound ();
		Assert.True (source ("buttonClick").isPlaying);
		Assert.False (source ("tigerAttackClip").isPlaying);
		// Index -2 stops the background music.
		audio.playMusic (-2);
		Assert.False (source ("bgMusic").isPlaying);
		audio.playMusic (-1);
		// With sounds off, -2 still stops the music started before, but index 3 starts nothing.
		StaticVariables.soundsEnabled = false;
		audio.playMusic (-2);
		audio.playMusic (3);
		Assert.False (source ("bgMusic").isPlaying || source ("LevelCompleteClip").isPlaying);
	}

	[Fact]
	public void J28_TheLayoutIsMappedToTheScreen () {
		// At 1600×960, twice the default 800×480 of Screen, each mapping here doubles its
		// argument: 400 gives 800, 240 gives 480, 80 gives 160.
		Screen.SetResolution (1600, 960, true);
		Assert.Equal (800, Utils.getX (400));
		Assert.Equal (480, Utils.getY (240));
		Assert.Equal (160, Utils.percX (80));
		Assert.Equal (96, Utils.percY (48));
		Assert.Equal (1, Utils.getVector3 (new Vector3 (1, 2, 3)).x, 4);
		Screen.SetResolution (960, 640, true);
		Transform t = new GameObject ("t").transform;
		t.localScale = new Vector3 (2, 3, 1);
		t.localPosition = new Vector3 (5, 1, 0);
		// At 960×640 a scale of 2 stays 2 while a scale of 3 becomes 6.75, that is 2.25 times.
		Assert.Equal (2, Utils.getMultiObjectX (t), 4);
		Assert.Equal (6.75f, Utils.getMultiObjectY (t), 4);
		Assert.Equal (5, Utils.getMultiObjPosX (5), 4);
		Screen.SetResolution (800, 480, true);
		// Back at 800×480 the x scale and x position both grow by about 1.111 (2 to 2.2222, 5 to
		// 5.5556) while the y scale stays 3.
		Utils.makeMultiresObject (t);
		Assert.Equal (2.2222f, t.localScale.x, 3);
		Assert.Equal (3, t.localScale.y);
		Assert.Equal (5.5556f, t.localPosition.x, 3);
		// Uses the same network check as Application.internetReachability.
		Assert.Equal (NetworkInterface.GetIsNetworkAvailable (), Utils.isInternetConnected ());
	}

	[Fact]
	public void J29_ResetValuesClearsPerLevelStateAndKeepsScoreAndLevel () {
		// Moves every value away from its reset state, so each assertion shows either a change or
		// a kept value.
		StaticVariables.timeFloat = 3;
		StaticVariables.mHealth = 5;
		StaticVariables.game_Pause = StaticVariables.TigerAttack = StaticVariables.isDeathAppear = StaticVariables.CrocodileHealth = true;
		StaticVariables.NoofAnimalsDied = 4;
		StaticVariables.mScore = 7;
		StaticVariables.currentLevel = 3;
		StaticVariables.resetValues ();
		// Reset gives 60 and 100 and clears the flags and the count, while score 7 and level 3
		// survive.
		Assert.Equal (60, StaticVariables.timeFloat);
		Assert.Equal (100, StaticVariables.mHealth);
		Assert.False (StaticVariables.game_Pause || StaticVariables.TigerAttack || StaticVariables.isDeathAppear || StaticVariables.CrocodileHealth);
		Assert.Equal (0, StaticVariables.NoofAnimalsDied);
		Assert.Equal (7, StaticVariables.mScore);
		Assert.Equal (3, StaticVariables.currentLevel);
	}
}
