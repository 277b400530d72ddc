/*
 * Runs the game's scripts end to end on the stubbed engine under xUnit. Each test registers the
 * example's scenes, loads one, drives it with the console's own commands, then checks globalvars
 * fields, HUD texts, button sprites and the lines the stubs print. The constructor clears stored
 * prefs, restores the time scale and advert support, and sends Console output to a fresh writer,
 * so Count sees only the current test's lines. Load runs one frame after loading, so Start has
 * reached each script before a test reads or sets its fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine is one shared world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the start's scenes and drives them with the start's commands, from no stored values.
public class GameTests
{
	/// <summary>
	/// Collects every line the stubs print (sounds, adverts, opened links, particle plays), and
	/// Count matches patterns against all of it.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		// Clears the in-memory values, so each test starts with no keys and GetInt gives 0; the
		// file changes only when Save runs.
		PlayerPrefs.DeleteAll();
		// Time.timeScale is static, so a pause left open by another test would otherwise keep
		// deltaTime near zero.
		Time.timeScale = 1;
		Advertisement.isSupported = true;
		Scenes.Register();
	}

	static void Load(string scene)
	{
		Engine.Load(scene);
		Engine.Frame();
	}

	static void Do(params string[] commands)
	{
		foreach (var command in commands) Scenes.Do(command);
	}

	/// <summary>
	/// GameObject.Find returns null for an inactive object, so this throws on a hidden one; tests
	/// that expect absence call GameObject.Find directly.
	/// </summary>
	static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	static globalvars G => Find<globalvars>("Main Camera");
	static string Shown(string name) => Find<UnityEngine.UI.Text>(name).text;
	static string SpriteOf(string name) => Find<UnityEngine.UI.Image>(name).sprite.name;
	/// <summary>
	/// A prefix such as "sound randomdrop" counts every numbered clip of that kind.
	/// </summary>
	int Count(string pattern) => Regex.Matches(output.ToString(), pattern).Count;

	[Fact]
	public void AdvertPlaysThenLoadsTheTitle()
	{
		Load(Scenes.First);
		Do("button SHOWADBUTTON");
		Assert.Equal(1, Count("advert plays"));
		Assert.Equal("titlefree", Application.loadedLevelName);
	}

	[Fact]
	public void AdvertScreenGoesStraightToTheTitleWhenUnsupportedNotReadyOrSkipped()
	{
		Advertisement.isSupported = false;
		Load(Scenes.First);
		Assert.Equal("titlefree", Application.loadedLevelName);
		Advertisement.isSupported = true;
		Load(Scenes.First);
		Advertisement.isInitialized = false;
		Do("button SHOWADBUTTON");
		Assert.Equal("titlefree", Application.loadedLevelName);
		Load(Scenes.First);
		Do("button SKIPBUTTON");
		Assert.Equal("titlefree", Application.loadedLevelName);
		Assert.Equal(0, Count("advert plays"));
	}

	[Fact]
	public void TitleLoadsTheGame()
	{
		Load("titlefree");
		Do("button PLAYBUTTON");
		Assert.Equal("dozer1", Application.loadedLevelName);
	}

	[Fact]
	public void GameStartsWithTwentyCoinsAndWritesMissingStoredValues()
	{
		Load("dozer1");
		Assert.Equal((20, 0), (G.coins, G.bank));
		Assert.True(PlayerPrefs.HasKey("muted") && PlayerPrefs.HasKey("highestcollect"));
	}

	[Fact]
	public void TapOnHitboxMovesTheDropPointAndDropsACoin()
	{
		Load("dozer1");
		// With half-height 3 over 600 pixels one pixel is 0.01 units, so 450, 550 gives world x
		// (450 - 400) * 0.01 = 0.5 and y (550 - 300) * 0.01 = 2.5; the ray meets HITBOX's face at
		// z -2.05 before the cabinet's at 4.5.
		Do("tap 450 550");
		Assert.Equal((19, "19"), (G.coins, Shown("COINSTEXT")));
		Assert.Equal(0.5f, GameObject.Find("COIN4DEPOSIT").transform.position.x, 3);
		Assert.Equal(0.5f, GameObject.Find("coin(Clone)").transform.position.x, 3);
		Assert.Equal(1, Count("sound randomdrop[1-4]"));
	}

	[Fact]
	public void NoCoinWithinDropspeedOffHitboxOverUiOrWithoutCoins()
	{
		Load("dozer1");
		// The second tap comes one frame after the first, within the drop delay, and 400, 150 maps
		// to y -1.5, which only the cabinet covers.
		Do("tap 400 550", "tap 400 550");
		Do("wait 0.3", "tap 400 150");
		// A button press also reads as a released tap for its frame, but with the pointer over UI,
		// so neither press may drop a coin; the one later tap makes 20 - 2 = 18.
		Do("wait 0.3", "tap 400 550", "wait 0.3", "button BUTTONPAUSE", "button BUTTONPAUSE");
		Assert.Equal(18, G.coins);
		G.coins = 0;
		Do("wait 0.3", "tap 400 550");
		Assert.Equal(2, Count("sound randomdrop"));
		Assert.False(Find<Renderer>("COIN4DEPOSIT").enabled);
	}

	[Fact]
	public void CoinOffASideIsLostAndOneInTheMiddleIsNot()
	{
		Load("dozer1");
		// Tap 400 drops at x 0 and tap 560 at x 1.6; the coin overlaps the win trigger only while
		// |x| < 0.9 + 0.1, and 1.2 seconds (60 frames) is enough to fall the 3.5 units from y 2.5
		// to y -1.
		Do("tap 400 550", "wait 1.2");
		Assert.Equal((1, 0), (G.gamecoinsdropped, G.totalcoinslost));
		Assert.Null(GameObject.Find("coin(Clone)"));
		Do("tap 560 550", "wait 1.2");
		Assert.Equal((2, 1), (G.gamecoinsdropped, G.totalcoinslost));
		Assert.Equal(1, Count("sound loseacoin"));
	}

	[Fact]
	public void HardImpactPlaysAShotAndASoftOneIsQuiet()
	{
		Load("dozer1");
		// Dropped at x 0.5 the coin meets the peg top after falling about 1.4 units, at roughly
		// 5.2 units a second, against the speed of 2 given to the hand-made collision below.
		Do("tap 450 550", "wait 0.6");
		Assert.Equal(1, Count("sound randomShot[1-8]"));
		Find<coincontroller>("coin(Clone)").OnCollisionEnter(new Collision { relativeVelocity = new Vector3(0, -2, 0) });
		Assert.Equal(1, Count("sound randomShot"));
	}

	[Fact]
	public void CoinThroughTheWinTriggerIsWon()
	{
		Load("dozer1");
		Do("tap 400 550", "wait 1.2");
		Assert.Equal((1, 1, 1), (G.gamecoinswon, G.totalcoinswon, G.bank));
		Assert.Equal(1, Count("sound randomSlide[1-4]"));
	}

	[Fact]
	public void SlideSoundsStopAfterNineAndEveryTenthAndTwentyFifthWinPlays()
	{
		Load("dozer1");
		(G.slidesoundsplayed, G.game10count, G.game20count) = (9, 9, 24);
		Find<slidesound>("WINTRIGGER").OnTriggerEnter();
		Assert.Equal((0, 1, 1, 0), (Count("randomSlide"), Count("sound random10[1-4]"), Count("sound random20"), Count("sound random50")));
		Do("wait 0.6");
		Assert.Equal(0, G.slidesoundsplayed);
	}

	[Fact]
	public void PusherMovesBackAndForthWithASoundAtEachEnd()
	{
		Load("dozer1");
		var pusher = Find<pusher1control>("PUSHER");
		float start = pusher.transform.position.z;
		// The tween runs 2 seconds each way with easeInOutQuad; 2.02 seconds is 101 frames, and 2
		// more seconds brings z back to its start.
		Do("wait 2.02");
		Assert.InRange(pusher.transform.position.z, pusher.pusherdistance - 0.01f, pusher.pusherdistance);
		Do("wait 2");
		Assert.InRange(pusher.transform.position.z, start - 0.01f, start + 0.01f);
		Assert.Equal(2, Count("sound move"));
	}

	[Fact]
	public void ReleasedStarFallsPaysTenAndGoesBackUp()
	{
		Load("dozer1");
		var star = Find<starcontroller>("STAR");
		star.randomMAX = 2;
		Do("wait 1.5");
		Assert.Equal((10, 1), (G.bank, G.totalstars));
		Assert.Equal((1, 1), (Count("sound random100"), Count("coinparticles plays")));
		(star.randomMAX, star.STARACTIVE) = (int.MaxValue, false);
		star.transform.position = new Vector3(0, -3, 0.37f);
		Do("wait 0.1");
		Assert.Equal(10, G.bank);
	}

	[Fact]
	public void HudFollowsCoinsAndBankAndShowsCollectWhenCoinsRunOut()
	{
		Load("dozer1");
		Assert.Null(GameObject.Find("COLLECTBUTTON"));
		(G.coins, G.bank) = (0, 7);
		Do("wait 0.1");
		Assert.Equal(("0", "7"), (Shown("COINSTEXT"), Shown("BANKTEXT")));
		Assert.NotNull(GameObject.Find("COLLECTBUTTON"));
	}

	[Fact]
	public void CollectTurnsTheBankIntoCoinsAndKeepsANewRecord()
	{
		Load("dozer1");
		(G.coins, G.bank) = (0, 30);
		Do("wait 0.1", "button COLLECTBUTTON");
		Assert.Equal((30, 0), (G.coins, G.bank));
		Assert.Equal((1, 1), (Count("sound highcollect"), Count("sound chaching")));
		Load("dozer1");
		Assert.Equal(30, G.highestcollect);
	}

	[Fact]
	public void CollectEqualToTheRecordIsNotSaved()
	{
		Load("dozer1");
		(G.coins, G.bank, G.highestcollect) = (0, 30, 30);
		Do("wait 0.1", "button COLLECTBUTTON");
		Assert.Equal((0, 0), (Count("sound highcollect"), PlayerPrefs.GetInt("highestcollect")));
	}

	[Fact]
	public void PauseMenuShowsStatisticsAndSlowsTimeUntilClosed()
	{
		Load("dozer1");
		(G.totalcoinswon, G.totalcoinslost, G.totalstars) = (4, 3, 2);
		Do("button BUTTONPAUSE");
		Assert.Equal(("4", "3", "2"), (Shown("TOTALCOINSTEXT"), Shown("TOTALCOINSLOSTTEXT"), Shown("TOTALSTARSTEXT")));
		Assert.Equal("play", SpriteOf("BUTTONPAUSE"));
		Assert.True(Time.timeScale < 0.001f);
		Do("button BUTTONPAUSE");
		Assert.Null(GameObject.Find("PAUSEPANEL"));
		Assert.Equal(("pause", 1f), (SpriteOf("BUTTONPAUSE"), Time.timeScale));
	}

	[Fact]
	public void MuteSilencesTheChannelAndIsKeptOverAReload()
	{
		Load("dozer1");
		Do("button BUTTONPAUSE", "button MUTEBUTTON");
		Assert.Equal(("muteon", 1), (SpriteOf("MUTEBUTTON"), PlayerPrefs.GetInt("muted")));
		Do("button BUTTONPAUSE", "tap 400 550");
		Assert.Equal(0, Count("sound"));
		Load("dozer1");
		Do("wait 0.1", "button BUTTONPAUSE");
		Assert.True(Find<audiomanager>("Main Camera").SFXCHANNEL.mute);
		Do("button MUTEBUTTON");
		Assert.Equal(("muteoff", 0), (SpriteOf("MUTEBUTTON"), PlayerPrefs.GetInt("muted")));
	}

	[Fact]
	public void ResetClearsTheHighestCollect()
	{
		Load("dozer1");
		G.saveHIGHESTCOLLECT(30);
		Do("button BUTTONPAUSE", "button RESETBUTTON");
		Assert.Equal((0, 0, "0"), (G.highestcollect, PlayerPrefs.GetInt("highestcollect"), Shown("HIGHESTCOLLECTTEXT")));
	}

	[Fact]
	public void LinksOpenGooglePlayOrAmazon()
	{
		Load("dozer1");
		Do("button BUTTONPAUSE", "button CLICKRATE");
		G.GOOGLE = false;
		Do("button CLICKRATE");
		Assert.Equal((1, 1), (Count("open https://play.google.com/store/apps/details"), Count("open http://www.amazon.co.uk/")));
	}

	[Fact]
	public void FpsCounterShowsTheFrameRate()
	{
		Load("dozer1");
		Do("wait 0.6");
		// Each frame lasts 0.02 seconds here, so the counter shows 1 / 0.02 = 50.
		Assert.Equal("50.00", Shown("FPS"));
	}

	[Fact]
	public void EveryRandomPickPlaysOneOfItsClips()
	{
		Load("dozer1");
		var audio = Find<audiomanager>("Main Camera");
		for (int i = 0; i < 200; i++)
		{
			audio.PLAYRANDOMSHOT();
			audio.PLAYRANDOMSLIDE();
			audio.PLAYRANDOM10();
			audio.PLAYRANDOMDROP();
		}
		// The newline right after the digit rejects a null clip, which prints "sound " alone, and
		// any number outside a clip's range, so 800 = 200 rounds of four picks means every pick
		// named an existing clip.
		Assert.Equal(800, Count("sound (randomShot[1-8]|randomSlide[1-4]|random10[1-4]|randomdrop[1-4])\n"));
	}

	[Fact]
	public void CounterResetsAndSharedLookups()
	{
		Load("dozer1");
		Do("tap 400 550");
		(G.pegsoundsplayed, G.coinsoundsplayed) = (3, 3);
		Find<peghit>("PEG").resetCounter();
		Find<coincontroller>("coin(Clone)").resetCounter();
		Assert.Equal((0, 0), (G.pegsoundsplayed, G.coinsoundsplayed));
		var audio = Find<audiomanager>("Main Camera");
		// The scripts' own references to globalvars and audiomanager must be the single instances
		// on the camera.
		Assert.All(new[] { (Find<mainupdate>("Main Camera").global, Find<mainupdate>("Main Camera").AUDIO), (Find<pusherhit>("PUSHER").global, Find<pusherhit>("PUSHER").AUDIO), (Find<peghit>("PEG").global, Find<peghit>("PEG").AUDIO) },
			pair => Assert.True(pair.Item1 == G && pair.Item2 == audio));
	}
}
