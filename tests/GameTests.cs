// One test a job of ../shared/jobs.md, through the example's scene and commands, then the rules
// the jobs rest on. The engine state is static, so the tests don't run in parallel.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example scene through Game's commands and checks the printed reports, positions and
/// flags.
/// </summary>
public class GameTests {
	public GameTests () {
		// xUnit makes a new instance for each test, so each test starts from a fresh scene at
		// frame zero.
		Game.Build();
	}

	// Runs the commands, one a line, and returns what the game printed.
	static string Do (string commands) {
		StringWriter output = new StringWriter();
		// Standard output is redirected so both the status lines and the engine's reports land in
		// the returned text.
		Console.SetOut(output);
		Game.Run(new StringReader(commands));
		return output.ToString();
	}

	static PlayerScript Player { get { return Game.player.GetComponent<PlayerScript>(); } }

	static bool Active (string name) {
		return Game.Find(name).activeInHierarchy;
	}

	static string Collect (string shard) {
		// The goto puts the player on the shard first, since clicks from beyond the pickup
		// distance do nothing; then a second passes.
		return Do("goto " + shard + "\nclick " + shard + "\nwait 1");
	}

	static void CollectAll (string kind) {
		for (int i = 1; i <= 3; i++) Collect(kind + "Shard" + i);
	}

	// Both stars completed by clicks.
	static void CompleteStars () {
		// The dark wave brings the player to the light shards and the light wave back to the dark
		// ones; three clicks on each star then place its three shards.
		Do("enter DarkWave");
		CollectAll("Light");
		Do("enter LightWave");
		CollectAll("Dark");
		Do("goto LightStar\nclick LightStar\nclick LightStar\nclick LightStar\nclick DarkStar\nclick DarkStar\nclick DarkStar");
	}

	static void OpenGreyWorld () {
		CompleteStars();
		// The grey world opens between 4.4 and 4.54 s after the last placement, so five seconds is
		// enough.
		Do("wait 5");
	}

	[Fact]
	public void MenuAndReticle () {
		// Status lines are read at t = 5, 11 and 14, then after the key and the click; 632,352 and
		// 384,232 are (1280−16)/2, (720−16)/2 and (1280−512)/2, (720−256)/2 on the stub's 1280×720
		// screen.
		string[] status = Do("wait 5\nwait 6\nwait 3\nkey escape\nclick").Split('\n');
		Assert.EndsWith("cursor=locked drawn=reticle@632,352 controls@384,232", status[0]);
		Assert.EndsWith("drawn=reticle@632,352 headphones@384,232", status[1]);
		Assert.EndsWith("cursor=locked drawn=reticle@632,352", status[2]);
		Assert.Contains("cursor=free", status[3]);
		Assert.Contains("cursor=locked", status[4]);
	}

	[Fact]
	public void ClickStartsTheDarkWave () {
		Assert.Contains("animation DarkWave on DarkWave", Do("goto StartWaveTrigger\nclick StartWaveTrigger"));
	}

	[Fact]
	public void DarkWaveCarriesThePlayer () {
		string output = Do("enter DarkWave");
		Assert.Contains("Blinder shown\nDarkWorld active\nanimation idleWave on DarkWave", output);
		Assert.Equal(Player.darkWorldSpawn, Game.player.transform.position);
		Assert.True(Game.player.audio.enabled);
		Assert.True(Active("LightWorld"));
		// The light world stays active in the frame of the entry and is off within the next 0.1 s.
		Do("wait 0.1");
		Assert.False(Active("LightWorld"));
	}

	[Fact]
	public void NarrationOnEnteringTheDarkWorld () {
		Assert.Contains("sound introClip on DarkVoice", Do("enter DarkWave"));
		// The next line comes between 9.9 and 10.1 s after the entry, and helpClip about 5 s after
		// that.
		Assert.DoesNotContain("movingNewClip", Do("wait 9.9"));
		Assert.Contains("sound movingNewClip on DarkVoice", Do("wait 0.2"));
		Assert.DoesNotContain("helpClip", Do("wait 4.8"));
		Assert.Contains("sound helpClip on DarkVoice", Do("wait 0.2"));
		// Returning and entering again gives returnClip instead of the intro.
		Do("enter LightWave\nwait 1");
		Assert.Contains("sound returnClip on DarkVoice", Do("enter DarkWave"));
	}

	[Fact]
	public void WallPlaysItsSoundAndALine () {
		Do("enter DarkWave");
		Assert.Contains("sound wall on Wall\nsound hitWallClip on DarkVoice", Do("enter Wall"));
	}

	[Fact]
	public void LightShardsAreCollectedInTurn () {
		Do("enter DarkWave");
		string output = "";
		for (int i = 1; i <= 3; i++) {
			output = Collect("LightShard" + i);
			Assert.Contains("sound shard" + i + "Clip on DarkVoice", output);
			Assert.Contains("LightShard" + i + " destroyed", output);
			Assert.Equal(i, Player.lightShards);
		}
		Assert.Contains("animation LightWave on LightWave", output);
	}

	[Fact]
	public void LightWaveCarriesThePlayerBack () {
		Do("enter DarkWave\nwait 1");
		string output = Do("enter LightWave");
		Assert.Contains("Blinder hidden\nLightWorld active\nanimation idleWave on LightWave", output);
		Assert.Equal(Player.lightWorldSpawns[0], Game.player.transform.position);
		Assert.False(Game.player.audio.enabled);
		Assert.Contains("DarkWorld inactive", Do("wait 0.1"));
	}

	[Fact]
	public void SpawnSetterChoosesTheLightSpawn () {
		Do("enter SpawnSetter\nenter DarkWave\nenter LightWave");
		Assert.Equal(Player.lightWorldSpawns[1], Game.player.transform.position);
	}

