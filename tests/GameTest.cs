using UnityEngine;
using Xunit;

// The engine stand-in's state is static: tests run one at a time, each on a fresh player.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives a fresh player with a person's commands; the taps and touches are on the player's layout.
public class GameTest
{
	protected const string Level1 = "click 380 240";
	protected const string Level2 = "click 550 240";
	protected const string Reload = "click 90 40";
	protected const string Menu = "click 170 40";
	protected const string NextLevel = "click 530 435";
	protected const string FinishMenu = "click 750 435";
	protected const string Up = "touch 140 400";
	protected const string Left = "touch 70 180";
	protected const string Right = "touch 200 180";
	protected const string Stop = "touch 880 160";
	protected const string Start = "touch 1140 160";

	protected Player player = new Player();

	protected void Do(params string[] commands)
	{
		foreach(string command in commands)
			player.Command(command);
	}

	protected Rigidbody Body(string name)
	{
		return player.Find(name).rigidbody;
	}

	protected WheelCollider Wheel(string name)
	{
		return player.Find(name).GetComponent<WheelCollider>();
	}

	protected static void AssertVector(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}
}
