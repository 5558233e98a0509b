/*
 * Tests that load level 1 from the menu and drive it with Player commands, then check what the
 * bike's scripts leave on wheel torques, rigidbody velocities, centre of mass, animation states,
 * engine pitch, mesh heights and the smoke object. Each "Level1, frames 1" pair clicks the level
 * button during OnGUI, and the level is built at the end of that frame with the ground on. The
 * expected numbers come from the values Player sets on the scene, such as the bike's 150 mass, and
 * from the stub's Time.deltaTime of 1/30.
 */
using UnityEngine;
using Xunit;

public class BikeTest : GameTest
{
	// Every rear wheel that the controller drives; the others stand idle.
	static readonly string[] drivenWheels = { "WheelR", "WheelR2", "WheelR3", "WheelR4", "WheelR5", "WheelR6", "WheelR7", "WheelR8", "WheelR9", "WheelR10", "WheelR11", "WheelR12", "WheelR13", "WheelR14", "WheelR15", "WheelR16", "WheelR17", "WheelR20", "WheelR22", "WheelR24", "WheelR26", "WheelR28", "WheelR30", "WheelR32" };

	/// <summary>
	/// Checks each driven rear wheel to three decimals; wheels left out of drivenWheels are not
	/// checked.
	/// </summary>
	void AssertRearWheels(float motorTorque, float brakeTorque)
	{
		foreach(string name in drivenWheels)
		{
			Assert.Equal(motorTorque, Wheel(name).motorTorque, 3);
			Assert.Equal(brakeTorque, Wheel(name).brakeTorque, 3);
		}
	}

	[Fact]
	public void ThrottleSplitsTorqueOverGroundedWheelsAndStopBrakes()
	{
		// The frame after the Start touch sees it as Began; the frame at the next Do sees it as
		// Stationary.
		Do(Level1, "frames 1", "speed 10", Start, "frames 1");
		AssertRearWheels(0, 0);
		Do("frames 1");
		// All rear wheels are on the ground: the controller counts 23 of them (WheelR17 only
		// together with WheelR20), and splits over those plus one.
		AssertRearWheels((250 - 9 * 10f) / (23 + 1), 0);
		// ground off marks every WheelCollider as not grounded, and the expected torque is then
		// the unsplit 250 - 90.
		Do("ground off", "frames 1");
		AssertRearWheels(250 - 9 * 10f, 0);

		// lift turns the touches to Ended; the next frame still sees them, and they are removed at
		// its end.
		Do("lift", "frames 3");
		AssertRearWheels(0, 0);
		Assert.Equal(0, Wheel("WheelF").brakeTorque);

		Do(Stop, "frames 2");
		AssertRearWheels(0, 75);
		Assert.Equal(75, Wheel("WheelF").brakeTorque);
	}

	[Fact]
	public void LeaningMovesTheCentreOfMassAndTurnsTheBike()
	{
		Do(Level1, "frames 1", "speed 5", Left, "frames 2");
		Rigidbody bike = Body("Moto");
		AnimationState back = player.Find("Driver").animation["backAnimationNew"];
		// The expected y and z start from the smeshVverh (0.3) and smeshNazad (-0.2) that Player
		// sets; 10 / 30 below is its rotationTorque times the stub's deltaTime.
		AssertVector(new Vector3(0, 0.3f, -0.2f + 15 * 0.01f), bike.centerOfMass);
		AssertVector(new Vector3(-10 / 30f, 0, 0), bike.angularVelocity);
		Assert.True(back.enabled);
		Assert.Equal(-5, back.speed);

		Do("speed 0.5", "frames 1");
		AssertVector(new Vector3(-10 / 30f * 3, 0, 0), bike.angularVelocity);
		AssertVector(new Vector3(0, 0, 0.5f - 10 / 30f), bike.velocity);

		Do("lift", "frames 3");
		AssertVector(new Vector3(0, 0.4f, 0.24f), bike.centerOfMass);

		Do("speed 0", Right, "frames 2");
		AssertVector(new Vector3(0, 0.1f, 0.6f), bike.centerOfMass);
		// 150 is the Moto's mass, which the stub's Impulse mode divides by.
		AssertVector(new Vector3(0, 0, 40 / 150f), bike.velocity);
		Assert.True(player.Find("Driver").animation["frontAnimationNew"].enabled);
	}

