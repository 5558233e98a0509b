using UnityEngine;
using Xunit;

// The engine stand-in's state is static: tests run one at a time, each on a fresh player.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives a fresh player with a person's commands; the taps and touches are on the player's layout.
public class GameTest
{
	protected const string Level1 = "click 380 240";
	protected const string Level2 = "click 550 240";

	protected Player player = new Player();

	protected void Do(params string[] commands)
	{
		foreach(string command in commands)
			player.Command(command);
	}
}
