/*
 * Walks the screens around play (logo, title, options, credits, level select, loading and retry)
 * through host commands, checking scene numbers, PlayerPrefs, drawn GUI labels and the printed
 * sound and ad lines. The logo gives way to the title, scene 1, about 3.5 s after start, so most
 * tests begin with that wait; the other screens are scenes 2, 4, 5, 6 and 10.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1-6, 14, 17 and 18: the screens around the levels.
public class MenuTests {

	[Fact]
	public void LogoWaitsRisesAndOpensTheTitleWithTheDirectorsKept(){
		Play play = new Play();
		play.Do("wait 0.02");
		GameObject audio = GameObject.FindGameObjectWithTag("AudioDirector");
		GameObject ads = GameObject.FindGameObjectWithTag("AdDirector");
		play.Do("wait 1.96");
		Assert.Equal(1f, Play.Find("logo").transform.position.y);
		play.Do("wait 1.5");
		Assert.Equal(1, play.Scene);
		// The directors found during the logo are still the only ones once the title has loaded,
		// so the load keeps them and adds no copies.
		Assert.Same(audio, GameObject.FindGameObjectsWithTag("AudioDirector").Single());
		Assert.Same(ads, GameObject.FindGameObjectsWithTag("AdDirector").Single());
		Assert.Equal(1, play.Count("sound titleScreenMusic 1"));
	}

	[Fact]
	public void TitleButtonsOpenTheirScenesWithIgnitionWhileTheCameraCircles(){
		Play play = new Play();
		play.Do("wait 3.5");
		Transform camera = Play.Find("camera").transform;
		Vector3 start = camera.position;
		play.Do("wait 1");
		Vector3 toTarget = (Play.Find("target").transform.position - camera.position).normalized;
		Assert.True(Vector3.Distance(start, camera.position) > 2);
		Assert.True(Vector3.Dot(camera.rotation * Vector3.forward, toTarget) > 0.999f);
		Assert.True(Play.Drawn("Lornebex - 2014 - All rights reserved."));
		Rect[] row = new[] { "startgame", "options", "credits" }.Select(b => GUI.drawn.First(c => c.text == b).rect).ToArray();
		Assert.True(row[1].x >= row[0].x + row[0].width && row[2].x >= row[1].x + row[1].width);
		foreach(var (button, scene) in new[] { ("options", 4), ("credits", 2), ("startgame", 5) }){
			play.Do("click " + button);
			Assert.Equal(scene, play.Scene);
			play.Do("wait 0.1", "click backButton", "wait 0.1");
			Assert.Equal(1, play.Scene);
		}
		// Each of the three round trips sounds the ignition twice, once for the button and once
		// for back: 3 × 2 = 6.
		Assert.Equal(6, play.Count("sound ignitionAudio 1"));
	}

	[Fact]
	public void OptionsTurnSoundOffAndOnAndResetDataOnlyAfterTheConfirm(){
		Play play = new Play();
		play.Do("wait 3.5", "click options", "wait 0.1", "click soundOn");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Contains("sound ignitionAudio 0", play.lines);
		play.Do("wait 0.1", "click soundOff");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		// Turning sound back off leaves the listener's volume at 1.
		Assert.Equal(1f, AudioListener.volume);

		PlayerPrefs.SetInt("level01", 1);
		PlayerPrefs.SetFloat("level02-highscore", 4);
		play.Do("click reset", "wait 0.1");
		// The reset button only opens a confirmation; clicking the confirmation's text clears both
		// completion flags and high scores.
		Assert.Equal(1, PlayerPrefs.GetInt("level01"));
		play.Do("click Click here to confirm the action RESET DATA.");
		Assert.Equal(0, PlayerPrefs.GetInt("level01"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("level02-highscore"));
		play.Do("wait 0.1", "click backButton");
		Assert.Equal(1, play.Scene);
	}

	[Fact]
	public void CreditsGoBackAndUnlockEverythingOnlyAtThe21stTap(){
		Play play = new Play();
		play.Do("wait 3.5", "click credits", "wait 0.1");
		for(int i = 0; i < 20; i++){
			play.Do("click 25 25");
		}
		// Twenty taps at (25, 25) unlock nothing; the 21st sets all four levels and noads to 1.
		Assert.Equal(0, PlayerPrefs.GetInt("level04"));
		Assert.Equal(0, PlayerPrefs.GetInt("noads"));
		play.Do("click 25 25");
		Assert.All(new[] { "level01", "level02", "level03", "level04", "noads" }, key => Assert.Equal(1, PlayerPrefs.GetInt(key)));
		play.Do("click backButton");
		Assert.Equal(1, play.Scene);
	}

	[Fact]
	public void LevelSelectShowsTheLevelsKeepsLockedOnesShutAndOpensTheChosenOne(){
		Play play = new Play();
		PlayerPrefs.SetFloat("level01-highscore", 3);
		play.Do("wait 3.5", "click startgame", "wait 0.1");
		Assert.True(Play.Drawn("Green Hills\nHightscore: 3\nGoal: 5 Stars"));
		Assert.True(Play.Drawn("Downtown\nHightscore: 0\nGoal: 20 Stars"));
		play.Do("click levelTwo", "wait 0.1");
		Assert.Equal(5, play.Scene);
		// levelTwo is locked while level01 is 0, so the click keeps the level select open and
		// stores no level.
		Assert.Equal(0, PlayerPrefs.GetInt("currentLevel"));
		play.Do("click backButton");
		Assert.Equal(1, play.Scene);

		PlayerPrefs.SetInt("level01", 1);
		play.Do("wait 0.1", "click startgame", "wait 0.1", "click levelTwo");
		Assert.Equal(7, PlayerPrefs.GetInt("currentLevel"));
		// Once level01 is 1, levelTwo stores scene 7 and opens loading, scene 6.
		Assert.Equal(6, play.Scene);
	}

	[Fact]
	public void LoadingShowsItsLabelAndOpensTheStoredLevelAfterOneSecond(){
		Play play = new Play();
		play.Do("wait 0.1");
		PlayerPrefs.SetInt("currentLevel", 8);
		Engine.LoadLevel(6);
		play.Do("wait 0.98");
		Assert.True(Play.Drawn("Loading..."));
		// Just before 1 s the loading screen is still up; 0.06 s later the stored scene 8 has
		// opened.
		Assert.Equal(6, play.Scene);
		play.Do("wait 0.06");
		Assert.Equal(8, play.Scene);
	}

	[Fact]
	public void RetryScreenShowsTheInterstitialRetriesTheLevelOrGoesBackToTheTitle(){
		Play play = new Play();
		play.LevelOne();
		AdDirector.GetScript().adAfterRetries = 0;
		play.GameOver();
		Assert.Equal(10, play.Scene);
		play.Do("wait 0.1");
		Assert.Contains("ad interstitial shown ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", play.lines);
		play.Do("click retryButton", "wait 0.1");
		Assert.Equal(3, play.Scene);
		Assert.Equal(2, play.Count("ad interstitial created ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"));

		Play.InLevel();
		play.GameOver();
		play.Do("wait 0.1", "click backButton");
		Assert.Equal(1, play.Scene);
		// Backing out of the retry screen returns to the title and starts its music a second time.
		Assert.Equal(2, play.Count("sound titleScreenMusic 1"));
	}

	[Fact]
	public void BannerAndInterstitialAreRequestedUnlessAdsAreOff(){
		Play play = new Play();
		play.Do("wait 1.9");
		// No interstitial line is printed before 1.9 s; by 3.5 s both the interstitial and the
		// banner have loaded.
		Assert.DoesNotContain(play.lines, l => l.StartsWith("ad interstitial"));
		play.Do("wait 1.6");
		Assert.Contains("ad interstitial loaded ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", play.lines);
		Assert.Contains("ad banner loaded ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY", play.lines);

		Play quiet = new Play();
		PlayerPrefs.SetInt("noads", 1);
		quiet.Do("wait 3.5");
		Assert.Equal(1, quiet.Scene);
		// With noads set the title still opens, but no ad line at all is printed.
		Assert.DoesNotContain(quiet.lines, l => l.StartsWith("ad "));
	}

	[Fact]
	public void EscapeQuitsTheGame(){
		Play play = new Play();
		Assert.True(play.Do("wait 3.5", "click credits", "wait 0.1"));
		// Do reports the game as running until Escape ends it.
		Assert.False(play.Do("press Escape"));
	}
}
