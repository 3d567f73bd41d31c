using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AssemblyCSharp;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game in the "car" scene that the start lays out, one frame in.</summary>
public class GameTests
{
	/// <summary>
	/// Receives all Console output once the constructor redirects it; said empties it, so each read
	/// covers only the lines since the previous read.
	/// </summary>
	StringWriter output = new StringWriter();
	/// <summary>
	/// The printout of loading and the first frame, including the ad requests, which later reads no
	/// longer contain.
	/// </summary>
	string started;

	public GameTests()
	{
		// PlayerPrefs keeps values for the whole run, so the mute and restart states saved by an
		// earlier test are cleared first.
		PlayerPrefs.DeleteAll();
		// A test that pauses leaves timeScale at 0, which would make deltaTime 0 and stop all
		// motion in this test.
		Time.timeScale = 1;
		Engine.quit = false;
		Console.SetOut(output);
		Program.start();
		Program.run("frames 1");
		started = said();
	}

	/// <summary>What the game printed since the last call.</summary>
	string said()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so this is true only for an object that is in the
	/// scene and active.
	/// </summary>
	static bool shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>
	/// SoundManager.instance is set in Awake, so after a reload these read the new scene's sources.
	/// </summary>
	static AudioSource music { get { return SoundManager.instance.backgroundmusic; } }

	static AudioSource sound { get { return SoundManager.instance.GameSound; } }

	/// <summary>
	/// The obstacle takes two bullet hits before it scores and explodes, as TheLastBulletHit
	/// checks.
	/// </summary>
	static void explode()
	{
		Program.run("hit obstacle");
		Program.run("hit obstacle");
	}

	// Game flow

	[Fact]
	public void StartOpensOnTheMenuAndStartsTheAds()
	{
		Assert.True(shown("MainMenu") && shown("MainMenuObjects") && shown("car"));
		Assert.False(shown("GAmePLay") || shown("pausemenuepannel") || shown("quitmenu") || shown("manager"));
		foreach (string line in new[] { "Unity Ads started", "Heyzap interstitial fetched", "StartApp ad loaded", "banner unexpected_platform at Top shown", "interstitial unexpected_platform requested" })
			Assert.Contains(line, started);
	}

	[Fact]
	public void PlayStartsTheGameFromTheSavedSoundStates()
	{
		PlayerPrefs.SetInt("musicstate", 1);
		// Set to 0 first, so the check below shows that play sets it back to 1.
		Time.timeScale = 0;
		Program.run("EventManager playbtnclick");
		Assert.Equal(1, Time.timeScale);
		Assert.True(shown("GAmePLay") && shown("car") && shown("manager"));
		Assert.False(shown("MainMenu") || shown("MainMenuObjects") || shown("quitmenu"));
		Assert.True(GameObject.Find("car").GetComponent<PlayerMovement>().enabled && GameObject.Find("power").GetComponent<Power>().enabled);
		Assert.True(music.isPlaying && music.mute && sound.isPlaying && !sound.mute);
	}

	[Fact]
	public void EscapePausesAndUnpausesPlay()
	{
		// Music is saved as playing and sound as muted, so the second Escape must restore
		// different states to the two sources.
		PlayerPrefs.SetInt("musicstate", 0);
		PlayerPrefs.SetInt("soundstate", 1);
		Program.run("EventManager playbtnclick");
		Program.run("key Escape");
		Assert.Contains("Unity Ads ad shown", said());
		Assert.True(shown("pausemenuepannel") && !shown("GAmePLay") && music.mute && sound.mute);
		Program.run("key Escape");
		Assert.True(!shown("pausemenuepannel") && shown("GAmePLay") && !music.mute && sound.mute);
	}

	[Fact]
	public void UnpausingWithNoSavedStateUnmutesBoth()
	{
		// No mute state has been saved since DeleteAll, yet both sources must come back unmuted.
		Program.run("EventManager playbtnclick");
		Program.run("key Escape");
		Program.run("EventManager UnpauseGame");
		Assert.True(shown("GAmePLay") && !music.mute && !sound.mute);
	}

	[Fact]
	public void EscapeOnTheMenuTogglesTheQuitPrompt()
	{
		Program.run("key Escape");
		Assert.Contains("StartApp ad shown", said());
		Assert.Equal(0, Time.timeScale);
		Assert.True(shown("quitmenu") && music.mute && sound.mute);
		Assert.False(shown("MainMenu") || shown("MainMenuObjects") || shown("car") || shown("GAmePLay"));
		Program.run("key Escape");
		Assert.True(shown("MainMenu") && !shown("quitmenu"));
	}

	[Theory]
	[InlineData("EventManager quitbtnclick")]
	[InlineData("Ads Restart")]
	public void QuitEndsTheApplication(string click)
	{
		// Application.Quit only sets Engine.quit, which Main's loop checks.
		Program.run(click);
		Assert.True(Engine.quit);
	}

