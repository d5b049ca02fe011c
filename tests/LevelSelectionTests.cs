/*
 * Checks the level selection screen: which level buttons open for the stored unlockLevel value,
 * the preview that decides which level the info button loads, the way back to the main menu, and
 * the unlock-all purchase, paid or not, as switched by AndroidInAppPurchases.testPurchasesPaid.
 */
using TorlaRa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest {

	/// <summary>
	/// A level counts as open only if its button is interactable and its image is fully opaque;
	/// either one alone does not count.
	/// </summary>
	static bool Open (int level) {
		return Get<Button> ("Level" + level).interactable && Get<Image> ("Level" + level).color.a == 1;
	}

	[Fact]
	public void J8_LevelsBelowTheStoredValueAreOpenAndTheMenuAdIsArmed () {
		PlayerPrefs.SetInt ("unlockLevel", 3);
		Start ("LevelSelection");
		Assert.True (Open (1) && Open (2) && Open (3));
		// With unlockLevel 3, level 4 is the first closed one and level 10 the last.
		Assert.False (Open (4) || Open (10));
		Assert.True (Shown ("UnlockAll"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ChartBoastPart"));
	}

	[Fact]
	public void J8_OnlyTheFirstLevelIsOpenByDefault () {
		Start ("LevelSelection");
		Assert.True (Open (1));
		Assert.False (Open (2));
	}

	/// <summary>
	/// The boundary: 9 unlocked still shows UnlockAll, 10 hides it.
	/// </summary>
	[Theory]
	[InlineData (9, true)]
	[InlineData (10, false)]
	public void J8_UnlockAllIsHiddenOnceMoreThanNineAreUnlocked (int unlocked, bool shown) {
		PlayerPrefs.SetInt ("unlockLevel", unlocked);
		Start ("LevelSelection");
		Assert.Equal (shown, Shown ("UnlockAll"));
	}

	[Fact]
	public void J9_ChoosingALevelShowsItsPreviewAndTheInfoButtonLoadsIt () {
		Start ();
		Do ("click Play", "wait 0.5", "click Level1");
		Assert.Equal ("Level01 preview", Get<Image> ("LevelInfo").sprite.name);
		Do ("click LevelInfo", "wait 0.1");
		Assert.Equal ("Level01", Application.loadedLevelName);
		Assert.False (Shown ("MM"));
	}

	[Theory]
	[InlineData ("Level9", "Level9")]
	[InlineData ("Level10", "Level10")]
	public void J9_ThePreviewDecidesWhichLevelLoads (string button, string level) {
		PlayerPrefs.SetInt ("unlockLevel", 10);
		Start ("LevelSelection");
		// Clicking LevelInfo before any level is chosen must load nothing, so the scene stays
		// LevelSelection.
		Do ("click LevelInfo");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Do ("click " + button, "click LevelInfo", "wait 0.1");
		Assert.Equal (level, Application.loadedLevelName);
	}

	[Fact]
	public void J10_BackAndEscapeReturnToTheMainMenu () {
		Start ();
		Do ("click Play", "wait 0.5", "click Back", "wait 0.5");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Do ("click Play", "wait 0.5", "key Escape", "wait 0.5");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// After two trips back to the menu exactly one MM exists, so the kept menu object is not
		// duplicated.
		Assert.Single (Engine.Objects, o => o.name == "MM");
	}

	[Fact]
	public void J11_UnlockAllUnpaidChangesNothing () {
		Start ("LevelSelection");
		Do ("click UnlockAll");
		Assert.True (Printed ("did not go through"));
		// The default 1 lets this pass whether unlockLevel is absent or stored as 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("unlockLevel", 1));
		Assert.True (Shown ("UnlockAll"));
	}

	[Fact]
	public void J11_UnlockAllPaidOpensEveryLevelNextTime () {
		AndroidInAppPurchases.testPurchasesPaid = true;
		Start ("LevelSelection");
		Do ("click UnlockAll");
		Assert.Equal (10, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.False (Shown ("UnlockAll"));
		// Level 10 is checked only after the screen is loaded again, the way a player would see it
		// next time.
		Application.LoadLevel ("LevelSelection");
		Do ("wait 0.1");
		Assert.True (Open (10));
	}
}
