/*
 * Each test builds a level through Program and drives it with typed commands, checking status
 * lines, live objects and captured console output. The tests share statics and the score.pref file
 * in the working folder, so every test resets what it relies on first.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that no two tests run at once over the game's statics.
public class JobTests
{
	/// <summary>
	/// Receives all console text, including the ad and sound lines the stubs print.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts with empty output, registered
	/// builders, time running and no quit flag.
	/// </summary>
	public JobTests()
	{
		System.Console.SetOut(output);
		Program.Register();
		Time.timeScale = 1;
		Engine.quit = false;
	}

	/// <summary>
	/// The best score is saved before loading, and one frame runs Start. The status after that
	/// frame is returned.
	/// </summary>
	static string Load(string level, int best = 0)
	{
		PlayerPrefs.SetInt("score", best);
		Application.LoadLevel(level);
		return Program.Do("wait 0");
	}

	static Enemy_Script_bird FirstBird() => Program.Live<Enemy_Script_bird>().First();

	[Fact]
	public void LobbyShowsTheSavedBestOrZero()
	{
		Assert.Contains("text_score=7", Load("Robby", 7));
		// With the file gone, GetInt falls back to 0.
		File.Delete("score.pref");
		Assert.Contains("text_score=0", Program.Do("wait 0"));
	}

	[Fact]
	public void LobbyButtonGoesToTheGame()
	{
		Load("Robby");
		Assert.StartsWith("Game state=0", Program.Do("play"));
	}

	[Fact]
	public void BackInTheLobbyQuits()
	{
		Assert.DoesNotContain("quit", Load("Robby"));
		Assert.EndsWith(" quit", Program.Do("back"));
	}

	[Fact]
	public void GameSpawnsEveryRegentimeWhileRunningOnlyAndShowsTheScore()
	{
		Load("Game");
		// 1.9 s is 95 frames, just short of the 2 s regentime. Another 0.2 s crosses it, and
		// exactly one bird is expected.
		Assert.EndsWith("birds=", Program.Do("wait 1.9"));
		Program.Do("wait 0.2");
		Assert.Single(Program.Live<Enemy_Script_bird>());
		Game.score = 3;
		Assert.Contains("text_score=3", Program.Do("pause"));
		// Paused, timeScale is 0, so Engine.time stands still and no further bird is expected.
		Program.Do("wait 5");
		Assert.Single(Program.Live<Enemy_Script_bird>());
	}

	[Fact]
	public void BirdsMoveAndHopWhileRunningAndFreezeOtherwise()
	{
		Load("Game");
		Program.Do("wait 2.1");
		var bird = FirstBird();
		float x = bird.transform.position.x;
		Program.Do("wait 1");
		// One second is 50 frames, so x is expected to move 50 times speed. The velocity is
		// expected to hold exactly one hop of addpower.
		Assert.Equal(x + 50 * bird.speed, bird.transform.position.x, 3);
		Assert.Equal(bird.addpower, bird.rigidbody.velocity.y);
		Program.Do("pause");
		x = bird.transform.position.x;
		Program.Do("wait 2");
		Assert.Equal(x, bird.transform.position.x);
		Assert.Equal(bird.addpower, bird.rigidbody.velocity.y);
	}

	[Fact]
	public void TapScoresOncePlaysTheDeathSoundAndTheBirdGoesHalfASecondLater()
	{
		Load("Game");
		Program.Do("wait 2.1");
		var bird = FirstBird().gameObject;
		Assert.Contains("text_score=1", Program.Do("tap"));
		// A second tap on the same bird must not score again.
		Assert.Contains("text_score=1", Program.Do("tap"));
		Assert.Contains("sound: mon_die", output.ToString());
		// The bird is expected to leave Engine.objects between 0.4 s (20 frames) and 0.5 s after
		// the tap.
		Program.Do("wait 0.4");
		Assert.Contains(bird, Engine.objects);
		Program.Do("wait 0.1");
		Assert.DoesNotContain(bird, Engine.objects);
	}

	[Fact]
	public void LiveBirdInTheDieboxEndsTheRoundAndSavesTheBest()
	{
		Load("Game", 0);
		Program.Do("wait 2.1");
		Program.Do("tap");
		// Seven seconds is expected to carry the bird from x=-5 into the diebox. That ends the
		// round with only the score panel shown and 1 saved over 0.
		Assert.Contains("state=9 text_score=1 label_score=1 label_maxscore=0 panels=UI_INSCORE", Program.Do("wait 7"));
		Assert.Equal(1, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void TappedBirdInTheDieboxGoesOnAndALowerScoreKeepsTheBest()
	{
		Load("Game", 5);
		Program.Do("wait 2.1");
		var bird = FirstBird();
		Program.Do("tap");
		// Placing the tapped bird on the diebox must leave the round running.
		bird.transform.position = new Vector3(5, 0, 0);
		Assert.Contains("state=0", Program.Do("wait 0"));
		Assert.Contains("state=9 text_score=1 label_score=1 label_maxscore=5", Program.Do("wait 7"));
		Assert.Equal(5, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartsIt()
	{
		Load("Game");
		Assert.Contains("state=4 text_score=0 label_score= label_maxscore= panels=UI_INPAUSE ", Program.Do("pause"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("state=0 text_score=0 label_score= label_maxscore= panels=UI_INGAME ", Program.Do("resume"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartReloadsTheGameAndMainGoesToTheLobbyWithTimeRunning()
	{
		Load("Game");
		Program.Do("wait 2.1");
		Program.Do("tap");
		Program.Do("pause");
		var status = Program.Do("restart");
		Assert.StartsWith("Game state=0 text_score=0", status);
		Assert.EndsWith("birds=", status);
		Assert.Equal(1, Time.timeScale);
		Program.Do("pause");
		Assert.StartsWith("Robby", Program.Do("main"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LobbyPlacesTheBanner()
	{
		Load("Robby");
		Assert.Contains("admob: init YOUR_ADMOB_BANNER_ID\nadmob: banner smartBanner at BottomCenter", output.ToString());
	}

	[Theory]
	[InlineData("Game")]
	[InlineData("TestAD")]
	public void InterstitialIsRequestedAndShownOnce(string level)
	{
		Load(level);
		Program.Do("wait 1");
		Assert.Equal("admob: interstitial requested YOUR_ADMOB_INTERSTITIAL_ID\nadmob: interstitial shown\n", output.ToString());
	}

	[Fact]
	public void ViewportFollowsBothCornersSeenFromTheMainCamera()
	{
		// Through the main camera at 50 pixels per unit (500 / 10), the corners map to screen
		// points (100,400) and (300,100). As fractions of 1000x500, these give the expected rect.
		Assert.Contains("view=Rect { x = 0.1, y = 0.2, width = 0.2, height = 0.6 } size=0.6", Load("Viewport"));
		Application.LoadLevel("Viewport");
		// Without a bottom-right corner, the camera is expected to keep its default rect and size.
		Program.Live<UIViewport>().Single().bottomRight = null;
		Assert.Contains("view=Rect { x = 0, y = 0, width = 1, height = 1 } size=5", Program.Do("wait 0"));
	}
}