	[Theory]
	[InlineData("Menuclick")]
	[InlineData("homebtnclick")]
	[InlineData("NoBtnClick")]
	public void BackToTheMenuReloadsTheScene(string click)
	{
		EventManager before = EventManager.instance;
		Program.run("EventManager playbtnclick");
		Program.run("EventManager " + click);
		// The click's EndFrame already builds the new scene; this frame also runs Start on its
		// scripts before the checks.
		Program.run("frames 1");
		// A different EventManager instance shows that the scene was rebuilt, not just that the
		// panels were switched.
		Assert.NotSame(before, EventManager.instance);
		Assert.True(shown("MainMenu") && !shown("GAmePLay"));
		Assert.False(GameObject.Find("car").GetComponent<PlayerMovement>().enabled);
	}

	[Theory]
	[InlineData("soundbtntap", "musicstate", "musicoffbutton", true)]
	[InlineData("soundbtn1tap", "soundstate", "soundoffbutton", false)]
	public void TogglesMuteSaveAndShowTheOffButton(string click, string state, string button, bool isMusic)
	{
		AudioSource source = isMusic ? music : sound;
		Program.run("EventManager " + click);
		Assert.True(source.mute && shown(button));
		Assert.Equal(1, PlayerPrefs.GetInt(state));
		Program.run("EventManager " + click);
		Assert.True(!source.mute && !shown(button));
		Assert.Equal(0, PlayerPrefs.GetInt(state));
	}

	[Fact]
	public void RestartGoesStraightIntoPlayOnce()
	{
		Program.run("EventManager playbtnclick");
		Program.run("EventManager Restart");
		Program.run("frames 1");
		Assert.True(shown("GAmePLay") && !shown("MainMenu"));
		// Reading 0 shows the restart value was cleared once it was used, so the later home click
		// lands on the menu and not in play again.
		Assert.Equal(0, PlayerPrefs.GetInt("restart"));
		Program.run("EventManager homebtnclick");
		Program.run("frames 1");
		Assert.True(shown("MainMenu") && !shown("GAmePLay"));
	}

	[Fact]
	public void ShareSendsTheTitleAndStoreAddress()
	{
		Program.run("EventManager share");
		Assert.Matches(@"^Share: \w.* https://play\.google\.com/store/apps/details\?id=\w", said());
	}

	[Fact]
	public void MoreAppsOpensTheDevelopersStorePage()
	{
		Program.run("EventManager moreapps");
		Assert.Matches(@"^Open https://play\.google\.com/store/apps/developer\?id=\w", said());
	}

	// Play field

	[Fact]
	public void OncomingTrafficDrivesTowardTheCameraAndIsRemovedBehindIt()
	{
		GameObject car = GameObject.Find("oncoming");
		float speed = car.GetComponent<EnemyMOvement>().speed;
		Assert.InRange(speed, 6, 15);
		// The velocity comes from the same speed and points toward negative z; each frame moves
		// the car by velocity times deltaTime.
		Assert.Equal(-speed, car.GetComponent<Rigidbody>().velocity.z);
		float z = car.transform.position.z;
		Program.run("frames 10");
		Assert.True(car.transform.position.z < z);
		// Eleven frames have run, one in the constructor and ten here, at speed × deltaTime × 500
		// degrees each; at speed 10 that is 10 × 0.02 × 500 × 11 = 1100, checked to one decimal.
		Assert.Equal(speed * Engine.frameTime * 500 * 11, GameObject.Find("wheel1").transform.eulerAngles.x, 1);
		// Starting at z 50 with a speed of at least 6, 511 frames of 0.02 s move the car at least
		// 6 × 10.22 ≈ 61 units, to about z −11, past the camera at the origin.
		Program.run("frames 500");
		Assert.False(shown("oncoming"));
		Assert.Contains("Game Over", said());
	}

	[Fact]
	public void FrozenTimeStopsTraffic()
	{
		// Escape on the menu sets timeScale to 0, so Frame's deltaTime is 0 and velocity adds
		// nothing to the position.
		Program.run("key Escape");
		float z = GameObject.Find("oncoming").transform.position.z;
		Program.run("frames 10");
		Assert.Equal(z, GameObject.Find("oncoming").transform.position.z);
	}

	[Fact]
	public void TrafficAheadMovesAwayAndIsRemovedBehindTheCamera()
	{
		GameObject car = GameObject.Find("ahead");
		// 0.8 × 25 = 20 units per second away from the camera, compared to four decimals.
		Assert.Equal(0.8f * 25, car.GetComponent<Rigidbody>().velocity.z, 4);
		// Placed just behind the camera, so one frame is enough for the removal check.
		car.transform.position = new Vector3(2, 0, -1);
		Program.run("frames 1");
		Assert.False(shown("ahead"));
	}

