/*
 * Drives the CarSelection and LevelSelection scenes through Play. Each test starts from a fresh
 * PlayerPrefs file seeded by the second Start argument, feeds drag, click, touch, key and wait
 * commands, then checks saved prefs, the loaded scene, drawn GUI entries and console lines. Drew
 * matches GUI entries by prefix, while Printed counts console lines that match exactly after
 * trailing whitespace is trimmed.
 */
using UnityEngine;
using Xunit;

public class CarouselTests
{
	[Fact]
	public void ADragMovesTheCarouselOneSlotWithinItsRange()
	{
		Play.Start("CarSelection");
		// A leftward drag of 300 points takes the value from 0 to 1, and the 40 waits let the
		// carousel settle so SLR sits at x 0 and Dodge at -57.5 before positions are read.
		Play.Run("wait 1", "drag 600 300 300 300", "wait 40");
		Assert.Equal(1, Play.Get<SwipeControl>("Carousel").currentValue);
		Assert.Equal(0, Play.Object("SLR").transform.position.x, 1);
		Assert.Equal(5, Play.Object("SLR").transform.position.y, 1);
		Assert.Equal(-57.5, Play.Object("Dodge").transform.position.x, 1);
		Assert.Equal(0, Play.Object("Dodge").transform.position.y, 1);
		// Two rightward drags from slot 1 end at 0, not -1, so the value stops at the lower end of
		// its range.
		Play.Run("drag 300 300 600 300", "drag 300 300 600 300");
		Assert.Equal(0, Play.Get<SwipeControl>("Carousel").currentValue);
	}

	[Fact]
	public void ClearedLevelsHideTheNextLock()
	{
		// With Level1 and Level2 set to 1, only locks 0 and 1 are hidden while lock 2 stays shown.
		Play.Start("LevelSelection", "Level1=1;Level2=1");
		Play.Run("wait 1");
		var locks = Play.Get<Example3DObjects>("Carousel").LockText;
		Assert.False(locks[0].activeSelf);
		Assert.False(locks[1].activeSelf);
		Assert.True(locks[2].activeSelf);
	}

	[Fact]
	public void SlotZeroAlwaysLoadsLevel1WithTheSpinner()
	{
		Play.Start("LevelSelection");
		// Slot 0 loads Level1 with no cleared-level prefs at all and starts the spinner exactly
		// once.
		Play.Run("click 400 430");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(1, Play.Printed("Handheld: activity indicator (Large) started"));
	}

