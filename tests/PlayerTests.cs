/*
 * Checks the player controls in Level04: the touch joystick on phones, the mouse joystick and keys
 * on the desktop, and how drag length, jumps and extra fingers change the knob, the animation clip
 * and the player's position. Input goes in as text commands or engine calls, and results are read
 * from knob positions and the player's playing clip.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest {

	/// <summary>
	/// World position: the parent's position plus localPosition, as Transform computes it.
	/// </summary>
	static Vector3 Knob (string name) { return Find (name).transform.position; }

	[Fact]
	public void J18_TheTouchJoystickSteersThePlayerAndLiftingStopsIt () {
		Play ("Level04");
		// The knob rests at x 0.1, and the rows agree with 0.1 plus the drag over 800, the default
		// screen width: 80 px gives 0.2, 40 px 0.15, 20 px 0.125.
		Do ("touch 80 96", "touch 160 96");
		Assert.Equal (0.2f, Knob ("Joystick").x, 3);
		Assert.Equal ("run", Clip ("Player"));
		Assert.NotEqual (0, Find ("Player").transform.eulerAngles.y);
		Assert.NotEqual (Vector3.zero, Find ("Player").transform.position);
		// A touch command with no point lifts the finger; the knob returns to 0.1 and the player
		// idles.
		Do ("touch", "wait 0.1");
		Assert.Equal (0.1f, Knob ("Joystick").x, 3);
		Assert.Equal ("idle", Clip ("Player"));
		Do ("click Jump", "wait 0.2");
		Assert.Equal ("Jump", Clip ("Player"));
		Assert.True (Get<AudioSource> ("Dog_woof").isPlaying);
		// After 0.2 s of the jump the player stands 1 unit high.
		Assert.Equal (1, Find ("Player").transform.position.y, 3);
		Do ("wait 1", "click Attack", "wait 0.1");
		Assert.Equal ("attack", Clip ("Player"));
	}

	[Fact]
	public void J18_TheKnobBelowTheBackwardLineWalksSlowly () {
		Play ("Level04");
		// The first drag runs; touching the same low point again switches to walk.
		Do ("touch 80 96", "touch 80 40");
		Assert.Equal (0.1f, Knob ("Joystick").y, 3);
		Assert.Equal ("run", Clip ("Player"));
		Do ("touch 80 40");
		Assert.Equal ("walk", Clip ("Player"));
	}

	[Fact]
	public void J18_ASecondFingerOnTheRightDoesNotReleaseTheJoystick () {
		Play ("Level04");
		// Finger 1 on the right half is down first; the joystick still follows the next drag, 40
		// px giving 0.15.
		Engine.Touch (700, 240, 1);
		Do ("touch 80 96", "touch 120 96");
		Assert.Equal (0.15f, Knob ("Joystick").x, 3);
	}

	[Fact]
	public void J19_TheMouseJoystickSteersOnTheDesktopAndKeysJumpAndAttackOncePerPress () {
		Application.platform = RuntimePlatform.WindowsPlayer;
		Play ("Level04");
		Do ("mouse 80 288", "mouse 160 288");
		Assert.Equal (0.2f, Knob ("JoystickMouse").x, 3);
		Assert.Equal ("run", Clip ("PlayerMouse"));
		Assert.True (Find ("PlayerMouse").transform.position.z > 0);
		Do ("mouse", "wait 0.1");
		Assert.Equal (0.1f, Knob ("JoystickMouse").x, 3);
		Assert.Equal ("idle", Clip ("PlayerMouse"));
		Engine.PressKey (KeyCode.Space, 30);
		Do ("wait 1");
		Assert.Equal ("Jump", Clip ("PlayerMouse"));
		Assert.Equal (0.67f, Find ("PlayerMouse").transform.position.y, 3);
		// One press of D gives the attack clip.
		Do ("wait 1", "key D");
		Assert.Equal ("attack", Clip ("PlayerMouse"));
	}

	/// <summary>
	/// Dragging left picks the clip by distance: 16 px walk2, 40 px walk, 80 px run.
	/// </summary>
	[Theory]
	[InlineData (16, "walk2")]
	[InlineData (40, "walk")]
	[InlineData (80, "run")]
	public void J19_TheDragDistancePicksTheClip (int drag, string clip) {
		Application.platform = RuntimePlatform.WindowsPlayer;
		Play ("Level04");
		Do ("mouse 80 288", "mouse " + (80 - drag) + " 288");
		Assert.Equal (clip, Clip ("PlayerMouse"));
	}

	[Fact]
	public void J19_OnPhonesTouchesSteerButNotDuringAJump () {
		Play ("Level04");
		Do ("touch 80 288", "touch 100 288");
		Assert.Equal (0.125f, Knob ("JoystickMouse").x, 3);
		// After Space starts a jump, the same 20 px drag leaves the knob at rest, 0.1.
		Do ("touch", "wait 0.1", "key Space", "touch 80 288", "touch 100 288");
		Assert.Equal (0.1f, Knob ("JoystickMouse").x, 3);
	}
}
