/*
 * Checks the AI cars in Level1: following, wrapping and braking at waypoints, torque in the drive
 * step, the Finish trigger, and handing the chosen car between CarControl and AICarScript along
 * with the camera swap. Further tests cover engine pitch and mute, glass alpha and screenshot
 * files. The set commands write fields directly, forcing a state for the frame that follows.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static AICarScript Dodge => Play.Get<AICarScript>("DodgeChallenger(Edy)");

	[Fact]
	public void AnAICarFollowsTheWaypointsInOrder()
	{
		Play.Start("Level1", "SoundVol=0.7");
		Play.Run("wait 1");
		// The Dodge's path holds three Transforms, WP1 first, and SoundVol 0.7 sets its
		// AudioSource volume.
		Assert.Equal(3, Dodge.path.length);
		Assert.Equal("WP1", ((Transform)Dodge.path[0]).gameObject.name);
		Assert.Equal(0.7f, Play.Get<AudioSource>("DodgeChallenger(Edy)").volume);
		// Placed at -5,0,90, the car steers both front wheels 6.708 degrees and moves on to
		// waypoint 1.
		Play.Run("set DodgeChallenger(Edy) Transform.position -5,0,90", "wait 1");
		Assert.Equal(6.708, Dodge.wheelFL.steerAngle, 3);
		Assert.Equal(6.708, Dodge.wheelFR.steerAngle, 3);
		Assert.Equal(1, Dodge.currentPathObj);
	}

	[Fact]
	public void PassingTheLastWaypointWrapsToTheFirstAndBrakes()
	{
		Play.Start("Level1");
		// With control off and the target set to the last waypoint, index 2, reaching z 295 wraps
		// the index to 0 and brakes with 1000 on the rear wheels, 600 on the front and no motor
		// torque.
		Play.Run("set DodgeChallenger(Edy) AICarScript.isControll false", "set DodgeChallenger(Edy) AICarScript.currentPathObj 2",
			"set DodgeChallenger(Edy) Transform.position 0,0,295", "wait 1");
		Assert.Equal(0, Dodge.currentPathObj);
		Assert.Equal(1000, Dodge.wheelRL.brakeTorque);
		Assert.Equal(1000, Dodge.wheelRR.brakeTorque);
		Assert.Equal(600, Dodge.wheelFL.brakeTorque);
		Assert.Equal(0, Dodge.wheelRL.motorTorque);
	}

	[Fact]
	public void MoveDrivesBelowTopSpeedBrakesAboveAndHoldsInSector()
	{
		Play.Start("Level1");
		// Below top speed the rear wheels drive at 50 with no brake, and reversing makes it -50.
		// An rpm of 1000 gives a speed of 189, so motor torque drops to 0 and a brake of 10
		// applies.
		Play.Run("set DodgeChallenger(Edy) AICarScript.currentPathObj 1", "set DodgeChallenger(Edy) AICarScript.wheelRL.rpm 100", "wait 1");
		Assert.Equal(50, Dodge.wheelRL.motorTorque);
		Assert.Equal(0, Dodge.wheelRR.brakeTorque);
		Play.Run("set DodgeChallenger(Edy) AICarScript.reversing true", "wait 1");
		Assert.Equal(-50, Dodge.wheelRR.motorTorque);
		Play.Run("set DodgeChallenger(Edy) AICarScript.wheelRL.rpm 1000", "wait 1");
		Assert.Equal(189, Dodge.currentSpeed);
		Assert.Equal(0, Dodge.wheelRL.motorTorque);
		Assert.Equal(10, Dodge.wheelRR.brakeTorque);
		// inSector keeps the car braked even at the low rpm that drove it before.
		Play.Run("set DodgeChallenger(Edy) AICarScript.inSector true", "set DodgeChallenger(Edy) AICarScript.wheelRL.rpm 100", "wait 1");
		Assert.Equal(0, Dodge.wheelRL.motorTorque);
		Assert.Equal(10, Dodge.wheelRR.brakeTorque);
	}

	[Fact]
	public void AFinishTriggerBrakes()
	{
		Play.Start("Level1");
		// A Finish trigger brakes the SLR with the same 1000 rear and 600 front values used at the
		// path's end.
		Play.Run("wait 1", "trigger Finish SLR(Edy)");
		var slr = Play.Get<AICarScript>("SLR(Edy)");
		Assert.Equal(1000, slr.wheelRL.brakeTorque);
		Assert.Equal(600, slr.wheelFR.brakeTorque);
	}

	[Theory]
	[InlineData(0, "Sport Coupe")]
	[InlineData(1, "DodgeChallenger(Edy)")]
	[InlineData(2, "SLR(Edy)")]
	public void TheChosenCarIsHandedToTheAIAndBack(int vehicle, string car)
	{
		// Vehicle 0, 1 or 2 picks the Sport Coupe, Dodge or SLR. ToAI doubles the car's x scale,
		// enables AICarScript, disables CarControl and switches to the AI camera, and ToPlayer
		// reverses each step.
		Play.Start("Level1", "Vehicle=" + vehicle);
		Play.Run("wait 1");
		Assert.False(Play.Object("AI Camera").activeSelf);
		Play.Run("trigger ToAI '" + car + "'");
		Assert.Equal(2, Play.Object(car).transform.localScale.x);
		Assert.True(Play.Get<AICarScript>(car).enabled);
		Assert.False(Play.Get<CarControl>(car).enabled);
		Assert.False(Play.Object("Main Camera").activeSelf);
		Assert.True(Play.Object("AI Camera").activeSelf);
		Play.Run("trigger ToPlayer '" + car + "'");
		Assert.Equal(1, Play.Object(car).transform.localScale.x);
		Assert.False(Play.Get<AICarScript>(car).enabled);
		Assert.True(Play.Get<CarControl>(car).enabled);
		Assert.True(Play.Object("Main Camera").activeSelf);
		Assert.False(Play.Object("AI Camera").activeSelf);
	}

	[Fact]
	public void EnginePitchFollowsSpeedAndIsMutedUnlessSoundIsOn()
	{
		Play.Start("Level1");
		// A velocity of 30 on Main gives an engine pitch of 1.5, and the sound stays muted until
		// Sound is 1.
		Play.Run("set Main Rigidbody.velocity 30,0,0", "wait 1");
		var engine = Play.Get<AudioSource>("Engine Sound");
		Assert.Equal(1.5f, engine.pitch);
		Assert.True(engine.mute);
		PlayerPrefs.SetInt("Sound", 1);
		Play.Run("wait 1");
		Assert.False(engine.mute);
	}

	[Fact]
	public void TransparencyKeepsHalfAlpha()
	{
		Play.Start("Level1");
		Play.Run("wait 1");
		var glass = Play.Get<Renderer>("Glass");
		Assert.Equal(0.5f, glass.material.color.a);
		// Setting the glass opaque is reversed within a frame, bringing alpha back to 0.5.
		glass.material.color = new Color(1, 1, 1, 1);
		Play.Run("wait 1");
		Assert.Equal(0.5f, glass.material.color.a);
	}

	[Fact]
	public void EachFrameWithAHeldSavesAScreenshot()
	{
		// A fresh temp folder as the working directory keeps older screenshots out of the count,
		// so two frames with A held write files 1 and 2 only.
		var folder = Directory.CreateTempSubdirectory().FullName;
		Directory.SetCurrentDirectory(folder);
		Play.Start("Level1");
		Play.Run("key A 2");
		Assert.True(File.Exists(Path.Combine(folder, "ScreenShot1.png")));
		Assert.True(File.Exists(Path.Combine(folder, "ScreenShot2.png")));
		Assert.False(File.Exists(Path.Combine(folder, "ScreenShot3.png")));
	}
}