	[Fact]
	public void UpJumpsOnlyOnATouchsFirstFrameAndBackPushesBack()
	{
		Do(Level1, "frames 1", Up, "frames 2");
		Rigidbody bike = Body("Moto");
		// 110 / 30 is 110 times the stub's deltaTime; the two later frames, with the touch
		// Stationary, must leave this velocity as it is.
		AssertVector(new Vector3(0, 110 / 30f, 0), bike.velocity);
		Assert.True(player.Find("Driver").animation["upAnimation"].enabled);
		Do("frames 2");
		AssertVector(new Vector3(0, 110 / 30f, 0), bike.velocity);

		// speed 0 clears the velocity first, so the 2 in the expectation matches the two frames
		// run with the axis held.
		Do("speed 0", "axis Back 1", "frames 2");
		AssertVector(new Vector3(0, 0, -2 * 100 / 150f), bike.velocity);
	}

	[Fact]
	public void EnginePitchRisesWithSpeedOnlyWhileStartIsHeld()
	{
		Do(Level1, "frames 1", "speed 15", Start, "frames 3");
		AudioSource engine = player.Find("Moto").GetComponent<AudioSource>();
		Assert.Equal(1 + 1.1f * 15 / 30, engine.pitch, 3);
		Do("lift", "frames 4");
		Assert.Equal(1, engine.pitch, 3);
	}

	[Fact]
	public void WheelMeshesRestOnTheGroundOrHangEveryOtherStep()
	{
		Do(Level1, "frames 2", "frames 1");
		// radius 0.35 above the ground at y = 0
		Assert.Equal(0.35f, player.Find("WFmesh").transform.position.y, 3);
		Assert.Equal(0.35f, player.Find("WRmesh").transform.position.y, 3);
		Assert.Equal(0.35f, player.Find("Rsusp").transform.position.y, 3);

		// ground off also sends OnCollisionExit to RearCollider and takes the ground away from
		// raycasts; the mesh still reads 0.35 on the first frame after and 0.25 on the second.
		Do("ground off", "frames 1");
		Assert.Equal(0.35f, player.Find("WFmesh").transform.position.y, 3);
		Do("frames 1");
		// suspension 0.2 below the colliders at y = 0.45
		Assert.Equal(0.25f, player.Find("WFmesh").transform.position.y, 3);
		Assert.Equal(0.25f, player.Find("WRmesh").transform.position.y, 3);
	}

	[Fact]
	public void RearColliderIsPushedByTheVerticalAxisOnlyOnTheGround()
	{
		// axis sets what Input.GetAxis returns; 100 / 30 is 100 times deltaTime.
		Do(Level1, "frames 1", "axis Vertical 1", "frames 1");
		Rigidbody rear = Body("RearCollider");
		AssertVector(new Vector3(0, 0, 100 / 30f), rear.velocity);
		// The velocity must stay at that one push both off the ground and after the ground comes
		// back with the axis at 0.
		Do("ground off", "frames 1");
		AssertVector(new Vector3(0, 0, 100 / 30f), rear.velocity);
		Do("ground on", "axis Vertical 0", "frames 1");
		AssertVector(new Vector3(0, 0, 100 / 30f), rear.velocity);
	}

	[Fact]
	public void SmokeIsRemovedBelowQualityThree()
	{
		Do(Level1, "frames 1");
		// At the quality of 2 that a fresh Player sets, Smoke is gone after the first frame.
		Assert.Null(player.Find("Smoke"));
		// Menu goes back to scene 0 at the end of the frame; the menu click there must leave
		// quality at 3, and a fresh load of level 1 then keeps Smoke.
		Do(Menu, "frames 1", "click 1020 110", "frames 1", Level1, "frames 1");
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.NotNull(player.Find("Smoke"));
	}
}
