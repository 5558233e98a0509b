/*
 * Checks the level-select menu and the quality picker. Locked levels draw a lock texture, and
 * clicking them leaves the menu loaded. setLockLevels unlocks entries, and the arrows at x 860 and
 * 260 page forward and back, wrapping past both ends. The quality choice is stored in PlayerPrefs
 * when a level loads.
 */
using UnityEngine;
using Xunit;

public class MenuTest : GameTest
{
	[Fact]
	public void LockedLevelsOpenNothingUntilSavedAndPagesWrap()
	{
		Do("frames 1");
		Assert.Contains("Button (320, 180, 120, 120) lvl1", GUI.drawn);
		Assert.Contains("Button (490, 180, 120, 120) textureLock", GUI.drawn);
		Do(Level2, "frames 1");
		// lvl2 is still locked, so the click keeps scene 0.
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(player.Find("Menu"));

		MenuGUI menu = player.Find("Menu").GetComponent<MenuGUI>();
		menu.setLockLevels(2, 1);
		menu.setLockLevels(10, 1);
		menu.setLockLevels(19, 1);
		Do(Level1, "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Do(Menu, "frames 2");
		Assert.Contains("Button (490, 180, 120, 120) lvl2", GUI.drawn);

		// Each page starts with one unlocked level: lvl1, lvl10, then lvl19. Going forward from
		// the last page returns to lvl1, and going back from the first page shows lvl19.
		Do("click 860 400", "frames 1");
		Assert.Contains("Button (320, 180, 120, 120) lvl10", GUI.drawn);
		Do("click 860 400", "frames 1");
		Assert.Contains("Button (320, 180, 120, 120) lvl19", GUI.drawn);
		Do("click 860 400", "frames 1");
		Assert.Contains("Button (320, 180, 120, 120) lvl1", GUI.drawn);
		Do("click 260 400", "frames 1");
		Assert.Contains("Button (320, 180, 120, 120) lvl19", GUI.drawn);
		// The first button slot now opens scene 19.
		Do(Level1, "frames 1");
		Assert.Equal(19, Application.loadedLevel);

		Do(Menu, "frames 2", Level2, "frames 1");
		Assert.Equal(2, Application.loadedLevel);

		// In the editor the locked levels keep the textures saved with the scene.
		Application.isPlaying = false;
		Do(Menu, "frames 1");
		menu = player.Find("Menu").GetComponent<MenuGUI>();
		Assert.Equal("lvl3", menu.lvl3.name);
	}

	[Fact]
	public void QualityPickerWrapsAndIsKeptWhenLeavingTheMenu()
	{
		string label = "Button (640, 80, 320, 60) ";
		Do("frames 1");
		Assert.Contains(label + "Simple", GUI.drawn);
		// Clicking right of the label steps from Simple to Good to Fastest, and clicking left
		// steps back.
		Do("click 1020 110", "frames 1");
		Assert.Contains(label + "Good", GUI.drawn);
		Do("click 1020 110", "frames 1");
		Assert.Contains(label + "Fastest", GUI.drawn);
		Do("click 570 110", "frames 1");
		Assert.Contains(label + "Good", GUI.drawn);
		Assert.Equal(2, QualitySettings.GetQualityLevel());

		Do(Level1, "frames 1");
		// Loading a level saves the Quality key and applies that level.
		Assert.Equal(3, PlayerPrefs.GetInt("Quality", -1));
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Do(Menu, "frames 2");
		Assert.Contains(label + "Good", GUI.drawn);
	}
}
