/*
 * Drives the Menu scene's GUI: main menu buttons, the car picker, level slots, settings switches,
 * link buttons and Escape. Buttons are matched in GUI.drawn by index and rectangle, and each click
 * lands inside one of those rectangles.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstFrameDrawsTheMainMenu()
	{
		Play.Start("Menu");
		Play.Run("wait 1");
		// Four 240 by 72 buttons sit 96 apart from x 520, so x 640 with y 108, 200, 300 and 400
		// hits buttons 0 to 3.
		Assert.Equal(new[] { "texture BGImage (0,0 800x480)", "button 0 (520,72 240x72)", "button 1 (520,168 240x72)",
			"button 2 (520,264 240x72)", "button 3 (520,360 240x72)" }, GUI.drawn);
	}

	[Fact]
	public void ChoosingACarSavesItAndOpensLevelSelection()
	{
		Play.Start("Menu");
		// Button 0 opens the car picker with the vehicle camera on, and the right arrow at 700,240
		// swaps Sports for Muscle.
		Play.Run("click 640 108");
		Assert.True(Play.Get<Camera>("Vehicle Camera").enabled);
		Play.Run("click 700 240", "wait 1");
		Assert.True(Play.Drew("button 14 "));
		Assert.False(Play.Object("Sports").activeSelf);
		Assert.True(Play.Object("Muscle").activeSelf);
		// 700,430 confirms, saving Vehicle=1, turning the camera off and opening level selection.
		Play.Run("click 700 430", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
		Assert.False(Play.Get<Camera>("Vehicle Camera").enabled);
		Assert.True(Play.Drew("texture levelSelBG "));
	}

	[Fact]
	public void CarArrowsWrapAroundBothWays()
	{
		Play.Start("Menu");
		// From the first car, the left arrow at 80,240 wraps to Speedster, and the right arrow
		// wraps back to Sports.
		Play.Run("click 640 108", "click 80 240", "wait 1");
		Assert.True(Play.Drew("button 15 "));
		Assert.True(Play.Object("Speedster").activeSelf);
		Play.Run("click 700 240", "wait 1");
		Assert.True(Play.Drew("button 13 "));
		Assert.True(Play.Object("Sports").activeSelf);
		Assert.False(Play.Object("Speedster").activeSelf);
	}

	[Fact]
	public void AnUnlockedSlotIsChosenAndPlayLoadsItsLevel()
	{
		Play.Start("Menu", "LevelsUnlocked=3");
		// With three levels unlocked, 288,190 picks the slot drawn at 248,144 and shows
		// Objective3, and 680,440 loads Level3.
		Play.Run("click 640 108", "click 700 430", "click 288 190", "wait 1");
		Assert.True(Play.Drew("button 28 (248,144 "));
		Assert.True(Play.Drew("button 27 (40,144 "));
		Assert.True(Play.Drew("texture Objective3 "));
		Play.Run("click 680 440");
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void OnAFirstRunOnlyTheFirstLevelIsOpen()
	{
		Play.Start("Menu");
		// With no prefs, LevelsUnlocked is saved as 1, and the slot picked at 184,190 loads
		// Level1.
		Play.Run("click 640 108", "click 700 430", "click 184 190", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.True(Play.Drew("button 29 (144,144 "));
		Assert.True(Play.Drew("button 28 (40,144 "));
		Play.Run("click 680 440");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsStartFromSavedValuesAndEachClickFlipsOnce()
	{
		Play.Start("Menu", "Sound=0");
		// The given Sound=0 is kept while Music and Control come up as 1; each row has a button at
		// x 268 and a switch at x 628.
		Play.Run("click 640 200", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("Control"));
		Assert.True(Play.Drew("button 9 (268,206.4 "));
		Assert.True(Play.Drew("button 10 (268,302.4 "));
		Assert.True(Play.Drew("button 9 (628,206.4 "));
		Assert.True(Play.Drew("button 10 (628,302.4 "));

		// Each point lies under a row button and the switch drawn over it.
		Play.Run("click 300 230", "click 300 330", "click 650 330", "wait 1");
		// The three clicks turn Music off, disabling the menu AudioSource, turn Sound on and turn
		// Control off, each flipping only once.
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(Play.Get<AudioSource>("Menu").enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Control"));
		Assert.True(Play.Drew("button 10 (628,206.4 "));
		Assert.True(Play.Drew("button 9 (628,302.4 "));

		// Music saved as off keeps the menu's music off from the start.
		Play.Start("Menu", "Music=0");
		Play.Run("wait 1");
		Assert.False(Play.Get<AudioSource>("Menu").enabled);
	}

	[Fact]
	public void ShareAndPublisherButtonsOpenTheirLinks()
	{
		Play.Start("Menu");
		// Buttons 2 and 3 each open their link exactly once.
		Play.Run("click 640 300", "click 640 400");
		Assert.Equal(1, Play.Printed("Application.OpenURL: https://www.facebook.com/sharer/sharer.php?u=https%3A//play.google.com/store/apps/details?id=com.example.carracing"));
		Assert.Equal(1, Play.Printed("Application.OpenURL: https://example.com/publisher"));
	}

	[Fact]
	public void EscapeStepsBackAndQuitsFromTheMainMenu()
	{
		Play.Start("Menu");
		// Escape from settings returns to the main menu; from level selection it steps back to the
		// car picker, then to the main menu, and only from there it quits.
		Play.Run("click 640 200", "key Escape 1", "wait 1");
		Assert.True(Play.Drew("button 0 "));
		Play.Run("click 640 108", "click 700 430", "key Escape 1", "wait 1");
		Assert.True(Play.Get<Camera>("Vehicle Camera").enabled);
		Assert.True(Play.Drew("texture carSelTex "));
		Play.Run("key Escape 1", "wait 1");
		Assert.False(Play.Get<Camera>("Vehicle Camera").enabled);
		Assert.True(Play.Drew("button 0 "));
		Assert.False(PlayerLoop.quit);
		Play.Run("key Escape 1");
		Assert.True(PlayerLoop.quit);
	}
}
