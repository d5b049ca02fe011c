/*
 * Exercises level triggers by starting a level with Play, passing Do a series of enter and wait
 * commands, then asserting on rigidbodies, cameras, animators, audio sources, spline movers and
 * shown objects. Most timing tests check that an outcome is absent just before its expected moment
 * and present just after, so each check allows a window of a few tenths of a second. Every test
 * starts with its own Play call and uses only the base class helpers.
 */
using UnityEngine;
using Xunit;

public class TriggerTests : GameTest {

	/// <summary>
	/// A camera counts as seen when its Camera component is enabled, which is how these tests tell
	/// which view is active.
	/// </summary>
	static bool Seen (string camera) { return Get<Camera> (camera).enabled; }

	[Theory]
	[InlineData ("SimpleParking", 3)]
	[InlineData ("PoliceStationParking", 2)]
	[InlineData ("PoliceBusParking", 7)]
	public void J20_ParkingFreezesTheBusAndCompletesTheLevelLater (string parking, float delay) {
		Play ("Level04");
		// Waiting delay minus 0.2 lands just before the dialog is due. For PoliceBusParking with
		// 7, this is a wait of 6.8, and the later 0.3 reaches 7.1.
		Do ("enter " + parking + " PoliceBus", "wait " + (delay - 0.2f));
		Assert.True (Get<Rigidbody> ("PoliceBus").isKinematic);
		// Either camera is accepted, so the same assertion holds for all three parking cases.
		Assert.True (Seen ("LevelCompleteCamera") || Seen ("PrisonersCamera"));
		Assert.False (Shown ("LevelCompleteDialog"));
		Do ("wait 0.3");
		Assert.True (Shown ("LevelCompleteDialog"));
	}

	[Fact]
	public void J20_BusParkingSetsTheBusOnTheMarkerAndWalksThePrisoners () {
		Play ("Level04");
		Do ("enter PoliceBusParking PoliceBus", "wait 1");
		// Comparing the formatted strings lets Vector3's rounded output absorb small float
		// differences in the placed position.
		Assert.Equal (new Vector3 (50, 0, 20).ToString (), Find ("PoliceBus").transform.position.ToString ());
		Assert.Equal (90, Find ("PoliceBus").transform.eulerAngles.y);
		Assert.False (Shown ("GameplayButtons") || Shown ("BusParkingGlow") || Seen ("Main Camera"));
		Assert.True (Shown ("PoliceCars") && Seen ("PrisonersCamera"));
		// This checks only that the prisoner's x is no longer zero, not where the prisoner ended
		// up.
		Assert.NotEqual (0, Find ("Prisoner1").transform.position.x);
	}

	[Fact]
	public void J21_APrisonerBoardsAndTheBusPrisonersShowASecondLater () {
		Play ("Level04");
		Do ("enter PrisonTrigger Prisoner", "wait 0.9");
		Assert.False (Shown ("Prisoner") || Shown ("PrisonersInBus"));
		Do ("wait 0.2");
		Assert.True (Shown ("PrisonersInBus"));
	}

	[Fact]
	public void J22_TheThiefChaseEndsWithTheThievesCaughtAndTheTaxiDriving () {
		Play ("Level04");
		Do ("enter ThiefCameraChange Thief", "enter ThiefChangeAnimation Thief", "enter PoliceLookAt Thief");
		Assert.True (Get<SWS.splineMove> ("Policeman3").enabled && Seen ("ThiefCamera") && !Seen ("Main Camera"));
		Assert.True (Get<Animator> ("Thief").GetBool ("IsRun"));
		Assert.Equal (5, Get<SWS.splineMove> ("Thief2").speed);
		Assert.True (Get<AudioSource> ("hey you").isPlaying);
		Assert.True (Get<Animator> ("Police").enabled && Get<SWS.splineMove> ("Police").enabled);
		Transform thief = Find ("Thief").transform, policeman = Find ("Policeman1").transform;
		// This steps along the policeman's forward direction for the thief's distance. Landing
		// within 0.01 of the thief means the policeman faces the thief.
		Assert.True (Vector3.Distance (policeman.forward * Vector3.Distance (thief.position, policeman.position) + policeman.position, thief.position) < 0.01f);
		Do ("wait 3.1");
		Assert.True (Get<AudioSource> ("caught him").isPlaying);
		Assert.False (Shown ("Thief") || Shown ("Thief2") || Shown ("Police") || Seen ("ThiefCamera"));
		Assert.True (Seen ("Main Camera") && Shown ("GameplayButtons") && Get<SWS.splineMove> ("Taxi").enabled);
	}

