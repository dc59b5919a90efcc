/*
 * Drives level 1 with Level.Drive, which sets every wheel's rpm and runs two frames. The test then
 * reads what the truck wrote into the six WheelColliders: motor and brake torque, steer angle and
 * gear, plus the audio pitch and the dashboard text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DriveTests : LevelTest
{
	/// <summary>
	/// Built anew on each read, from the gas pedal's inset at that moment.
	/// </summary>
	Touch Gas { get { return Level.Finger(level.gas, TouchPhase.Stationary); } }

	float[] Torques() { return level.wheels.Select(w => w.motorTorque).ToArray(); }
	float[] Brakes() { return level.wheels.Select(w => w.brakeTorque).ToArray(); }

	[Fact]
	public void GasDrivesAllSixWheels()
	{
		level.Drive(300, Gas);
		Assert.Equal(new float[] { 100, 100, 100, 100, 100, 100 }, Torques());
		Assert.Equal(1.4f, level.truck.audio.pitch, 3);
	}

	[Fact]
	public void ReverseDrivesMiddleAndBackWheelsBackwardsAndSpeedLimitsCutTheDrive()
	{
		level.Drive(300, Gas);
		// A single Press toggles the lever once, into reverse.
		Level.Press(level.lever);
		level.Drive(300, Gas);
		// In reverse the front pair gets no torque.
		Assert.Equal(new float[] { 0, 0, -100, -100, -100, -100 }, Torques());
		// With no physics in this setup, the body's velocity is set by hand. Reverse at 4 on z and
		// forward at 7 are both expected to cut all drive.
		level.truck.rigidbody.velocity = new Vector3(0, 0, -4);
		level.Drive(300, Gas);
		Assert.Equal(new float[] { 0, 0, 0, 0, 0, 0 }, Torques());
		Level.Press(level.lever);
		level.Drive(300, Gas);
		Assert.Equal(100, level.wheels[0].motorTorque);
		level.truck.rigidbody.velocity = new Vector3(0, 0, 7);
		level.Drive(300, Gas);
		Assert.Equal(new float[] { 0, 0, 0, 0, 0, 0 }, Torques());
	}

	[Fact]
	public void BrakeHoldsAllWheelsAndCoastingDragsTheMiddleAxle()
	{
		level.Drive(300, Level.Finger(level.brake, TouchPhase.Stationary));
		Assert.Equal(new float[] { 1000, 1000, 1000, 1000, 1000, 1000 }, Brakes());
		level.Drive(300);
		// With no finger down, only the middle axle is expected to drag, with 50.
		Assert.Equal(new float[] { 0, 0, 50, 50, 0, 0 }, Brakes());
		level.Drive(300, Gas);
		Assert.Equal(new float[] { 0, 0, 0, 0, 0, 0 }, Brakes());
		k_LevelManager.gameEnded = true;
		// Once gasEnded is set the gas no longer drives, and the middle axle brakes with 1000.
		level.Drive(300, Gas);
		Assert.Equal(new float[] { 0, 0, 1000, 1000, 0, 0 }, Brakes());
	}

	[Fact]
	public void SteeringFollowsTheFingerOnTheWheelWithinItsLimit()
	{
		Touch Wheel(TouchPhase phase, float dx, float dy) { return Level.Finger(level.steeringWheel, phase, 1, dx, dy); }
		// Finger 1 claims the wheel at 0 degrees while finger 0 is on the gas. The move then turns
		// the wheel to 90, which steers by -90/12 = -7.5.
		level.Drive(300, Level.Finger(level.gas, TouchPhase.Began), Wheel(TouchPhase.Began, 100, 0));
		level.Drive(300, Gas, Wheel(TouchPhase.Moved, 0, 100));
		// A quarter turn to the left steers left, and the gas finger still drives.
		Assert.Equal(-7.5f, level.wheels[0].steerAngle);
		Assert.Equal(-7.5f, level.wheels[1].steerAngle);
		Assert.Equal(100, level.wheels[0].motorTorque);
		// These points lie at 0, -90, 180 and 90 degrees around the centre. From 90, each step is
		// a DeltaAngle of -90: for example, -90 to 180 gives 270, which wraps to -90. After eight
		// steps the angle is clamped at -360, which steers by 360/12 = 30.
		float[][] clockwise = { new float[] { 100, 0 }, new float[] { 0, -100 }, new float[] { -100, 0 }, new float[] { 0, 100 } };
		for (int i = 0; i < 8; i++)
			level.Drive(300, Wheel(TouchPhase.Moved, clockwise[i % 4][0], clockwise[i % 4][1]));
		Assert.Equal(30, level.wheels[0].steerAngle);
		level.Drive(300, Wheel(TouchPhase.Ended, 0, 100));
		Assert.Equal(0, level.wheels[0].steerAngle);
	}

	[Fact]
	public void GearsShiftUpAtHighRpmAndDownAtLow()
	{
		foreach (WheelCollider wheel in level.wheels)
			wheel.rpm = 1400;
		Level.Frame();
		// 1400 rpm is 5600 in first gear: the pitch is capped, and the lowest gear under 3000 is the third.
		Assert.Equal(2, level.truck.audio.pitch);
		Assert.Equal(2, level.truck.CurrentGear);
		// Two frames at 300 rpm are expected to return the truck to first gear.
		level.Drive(300);
		Assert.Equal(0, level.truck.CurrentGear);
	}

	[Theory]
	[InlineData("", "", "Baba Yorgun")]
	[InlineData("tr", "Kamyonum", "Kamyonum")]
	[InlineData("eng", "Kamyonum", "")]
	public void DashboardShowsTheSavedTextUnlessTheLanguageIsEnglish(string dil, string yazi, string shown)
	{
		// Both keys are written before Reload, and the test expects the dashboard to show them
		// only after it.
		PlayerPrefs.SetString("dil", dil);
		PlayerPrefs.SetString("yazi", yazi);
		Reload();
		Assert.Equal(shown, level.truck.pano.text);
	}
}
