using UnityEngine;
using Xunit;

public class MenuTest : GameTest
{
	[Fact]
	public void OnFreshProgressLevelOneOpensAndLevelTwoIsLocked()
	{
		Do("frames 1", Level2, "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(player.Find("Menu"));

		Do(Level1, "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(player.Find("Moto"));
	}
}