	[Fact]
	public void ALevelLoadsOnlyWhenThePreviousOneIsCleared()
	{
		// Only Level2 is cleared, so slot 1 (one drag) stays in LevelSelection, while slot 2 (two
		// drags) loads Level3.
		Play.Start("LevelSelection", "Level2=1");
		Play.Run("wait 1", "drag 700 300 500 300", "click 400 430");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Play.Run("drag 700 300 500 300", "click 400 430");
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionSpinnerKeyAndBack()
	{
		Play.Start("LevelSelection");
		// Holding A for one frame starts the spinner once, and the click at 720,427 returns to
		// CarSelection.
		Play.Run("key A 1");
		Assert.Equal(1, Play.Printed("Handheld: activity indicator (Large) started"));
		Play.Run("click 720 427");
		Assert.Equal("CarSelection", Application.loadedLevelName);
		// Held for five frames, Escape still steps back one scene only.
		Play.Start("LevelSelection");
		Play.Run("key Escape 5");
		Assert.Equal("CarSelection", Application.loadedLevelName);
	}

	[Fact]
	public void TheBalanceShowsTheRewardAndANegativeOneIsReset()
	{
		// A negative Reward is saved back as 0 and shown as "0" after two frames.
		Play.Start("CarSelection", "Reward=-50");
		Play.Run("wait 2");
		Assert.Equal("0", Play.Get<UnityEngine.UI.Text>("Balance").text);
		Assert.Equal(0, PlayerPrefs.GetFloat("Reward"));
	}

	[Fact]
	public void BuyingTheSLRTakesItsPrice()
	{
		// 3000 is enough for the SLR, so its Buy button shows while Lock, Price and the Hummer's
		// Buy button stay hidden.
		Play.Start("CarSelection", "Reward=3000");
		Play.Run("wait 1", "drag 600 300 300 300", "wait 40");
		Assert.Equal("3000", Play.Get<UnityEngine.UI.Text>("Balance").text);
		Assert.True(Play.Object("BuySLR").activeSelf);
		Assert.False(Play.Object("Lock").activeSelf);
		Assert.False(Play.Object("Price").activeSelf);
		Assert.False(Play.Object("BuyHummer").activeSelf);
		// Clicking the car opens the BuyT dialog, and 284,250 confirms: SLR becomes 1 and Reward
		// falls from 3000 to 500, so the SLR costs 2500.
		Play.Run("click 400 235", "wait 1");
		Assert.True(Play.Drew("texture BuyT "));
		Play.Run("click 284 250", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("SLR"));
		Assert.Equal(500, PlayerPrefs.GetFloat("Reward"));
		Assert.False(Play.Drew("texture BuyT "));
	}

	[Fact]
	public void CancelledBuyAndLockPopupBuyNothing()
	{
		Play.Start("CarSelection", "Reward=3000");
		// The click at 516,250 cancels the BuyT dialog, leaving the SLR unowned.
		Play.Run("wait 1", "drag 600 300 300 300", "wait 40", "click 400 235", "click 516 250", "wait 1");
		Assert.False(Play.Drew("texture BuyT "));
		Assert.Equal(0, PlayerPrefs.GetInt("SLR"));
		// The next car costs 3500 (from EachCarsPriceIsDeductedOnce), more than the 3000 held, so
		// touching it opens NoBalanceT; 400,295 closes it with Reward unchanged.
		Play.Run("drag 600 300 300 300", "wait 40", "touch Began 400 235", "wait 1");
		Assert.True(Play.Drew("texture NoBalanceT "));
		Play.Run("click 400 295", "wait 1");
		Assert.False(Play.Drew("texture NoBalanceT "));
		Assert.Equal(3000, PlayerPrefs.GetFloat("Reward"));
	}

	[Fact]
	public void EachCarsPriceIsDeductedOnce()
	{
		Play.Start("CarSelection", "Reward=7000");
		// 7000 minus 2500 for the SLR leaves 4500, and the Hummer's 3500 then leaves 1000, so each
		// confirm subtracts its price once.
		Play.Run("wait 1", "drag 600 300 300 300", "wait 40", "click 400 235", "click 284 250");
		Play.Run("drag 600 300 300 300", "wait 40", "click 400 235", "click 284 250");
		Assert.Equal(1, PlayerPrefs.GetInt("Hummer"));
		Assert.Equal(1000, PlayerPrefs.GetFloat("Reward"));
	}

	[Fact]
	public void PlaySavesTheCarAndLoadsOnlyWhenItIsOwned()
	{
		// With no prefs, CashBG is drawn, and Play on the unowned SLR saves Vehicle=1 but stays in
		// CarSelection.
		Play.Start("CarSelection");
		Play.Run("wait 1");
		Assert.True(Play.Drew("texture CashBG "));
		Play.Run("drag 600 300 300 300", "click 400 430");
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
		Assert.Equal("CarSelection", Application.loadedLevelName);
		// Once SLR is 1, the same Play click loads LevelSelection.
		Play.Start("CarSelection", "SLR=1");
		Play.Run("wait 1", "drag 600 300 300 300", "click 400 430");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Play.Start("CarSelection");
		// A touch ending on Play at slot 0 with no drag saves Dodge as CarName and loads
		// LevelSelection, so the first car needs no purchase.
		Play.Run("touch Ended 400 430");
		Assert.Equal("Dodge", PlayerPrefs.GetString("CarName"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void AReleaseWhileTheNoBalancePopupIsOpenChoosesNothing()
	{
		Play.Start("CarSelection");
		// The Play click comes while NoBalanceT is open, so no Vehicle key is written; 720,427
		// then loads Level9.
		Play.Run("wait 1", "drag 600 300 300 300", "wait 40", "touch Began 400 235", "click 400 430");
		Assert.False(PlayerPrefs.HasKey("Vehicle"));
		Play.Run("click 720 427");
		Assert.Equal("Level9", Application.loadedLevelName);
	}
}