	[Fact]
	public void ShardsArePlacedOnTheStarUntilItIsComplete () {
		CollectAll("Dark");
		for (int i = 0; i < 3; i++) {
			Assert.Contains("DarkStarSlot" + i + " shown", Do("goto DarkStar\nclick DarkStar"));
			Assert.Equal(2 - i, Player.darkShards);
		}
		// After 1.1 s the placed slots are hidden again and the star swaps for its completed form.
		string output = Do("wait 1.1");
		Assert.Contains("DarkStarSlot0 hidden", output);
		Assert.Contains("DarkStar hidden\nDarkStarCompleted shown", output);
		// Slot i = 2 keeps the offset (2 − 1, 1, 0) given in Star.
		Assert.Equal(new Vector3(1, 1, 0), Game.Find("DarkStarSlot2").transform.localPosition);
	}

	[Fact]
	public void TwoStarsOpenTheGreyWorld () {
		CompleteStars();
		// 4.4 s after the last click the grey world is still off; it opens within the next 0.14 s.
		Do("wait 4.4");
		Assert.False(Active("GreyWorld"));
		Do("wait 0.14");
		Assert.True(Active("GreyWorld"));
		Assert.Equal(Game.Find("CollisionPoint").transform.position, Game.Find("LightStar").transform.position);
		Assert.Equal(Game.Find("CollisionPoint").transform.position, Game.Find("DarkStar").transform.position);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Camera.main.backgroundColor);
		Assert.Equal(Player.greyWorldSpawn, Game.player.transform.position);
		// 1 is sin(π/2), the quaternion y of the half turn about y set as greyWorldRotation in
		// Build; the 4 is the decimal places compared.
		Assert.Equal(1f, Game.player.transform.rotation.y, 4);
		Assert.Contains("LightWorld inactive", Do("wait 0.1"));
	}

	[Fact]
	public void DarkPortalEndsTheGameInTheDark () {
		OpenGreyWorld();
		string output = Do("enter DarkPortal");
		Assert.Contains("Blinder shown\nDarkWorld active\nGreyWorld inactive\nsound farewellClip on DarkVoice", output);
		Assert.EndsWith("theEnd@384,232\n", output);
		Assert.Equal(Player.darkWorldSpawn, Game.player.transform.position);
		Assert.True(Game.player.audio.enabled);
	}

	[Fact]
	public void LightPortalEndsTheGameInTheLight () {
		OpenGreyWorld();
		string output = Do("enter LightPortal");
		Assert.Contains("LightWorld active\nGreyWorld inactive\nAltars destroyed", output);
		Assert.EndsWith("theEnd@384,232\n", output);
		Assert.Equal(new Vector3(0, 0, 60), Game.player.transform.position);
		Assert.False(Game.player.audio.enabled);
		Assert.Equal(new Color(1, 1, 1), Camera.main.backgroundColor);
	}

	[Fact]
	public void FootstepsLoopWhileWalkingFast () {
		Do("enter DarkWave");
		string output = Do("walk 6\nwait 1");
		// Two parts mean the clip started exactly once in a second of walking at speed 6.
		Assert.Equal(2, output.Split("sound footsteps on Player").Length);
		// Speed 4 stops it.
		Assert.Contains("stop footsteps on Player", Do("walk 4"));
	}

	// The rules the jobs rest on.

	[Fact]
	public void ClicksFromAfarDoNothing () {
		// Without a goto the player is at the origin, 5 from the trigger, beyond its pickup
		// distance of 3.
		Assert.DoesNotContain("animation", Do("click StartWaveTrigger"));
		Do("enter DarkWave");
		// Standing on LightShard1, the player is 10 away from LightShard2.
		Assert.DoesNotContain("destroyed", Do("goto LightShard1\nclick LightShard2\nwait 1"));
		Assert.Equal(0, Player.lightShards);
	}

	[Fact]
	public void NoShardOfTheStarsKindPlacesNothing () {
		CollectAll("Dark");
		// Dark shards can't be placed on the light star: nothing is shown and the count stays 3.
		Assert.DoesNotContain("shown", Do("goto LightStar\nclick LightStar\nwait 1.1"));
		Assert.Equal(3, Player.darkShards);
	}

	[Fact]
	public void CompletedStarIsCountedOnce () {
		CollectAll("Dark");
		// Two more clicks and five seconds after completion must not count the star again, so one
		// star alone never opens the grey world.
		Do("goto DarkStar\nclick DarkStar\nclick DarkStar\nclick DarkStar\nwait 1.1\nclick DarkStar\nclick DarkStar\nwait 5");
		Assert.False(Active("GreyWorld"));
	}

	[Fact]
	public void DarkWaveRepeatsAfterItsDelayFromTheLastReturn () {
		Do("enter DarkWave\nwait 20\nenter LightWave");
		// The 30 s delay runs from the return at about t = 20, not from the first wave.
		Assert.DoesNotContain("animation DarkWave", Do("wait 29.9"));
		Assert.Contains("animation DarkWave on DarkWave", Do("wait 0.2"));
	}

	[Fact]
	public void NoDarkWaveAfterTheThirdLightShard () {
		Do("enter DarkWave");
		CollectAll("Light");
		Do("enter LightWave");
		// After the third light shard no dark wave comes, even past the 30 s delay.
		Assert.DoesNotContain("animation DarkWave", Do("wait 31"));
	}

	[Fact]
	public void NoFootstepsWhileTheAudioIsOff () {
		// In the light world the footsteps source is still disabled from Build, so walking plays
		// nothing.
		Assert.DoesNotContain("footsteps", Do("walk 6\nwait 1\nwalk 0"));
	}
}