	[Fact]
	public void J23_RammingWidensTheBarOnceInTwoSecondsAndCompletesFrom190 () {
		Play ("Level04");
		Transform bar = Find ("TaskBar").transform;
		// The two hits at the same moment count once and bring the bar to 40. After another 2
		// seconds, a third hit makes 70, so each counted hit adds 30 in this level.
		Do ("wait 2", "enter ChasedCarBumper Car", "enter ChasedCarBumper Car");
		Assert.Equal (40, bar.localScale.x);
		Do ("wait 2", "enter ChasedCarBumper Car");
		Assert.Equal (70, bar.localScale.x);
		// Setting the width to 190 directly skips the ramming needed to reach it, and one more hit
		// then ends the chase.
		bar.localScale = new Vector3 (190, 1, 1);
		Do ("enter ChasedCarBumper Car", "wait 1");
		Assert.True (Get<Rigidbody> ("Car").isKinematic);
		Assert.False (Get<SWS.splineMove> ("ChasedCar").enabled || Seen ("Main Camera") || Shown ("GameplayButtons"));
		Assert.True (Seen ("AnimCamera") && Shown ("CompleteAnimation"));
		// Together with the earlier wait of 1, this checks at 4.9 and 5.1 seconds, bracketing the
		// dialog's delay.
		Do ("wait 3.9");
		Assert.False (Shown ("LevelCompleteDialog"));
		Do ("wait 0.2");
		Assert.True (Shown ("LevelCompleteDialog"));
	}

	[Theory]
	[InlineData ("Level07", 33)]
	[InlineData ("Level02", 10)]
	public void J23_TheBarGrowsBy23InLevel07AndNotElsewhere (string level, float width) {
		Play (level);
		Do ("wait 2", "enter ChasedCarBumper Car");
		// After a single hit, Level07 reads 33 and Level02 stays at 10.
		Assert.Equal (width, Find ("TaskBar").transform.localScale.x);
	}

	[Fact]
	public void J24_TheCarTakesTheBriefcaseAndCompletes () {
		Play ("Level08");
		Do ("enter BriefcaseTrigger Car", "wait 1.9");
		Assert.False (Shown ("Briefcase") || Shown ("BriefcaseGlow") || Shown ("LevelCompleteDialog"));
		Do ("wait 0.2");
		Assert.True (Shown ("LevelCompleteDialog"));
	}

	[Fact]
	public void J24_TheThiefTakesTheBriefcaseAndTheLevelFails () {
		Play ("Level08");
		Do ("enter BriefcaseTrigger Thief", "wait 0.4");
		Assert.True (Shown ("ThiefBriefcase") && Seen ("ThiefCamera"));
		Assert.False (Shown ("Briefcase") || Shown ("Timer") || Shown ("GameplayButtons") || Seen ("Main Camera"));
		// With the earlier 0.4, this checks at 3.2 and 3.4 seconds.
		Do ("wait 2.8");
		Assert.False (Shown ("LevelFailDialog"));
		Do ("wait 0.2");
		Assert.True (Shown ("LevelFailDialog"));
	}

	[Fact]
	public void J25_FallingOffFailsHalfASecondLater () {
		Play ("Level04");
		Do ("enter CarDrop Car", "wait 0.4");
		Assert.False (Shown ("LevelFailDialog"));
		Do ("wait 0.2");
		Assert.True (Shown ("LevelFailDialog"));
	}

	[Fact]
	public void J25_TheTaxiEscapingShowsTheFailMessageThenFails () {
		Play ("Level04");
		Do ("enter GameFailTrigger Taxi", "wait 2.9");
		Assert.True (Get<Rigidbody> ("Car").isKinematic && Shown ("FailMessage"));
		Assert.False (Shown ("LevelFailDialog"));
		Do ("wait 0.2");
		Assert.True (Shown ("LevelFailDialog") && !Shown ("FailMessage"));
	}

	[Fact]
	public void J26_TheWheelTurnsRpmOver60Times360DegreesASecond () {
		Play ("Level04");
		// An rpm of 60 is one turn a second, so after one second the wheel's x angle should change
		// by 360, within one decimal place.
		Get<WheelCollider> ("WheelCollider").rpm = 60;
		float before = Find ("Wheel").transform.eulerAngles.x;
		Do ("wait 1");
		Assert.Equal (360, Find ("Wheel").transform.eulerAngles.x - before, 1);
	}
}
