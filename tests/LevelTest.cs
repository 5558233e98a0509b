/*
 * Drives level scenes through string steps passed to Do, then checks what the game left behind:
 * the recorded GUI.drawn calls, Application.loadedLevel, PlayerPrefs keys and objects found
 * through player.Find. Each test opens level 1 first and runs its steps in order, so every
 * assertion sees the state that all earlier steps left. The ad test also sends console output to a
 * buffer and counts the lines that report a shown ad.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTest : GameTest
{
	[Fact]
	public void LevelButtonsReloadLeaveAndGoOnUntilSceneNineteen()
	{
		Do(Level1, "frames 2");
		Assert.Contains("DrawTexture (1066.67, 480, 160, 160) textureStart", GUI.drawn);
		// Two frames into level 1, five textures are drawn. The crash at the next check leaves
		// none.
		Assert.Equal(5, GUI.drawn.FindAll(control => control.StartsWith("DrawTexture")).Count);
		MotoBikeController first = MotoBikeController.Instance;
		Do(Reload, "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		// Reload builds a new controller, so a reference kept across a reload still points at the
		// old scene's object.
		Assert.NotSame(first, MotoBikeController.Instance);

		Do("collide Racer Ground", "frames 1");
		Assert.Empty(GUI.drawn.FindAll(control => control.StartsWith("DrawTexture")));
		Do(Menu, "frames 1");
		Assert.Equal(0, Application.loadedLevel);

		Do(Level1, "frames 1");
		// Each pass finishes the current level and clicks Next Level, so after 18 passes scene 19
		// is loaded. Its finish screen has no Next Level button, and the finish menu leads back to
		// scene 0.
		for(int level = 1; level < 19; level++)
		{
			Do("trigger Finish", "frames 1");
			Assert.Contains("RepeatButton (430, 410, 200, 50) Next Level", GUI.drawn);
			Do(NextLevel, "frames 1");
			Assert.Equal(level + 1, Application.loadedLevel);
		}
		Do("trigger Finish", "frames 1");
		Assert.DoesNotContain("RepeatButton (430, 410, 200, 50) Next Level", GUI.drawn);
		Do(FinishMenu, "frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void CrashReleasesTheRagdollAndStopsTheBike()
	{
		// Neither the speed nor hitting the bike itself counts as a crash. Only the ground
		// collision below does.
		Do(Level1, "frames 1", "speed 10", "collide Racer Moto");
		Assert.NotNull(player.Find("Racer"));
		Assert.False(MotoBikeController.Instance.isDead);

		Do("collide Racer Ground");
		Assert.Null(player.Find("Racer"));
		Assert.True(MotoBikeController.Instance.isDead);
		foreach(string bone in new[] { "Pelvis", "LThigh", "LCalf", "LFoot", "RThigh", "RCalf", "RFoot", "Spine", "LArm", "LForearm", "RArm", "RForearm", "Head" })
			Assert.False(Body(bone).isKinematic);
		// The pelvis carries on at the bike's speed of 10 along z.
		AssertVector(new Vector3(0, 0, 10), Body("Pelvis").velocity);
		Assert.Equal("TPelvis", player.Find("Camera").transform.parent.gameObject.name);

		Do(Start, "frames 3");
		Assert.Equal(75, Wheel("WheelR").brakeTorque);
		Assert.Equal(0, Wheel("WheelR").motorTorque);
		Assert.Equal(1, player.Find("Moto").GetComponent<AudioSource>().pitch, 3);

		// Once the level is finished, a ground collision no longer kills the racer.
		Do("lift", Reload, "frames 1", "trigger Finish", "collide Racer Ground");
		Assert.False(MotoBikeController.Instance.isDead);
	}

	[Fact]
	public void FinishSavesTheNextLevelOnlyWhenAlive()
	{
		Do(Level1, "frames 1", "trigger Finish");
		// Finishing alive stores 1 under lvl2, which unlocks that button in the menu.
		Assert.Equal(1, PlayerPrefs.GetInt("lvl2", 0));
		Assert.True(MotoBikeController.Instance.isFinished);
		Do("frames 1", FinishMenu, "frames 2");
		Assert.Contains("Button (490, 180, 120, 120) lvl2", GUI.drawn);

		// Crashing before the finish saves nothing and leaves the level unfinished.
		Do(Level2, "frames 1", "collide Racer Ground", "trigger Finish");
		Assert.Equal(0, PlayerPrefs.GetInt("lvl3", 0));
		Assert.False(MotoBikeController.Instance.isFinished);
	}

	[Fact]
	public void CrashSoundPlaysOnceAtTheFirstHitsSpeed()
	{
		Do(Level1, "frames 1", "speed 10", "collide Racer Ground", "collide Pelvis Ground");
		AudioSource sound = player.Find("Pelvis").GetComponent<AudioSource>();
		Assert.True(sound.isPlaying);
		// At speed 10 the pitch is 10 / 5 + 1.59 = 3.59. The later hit at zero speed keeps 3.59,
		// so the pitch comes from the first hit only.
		Assert.Equal(10 / 5f + 1.59f, sound.pitch, 3);
		// the ragdoll comes to rest and hits again
		Body("Pelvis").velocity = new Vector3(0, 0, 0);
		Do("collide Pelvis Ground");
		Assert.Equal(10 / 5f + 1.59f, sound.pitch, 3);
	}

	[Fact]
	public void AdsShowOnEveryThirdCrashAndOnceAtTheFinish()
	{
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		try
		{
			Do(Level1, "frames 1");
			GoogleMobileAds.Api.InterstitialAd first = AdMob.Instance.interstitial;
			Do("collide Racer Ground", Reload, "frames 1");
			Assert.NotSame(first, AdMob.Instance.interstitial);
			Assert.True(AdMob.Instance.interstitial.IsLoaded());
			// Each crash counts up, and the reload loads a new interstitial.
			Assert.Equal(1, AdMob.Instance.countDead);

			Do("collide Racer Ground", Reload, "frames 1", "collide Racer Ground");
			// The third crash shows the ad and resets the count to 0.
			Assert.Equal(1, Shown(output));
			Assert.Equal(0, AdMob.Instance.countDead);

			// Two more crashes bring the count to 2 before the finish shows its ad.
			Do(Reload, "frames 1", "collide Racer Ground", Reload, "frames 1", "collide Racer Ground", Reload, "frames 1");
			Do("trigger Finish", "frames 2");
			Assert.Equal(2, Shown(output));
			// the third crash comes after the finish used the ad up
			Do("collide Racer Ground");
			Assert.Equal(2, Shown(output));
			Assert.Equal(0, AdMob.Instance.countDead);
		}
		finally
		{
			// Restores a flushing standard output so later tests print normally.
			System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
		}
	}

	static int Shown(StringWriter output)
	{
		// Splitting on the phrase gives one more piece than there are matches. For example, two
		// shown lines give three pieces, so the result is 2.
		return output.ToString().Split("interstitial shown").Length - 1;
	}
}
