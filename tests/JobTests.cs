/*
 * Feeds command lines to Program and checks the printed logs and status lines. The tests cover
 * menu ads and buttons, the HUD clock and score, pause, restart, the level quotas and the stored
 * high score. Run resets the shared statics it knows, then loads the menu before each command
 * sequence. Tests set and read Constants directly where a level matters.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

//The scripts keep their state in statics
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	/// <summary>
	/// Status prefix while playing scene 1 at full speed and volume; the HUD labels follow it.
	/// </summary>
	const string Play = "scene 1, timeScale 1, volume 1";
	/// <summary>
	/// Four quotas joined by NextLevel clicks: 20+25+30+50 = 125 kills. At 15 points each (3 kills
	/// give 45), that is the 1875 checked below.
	/// </summary>
	const string LevelChain = "click play|kill 20|click NextLevel|kill 25|click NextLevel|kill 30|click NextLevel|kill 50";

	//Starts in the menu with that stored high score, runs the commands and gives back all that was printed
	static string Run(int highScore, string commands){
		// Debug.Log lines and each command's status go into this one writer, so their order can be
		// asserted.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// A pause or sound click in an earlier test would otherwise carry over; Time.time is not
		// reset.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		// Stored before the menu loads, so its Awake and Start see it.
		PlayerPrefs.SetInt("HighScore", highScore);
		Program.LoadLevel(0);
		foreach(string line in commands.Split('|')) output.WriteLine(Program.Command(line));
		return output.ToString();
	}

	static string LastLine(string output){
		// Trimming the final newline makes the last element the last status line.
		string[] lines = output.TrimEnd('\n').Split('\n');
		return lines[lines.Length - 1];
	}

	[Fact]
	public void MenuStartCachesAdShowsItAfterOneSecondAndResetsConstants(){
		Constants.userLevel = 3;
		// Two half-second frames move the clock one second, after which the interstitial shows;
		// loading the menu leaves userLevel at 0.
		string output = Run(300, "frame 0.5|frame 0.5");
		Assert.Equal(0, Constants.userLevel);
		Assert.StartsWith("Chartboost.cacheInterstitial MainMenu\nscene 0 loaded\nscene 0, timeScale 1, volume 1, HighScore 300\nChartboost.showInterstitial MainMenu\n", output);
	}

	[Fact]
	public void MenuShowsHighScoreOnlyOverTen(){
		// A stored 10 shows as 0, while 11 shows as is.
		Assert.EndsWith("HighScore 0\n", Run(10, "frame 0"));
		Assert.EndsWith("HighScore 11\n", Run(11, "frame 0"));
	}

	[Fact]
	public void PlayStartsSceneOneWithClockAtZero(){
		Assert.Equal(Play + ", Time 00:00, Score 0", LastLine(Run(0, "click play|frame 0")));
	}

	[Fact]
	public void ExitEndsTheProgram(){
		// Main reads "click exit", stops the loop and never reads "click play".
		Console.SetIn(new StringReader("click exit\nclick play\n"));
		Run(0, "frame 0");
		Program.Main();
		Assert.DoesNotContain("scene 1", Console.Out.ToString());
	}

	[Fact]
	public void RateOpensStoreAndSoundButtonsSetVolume(){
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", Run(0, "click rate"));
		// As the two asserts read, SoundON leaves volume 0 and SoundOFF brings it back to 1.
		string output = Run(0, "click SoundON|click SoundOFF");
		Assert.Contains("\nscene 0, timeScale 1, volume 0, HighScore 0\n", output);
		Assert.Equal("scene 0, timeScale 1, volume 1, HighScore 0", LastLine(output));
	}

	[Fact]
	public void BackKeyShowsQuitPanelAndAsksForAds(){
		string output = Run(0, "frame 0|key Escape");
		// Everything printed before the ads call lacks QuitPanel, so the panel appears only in the
		// Escape frame.
		Assert.DoesNotContain("QuitPanel", output.Split("Ads.ShowAds")[0]);
		Assert.EndsWith("Ads.ShowAds\nscene 0, timeScale 1, volume 1, HighScore 0, QuitPanel\n", output);
	}

	[Fact]
	public void HudShowsScoreAndClock(){
		// 249.7 s is 4 min 9.7 s; the clock drops the fraction and shows 04:09.
		Assert.Equal(Play + ", Time 04:09, Score 45", LastLine(Run(0, "click play|kill 3|frame 249.7")));
	}

	[Fact]
	public void PauseStopsTheClockAndResumeRestartsIt(){
		// While paused, "frame 5" leaves the clock at 00:01, so both status lines match; after
		// Resume one more second gives 00:02.
		string output = Run(0, "click play|frame 1|click Pause|frame 5|click Resume|frame 1");
		Assert.Contains("\nscene 1, timeScale 0, volume 1, PausePanel, Time 00:01, Score 0\nscene 1, timeScale 0, volume 1, PausePanel, Time 00:01, Score 0\n", output);
		Assert.Equal(Play + ", Time 00:02, Score 0", LastLine(output));
	}

	[Fact]
	public void RestartClearsKillsAndShowsInterstitial(){
		string output = Run(0, "click play|kill 5|click Restart|frame 0");
		Assert.Contains("Ads.ShowInterstitial\nEventsRegistered\nscene 1 loaded", output);
		Assert.Equal(Play + ", Time 00:00, Score 0", LastLine(output));
	}

	[Fact]
	public void MainMenuButtonLoadsMenuAndShowsInterstitial(){
		string output = Run(0, "click play|click MainMenu");
		Assert.Contains("Ads.ShowInterstitial\nChartboost.cacheInterstitial MainMenu\nscene 0 loaded", output);
		Assert.Equal("scene 0, timeScale 1, volume 1, HighScore 0", LastLine(output));
	}

	[Fact]
	public void LevelsRunThroughAllFourQuotasAndPlayAgainStartsOver(){
		// 20 kills finish level one: 300 points, timeScale 0 and LevelFinishPanel shown.
		Assert.EndsWith("scene 1, timeScale 0, volume 1, LevelFinishPanel, Time 00:00, Score 300\n", Run(0, "click play|kill 20"));
		//The next quota counts only the kills since the checkpoint
		Assert.Equal("scene 2, timeScale 1, volume 1, Time 00:00, Score 660", LastLine(Run(0, "click play|kill 20|click NextLevel|kill 24")));
		string output = Run(0, LevelChain);
		Assert.Equal(3, Constants.userLevel);
		Assert.Matches("(?s)scene 1 loaded.*scene 2 loaded.*scene 2 loaded.*scene 1 loaded.*Level Done", output);
		Assert.Equal("scene 1, timeScale 0, volume 1, GameFinishPanel, Time 00:00, Score 1875, GameFinishScore 1875, GameFinishHighScore 1875", LastLine(output));
		// PlayAgain reloads scene 1 with score 0 and userLevel back to 0.
		Assert.Equal(Play + ", Time 00:00, Score 0", LastLine(Run(0, LevelChain + "|click PlayAgain|frame 0")));
		Assert.Equal(0, Constants.userLevel);
	}

	[Fact]
	public void GameOverByEnemyStoresHighScore(){
		Assert.Equal(Play + ", Time 00:00, Score 180", LastLine(Run(0, "click play|kill 12|touch Untagged")));
		// Any tag but Enemy changes nothing; Enemy stops time, shows the game-over panel and
		// stores 180.
		Assert.Equal("scene 1, timeScale 0, volume 1, Time 00:00, Score 180, GameOverPanel, HighScore 180, NewScore 180", LastLine(Run(0, "click play|kill 12|touch Enemy")));
		Assert.Equal(180, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void HighScoreNeverFalls(){
		// A stored 300 beats 15 and 5000 beats 1875, so the larger value stays.
		Assert.EndsWith("GameOverPanel, HighScore 300, NewScore 15", LastLine(Run(300, "click play|kill 1|touch Enemy")));
		Assert.EndsWith("GameFinishScore 1875, GameFinishHighScore 5000", LastLine(Run(5000, LevelChain)));
	}
}