	[Fact]
	public void TheLastBulletHitScoresAndExplodes()
	{
		int score = StaticClass.score;
		Program.run("hit obstacle");
		Assert.Equal(score, StaticClass.score);
		Program.run("hit obstacle");
		Assert.Equal(score + 1, StaticClass.score);
		Assert.False(shown("obstacle"));
		// One bullet was made for each hit, and exactly one of the two is still in the scene.
		Assert.Single(Engine.objects, g => g.tag == "bullet");
		// The obstacle stood at (0, 0, 10), so the explosion appears 2 units above it.
		Assert.Equal("(0.0, 2.0, 10.0)", GameObject.Find("Explosion(Clone)").transform.position.ToString());
	}

	[Fact]
	public void OnlyBulletsHitTheObstacle()
	{
		int score = StaticClass.score;
		// A hit from an untagged object must not count toward the two hits, so the one bullet hit
		// after it still scores nothing.
		Program.hit(GameObject.Find("obstacle"), new GameObject("rock"));
		Program.run("hit obstacle");
		Assert.Equal(score, StaticClass.score);
		Assert.True(shown("rock"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(null)]
	public void AnExplosionUnmutesTheGameSoundForItsClip(int? state)
	{
		if (state != null)
			PlayerPrefs.SetInt("soundstate", state.Value);
		sound.mute = true;
		explode();
		Program.run("frames 2");
		Assert.True(shown("Explosion(Clone)") && !sound.mute);
		// The clip lasts 1 second, which is 50 frames at 0.02 s each; with the two frames already
		// run, the explosion has had 52.
		Program.run("frames 50");
		Assert.False(shown("Explosion(Clone)"));
	}

	[Fact]
	public void AnExplosionWithSoundOffGoesOnItsFirstFrame()
	{
		// With sound saved as muted, the explosion goes on its first frame and the game sound
		// stays muted.
		PlayerPrefs.SetInt("soundstate", 1);
		explode();
		Program.run("frames 1");
		Assert.False(shown("Explosion(Clone)"));
		Assert.True(sound.mute);
	}

	// Ads

	[Fact]
	public void TheBannerIsTargetedAndCanBeHiddenAndShown()
	{
		// Each builder call adds one item in call order, joined with commas, so the expected text
		// follows the order in which the banner's request was built.
		Assert.Contains("banner unexpected_platform at Top requested: test device SIMULATOR, test device 0123456789ABCDEF0123456789ABCDEF, keyword game, gender Male, birthday 1985-01-01, child directed False, color_bg 9B30FF", started);
		Program.run("Ads HideBanner");
		Assert.Contains("at Top hidden", said());
		Program.run("Ads ShowBanner");
		Assert.Contains("at Top shown", said());
		Program.run("EventManager homebtnclick");
		Program.run("frames 1");
		// Going home reloads the scene, which destroys the old banner before the new scene
		// requests a new one.
		Assert.Matches("banner unexpected_platform at Top destroyed\r?\n.*banner unexpected_platform at Top requested", said());
	}

	[Fact]
	public void OneInterstitialIsKeptAndAShownOneIsRequestedAgain()
	{
		// A second load after the constructor's; only one InterstitialAdShow object may remain
		// afterwards.
		Program.start();
		Program.run("frames 1");
		Assert.Single(Engine.objects, g => g.GetComponent<InterstitialAdShow>() != null);
		said();
		Program.run("Ads ShowInterstitial");
		// The stub's Show raises OnAdClosed at once, so destroying the ad and requesting it again
		// both happen within this one command.
		Assert.Matches("interstitial unexpected_platform shown\r?\n.*interstitial unexpected_platform destroyed\r?\n.*interstitial unexpected_platform requested", said());
	}

	[Fact]
	public void AnInterstitialNotLoadedIsNotShown()
	{
		// Replaces the private interstitial field by reflection with an ad that never had LoadAd
		// called, so IsLoaded is false; renaming that field breaks this line with a null
		// reference.
		typeof(InterstitialAdShow).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(InterstitialAdShow.Instance, new InterstitialAd("loading"));
		Program.run("Ads ShowInterstitial");
		Assert.Equal("", said());
	}

	[Fact]
	public void AFailedLoadIsPrintedAndRequestedAgain()
	{
		// Called directly with a null sender, because the stub never raises OnAdFailedToLoad.
		InterstitialAdShow.Instance.HandleInterstitialFailedToLoad(null, new AdFailedToLoadEventArgs { Message = "No fill" });
		Assert.Matches("interstitial unexpected_platform requested.*\r?\n.*with message: No fill", said());
	}

	[Fact]
	public void TheOtherNetworksShowTheirAds()
	{
		ShowAds.ShowStartApp();
		ShowAds.ShowUnityadd();
		ShowAds.ShowHeyzapp();
		Program.run("Ads fetch");
		// The whole printout is compared line by line in order, so any extra line from these calls
		// fails the test.
		Assert.Equal(new[] { "StartApp ad shown", "StartApp ad loaded", "Unity Ads ad shown", "Heyzap interstitial shown", "Heyzap started for YOUR_HEYZAP_PUBLISHER_ID", "Heyzap interstitial fetched" },
			said().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}
}
