/*
 * Runs Level1 and Level2 with the Sport Coupe as the player car, checking nitro, crash damage, and
 * the game-over and pause menus through the Nitro and damageSystem components, Rigidbody velocity,
 * Time.timeScale and saved prefs. The timings fit 0.02 s per waited frame: ten waits make 0.2 s of
 * boost, and the game-over menu needs 150 frames, which is 3 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	static Nitro Nitro => Play.Get<Nitro>("Sport Coupe");
	static damageSystem Damage => Play.Get<damageSystem>("Sport Coupe");

	/// <summary>
	/// Reads the alpha of the one fadeOutTexture entry; Single throws if that entry is drawn zero
	/// times or more than once. An entry without " alpha " counts as opaque 1, otherwise the text
	/// after the seven-character marker is parsed.
	/// </summary>
	static float FadeAlpha()
	{
		var line = GUI.drawn.Single(d => d.StartsWith("texture fadeOutTexture "));
		return line.Contains(" alpha ") ? float.Parse(line.Substring(line.IndexOf(" alpha ") + 7)) : 1;
	}

	[Fact]
	public void NitroBoostsWhileShiftIsHeld()
	{
		Play.Start("Level1");
		// Set to 100, the field of view stays there while Shift is held and drops only after
		// release.
		Play.Run("wait 20", "set 'Main Camera' Camera.fieldOfView 100");
		// The fade alpha before boosting is the baseline that boosting must raise.
		var clear = FadeAlpha();
		Input.held.Add(KeyCode.LeftShift);
		Play.Run("wait 10");
		Assert.True(Nitro.lnitro.renderer.enabled);
		Assert.True(Nitro.rnitro.renderer.enabled);
		Assert.True(Play.Get<Rigidbody>("Sport Coupe").velocity.z > 0);
		Assert.Equal(1, Play.Printed("AudioSource on Sport Coupe: Play"));
		Assert.True(FadeAlpha() > clear);
		// 100.08 points less 30 a second for 0.2 s, a bar of 94.08 %.
		Assert.True(Play.Drew("texture NOSFuel (40.8,288 10.4x-89.4)"));
		Assert.Equal(100, Camera.main.fieldOfView);
		Input.held.Remove(KeyCode.LeftShift);
		Play.Run("wait 5");
		Assert.False(Nitro.lnitro.renderer.enabled);
		Assert.Equal(1, Play.Printed("AudioSource on Sport Coupe: Stop"));
		// The velocity read after release must not change over one more frame, so the boost has
		// stopped pushing the car.
		var velocity = Play.Get<Rigidbody>("Sport Coupe").velocity.z;
		Play.Run("wait 1");
		Assert.Equal(velocity, Play.Get<Rigidbody>("Sport Coupe").velocity.z);
		Assert.True(Camera.main.fieldOfView < 100);
		Assert.True(FadeAlpha() < 1);
	}

	[Fact]
	public void BoostNeedsAPointAndTheGaugeRefillsToItsMaximum()
	{
		Play.Start("Level1");
		// Half a point is too little to start a boost, so Shift leaves NitroBoost false and the
		// flames off.
		Play.Run("set 'Sport Coupe' Nitro.NosPoints 0.5", "key LeftShift 1");
		Assert.False(Nitro.NitroBoost);
		Assert.False(Nitro.lnitro.renderer.enabled);
		Play.Run("wait 1500");
		// After 1500 frames (30 s) the gauge is full: 94.08 % drew -89.4, about -0.95 per point,
		// so the 100.08 maximum draws -95.1.
		Assert.True(Play.Drew("texture NOSFuel (40.8,288 10.4x-95.1)"));
	}

	[Fact]
	public void AStillTouchOnTheNosButtonBoostsAndATriggerSetsTheIndicator()
	{
		Play.Start("Level1");
		// 730,330 is the NOS button; a Stationary touch starts the boost and an Ended touch stops
		// it.
		Play.Run("touch Stationary 730 330");
		Assert.True(Nitro.NitroBoost);
		Play.Run("touch Ended 730 330");
		Assert.False(Nitro.NitroBoost);
		// A ToAI trigger on the player car sets NOSIndicate.
		Play.Run("trigger ToAI 'Sport Coupe'");
		Assert.True(Nitro.NOSIndicate);
	}

	[Fact]
	public void ACrashBreaksTheCarApartWithAnExplosion()
	{
		Play.Start("Level1");
		// detailLevel 2 must reach the explosion's Detonator, and an explosionLife of 0.5 s (25
		// frames) lets the clone vanish within 26 frames.
		Play.Run("wait 1", "set 'Sport Coupe' damageSystem.detailLevel 2", "set 'Sport Coupe' damageSystem.explosionLife 0.5");
		// Two collisions in a row must log no exception, and afterwards each wheel has a 500 mass
		// Rigidbody and a BoxCollider, as does the body.
		Play.Run("collide 'Sport Coupe' 'SLR(Edy)'", "collide 'Sport Coupe' 'DodgeChallenger(Edy)'");
		Assert.DoesNotContain("Exception", Play.Output.ToString());
		Assert.True(Damage.GameOver);
		foreach (var wheel in new[] { Damage.FL, Damage.FR, Damage.RL, Damage.RR })
		{
			Assert.Equal(500, wheel.GetComponent<Rigidbody>().mass);
			Assert.NotNull(wheel.GetComponent<BoxCollider>());
		}
		Assert.NotNull(Damage.Body.GetComponent<Rigidbody>());
		Assert.NotNull(Damage.Body.GetComponent<BoxCollider>());
		var explosion = GameObject.Find("Explosion(Clone)");
		Assert.Equal(5, explosion.transform.position.x);
		Assert.Equal(2, explosion.GetComponent<Detonator>().detail);
		Play.Run("wait 26");
		Assert.Null(GameObject.Find("Explosion(Clone)"));
	}

	[Fact]
	public void TheGameOverMenuShowsThreeSecondsAfterTheEnd()
	{
		Play.Start("Level1", "Sound=1;Music=1");
		// After the crash, 146 frames fall short of 3 s; ten more pass it, bringing the GameOverT
		// menu and a timeScale of 0.
		Play.Run("wait 1", "collide 'Sport Coupe' 'SLR(Edy)'", "wait 145");
		Assert.False(Play.Drew("texture GameOverT "));
		Assert.Equal(1, Time.timeScale);
		Play.Run("wait 10");
		Assert.True(Play.Drew("texture GameOverT "));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(Play.Object("Buttons").activeSelf);
		Assert.False(Nitro.enabled);
		Assert.False(Play.Get<GUITexture>("Pause Button").enabled);
		Assert.False(Play.Get<GUITexture>("NOS Button").enabled);
		// A GameOver pref reset to 0 stays 0 for a frame, so the open menu does not write it back
		// each frame.
		PlayerPrefs.SetInt("GameOver", 0);
		Play.Run("wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
		// 400,200 restarts: Level1 loads a second time, timeScale returns to 1, Sound is back on
		// and the spinner starts once.
		Play.Run("click 400 200");
		Assert.Equal(2, Play.Printed("Scene loaded: Level1"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, Play.Printed("Handheld: activity indicator (Large) started"));
	}

	[Fact]
	public void TheGameOverMenuButtonKeepsSoundOffWhenSoundOffIsSet()
	{
		Play.Start("Level1", "SoundOff=1");
		// A Turn trigger ends the run, and 400,280 loads Menu with Sound kept at 0 because
		// SoundOff is set, while Music returns to 1.
		Play.Run("wait 1", "trigger Turn 'Sport Coupe'", "wait 160", "click 400 280");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
	}

	[Fact]
	public void FallingEndsTheRunOnlyInLevel1()
	{
		Play.Start("Level2");
		// A local y of -6 ends the run in Level1 but not in Level2.
		Play.Run("set 'Sport Coupe' Transform.localPosition 0,-6,0", "wait 1");
		Assert.False(Damage.GameOver);
		Play.Start("Level1");
		Play.Run("set 'Sport Coupe' Transform.localPosition 0,-6,0", "wait 1");
		Assert.True(Damage.GameOver);
	}

	[Fact]
	public void EscapePausesAndResumeContinues()
	{
		Play.Start("Level1", "Sound=1;Music=1");
		// Escape pauses: PauseBGT is drawn, timeScale is 0, Pause is saved, Sound goes off, and
		// the Buttons and Nitro are disabled.
		Play.Run("key Escape 1", "wait 1");
		Assert.True(Play.Drew("texture PauseBGT "));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.False(Play.Object("Buttons").activeSelf);
		Assert.False(Nitro.enabled);
		// As with GameOver, a cleared Pause pref is not rewritten while paused.
		PlayerPrefs.SetInt("Pause", 0);
		Play.Run("wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
		// 400,168 resumes, reversing each paused state checked above and staying in Level1.
		Play.Run("click 400 168", "wait 1");
		Assert.False(Play.Drew("texture PauseBGT "));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(Play.Object("Buttons").activeSelf);
		Assert.True(Nitro.enabled);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void ATouchOnThePauseButtonPausesAndItsButtonsLeave()
	{
		Play.Start("Level1");
		// 760,30 is the pause button; from its menu, 400,240 restarts Level1 and 400,312 loads
		// Menu.
		Play.Run("touch Began 760 30", "click 400 240");
		Assert.Equal(2, Play.Printed("Scene loaded: Level1"));
		Assert.Equal(1, Time.timeScale);
		Play.Run("touch Began 760 30", "click 400 312");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ThePauseMenuNeverShowsOverTheGameOverMenu()
	{
		Play.Start("Level1");
		// Escape right after a crash must not draw the pause menu, even though the game-over menu
		// is still 3 s away.
		Play.Run("wait 1", "collide 'Sport Coupe' 'SLR(Edy)'", "key Escape 1", "wait 1");
		Assert.False(Play.Drew("texture PauseBGT "));
	}
}
