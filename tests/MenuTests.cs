/*
 * Checks the main menu: the loading animation and the kept MM object, interstitials when coming
 * back from level selection, the store, rate, feedback, invite and remove-ads buttons, and the
 * back key with pause, resume and quit. Results are read from the printed log, so each test
 * matches the exact lines written by the game and by calls such as Application.OpenURL and
 * AndroidJavaObject.Call.
 */
using SelteMex;
using TorlaRa;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	/// <summary>
	/// Reads activeSelf, so each child's own flag is checked even while its parent is hidden.
	/// </summary>
	static bool Child (int index) { return Find ("Loading").transform.GetChild (index).gameObject.activeSelf; }

	[Fact]
	public void J1_LoadingShowsChildrenInPairsForTwoCyclesAndMMIsKept () {
		// Children show in pairs every 0.5 s: 0 and 1 at start, 2 and 3 at 0.5 s, 2 and 3 again at
		// 1.5 s in the second cycle, and at 2 s the loading screen is gone.
		Start ();
		Assert.True (Child (0) && Child (1) && !Child (2) && !Child (3));
		Do ("wait 0.5");
		Assert.True (!Child (0) && !Child (1) && Child (2) && Child (3));
		Do ("wait 1");
		Assert.True (Child (2) && Child (3));
		Do ("wait 0.5");
		Assert.False (Shown ("Loading"));
		Do ("click Play", "wait 0.5");
		// MM still exists after level selection loads, so it survived the scene change.
		Assert.True (Shown ("MM"));
	}

	[Fact]
	public void J1_BackFromLevelSelectionShowsOneInterstitialInTurn () {
		Start ();
		// The first menu start shows no interstitial; each Back does, alternating MainMenu and
		// MainMenu1, while loading MainMenu directly adds none, so the total stays 2.
		Do ("wait 2");
		Assert.False (Printed ("interstitial"));
		Do ("click Play", "wait 0.5", "click Back", "wait 0.5");
		Assert.Equal (1, Count ("interstitial MainMenu shown"));
		Do ("click Play", "wait 0.5", "click Back", "wait 0.5");
		// The MainMenu1 line does not contain "interstitial MainMenu shown", so the two placements
		// are counted apart.
		Assert.Equal (1, Count ("interstitial MainMenu1 shown"));
		Application.LoadLevel ("MainMenu");
		Do ("wait 0.5");
		Assert.Equal (2, Count ("interstitial"));
	}

	[Fact]
	public void J2_PlayLoadsLevelSelection () {
		Start ();
		Do ("click Play", "wait 0.1");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void J3_RateUsAndMoreOpenTheStorePages () {
		Start ();
		Do ("click More", "click Rate", "click RateUs");
		Assert.True (Printed ("Application.OpenURL: market://details?id=com.example.airstuntsflyingsimulator"));
		// Only the start of the developer page is matched, so any developer id passes.
		Assert.True (Printed ("Application.OpenURL: https://play.google.com/store/apps/developer?id="));
	}

	[Fact]
	public void J4_RateDialogSendsFeedbackOrClosesAndBringsTheMenuBack () {
		Start ();
		Do ("click Rate");
		Assert.True (Shown ("RateDialog"));
		// The rate dialog hides all six menu items.
		Assert.False (Shown ("Play") || Shown ("Rate") || Shown ("More") || Shown ("RemoveAds") || Shown ("Logo") || Shown ("Invite"));
		Do ("click Feedback");
		// The form follows AndroidJavaObject.Call: class, method, then each argument quoted and
		// joined by a comma and a space.
		Assert.True (Printed ("EmailActivity.sendEmail(\"" + AdNetworkID_Android.EMAIL_SUBJECT + "\", \"com.example.airstuntsflyingsimulator\", \""
			+ AdNetworkID_Android.EMAIL_VERSION + "\", \"support@studio.example\")"));
		Assert.False (Shown ("RateDialog"));
		Assert.True (Shown ("Play") && Shown ("Rate") && Shown ("More") && Shown ("RemoveAds") && Shown ("Logo") && Shown ("Invite"));
		// After the ads are removed, closing the dialog with NotNow brings the menu back without
		// RemoveAds.
		TenlogixAds.removeAllAds ();
		Do ("click Rate", "click NotNow");
		Assert.False (Shown ("RateDialog"));
		Assert.True (Shown ("Play"));
		Assert.False (Shown ("RemoveAds"));
	}

	[Fact]
	public void J5_RemoveAdsUnpaidChangesNothing () {
		Start ();
		Do ("click RemoveAds");
		Assert.True (Printed ("the purchase of paraglider.stunts.remove.ads did not go through"));
		Assert.True (Shown ("RemoveAds"));
		Assert.False (TenlogixAds.areAllAdsRemoved ());
	}

	[Fact]
	public void J5_RemoveAdsPaidHidesTheButtonAndStopsInterstitials () {
		AndroidInAppPurchases.testPurchasesPaid = true;
		Start ();
		Do ("click RemoveAds");
		Assert.False (Shown ("RemoveAds"));
		Assert.True (TenlogixAds.areAllAdsRemoved ());
		Do ("click Play", "wait 0.5", "click Back", "wait 0.5");
		Assert.True (Printed ("interstitial MainMenu not shown, ads are removed"));
		Assert.False (Shown ("RemoveAds"));
	}

	[Fact]
	public void J6_InviteSendsTheGamesInvitation () {
		Start ();
		Do ("click Invite");
		Assert.True (Printed ("app invite sent: Invitation to Play : " + AdNetworkID_Android.EMAIL_SUBJECT + " / Hello I am playing"));
	}

	[Fact]
	public void J7_BackKeyShowsTheExitAdAndAppLifeReachesTheSdk () {
		Start ();
		// Each command must reach the game and leave its own line in the log.
		Do ("key Escape", "pause", "resume", "quit");
		Assert.True (Printed ("exit ad MainMenu shown"));
		Assert.True (Printed ("application paused"));
		Assert.True (Printed ("application resumed"));
		Assert.True (Printed ("application quit"));
	}
}
