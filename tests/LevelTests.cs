/*
 * Plays the levels by sending the console host the commands a user would give, then checks the
 * scene number, the printed sound lines, PlayerPrefs, drawn GUI text and objects' positions and
 * velocities. Each test starts a new Play, which restarts the game, and PlayerPrefs or director
 * fields set after that shape the run. LevelOne walks in from the logo, InLevel holds the spawner
 * back, and Ahead and Car place pooled objects in front of the player. Random.InitState makes
 * random outcomes repeatable, such as whether a crash's tilt ends the game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 7-13, 15 and 16: playing a level.
public class LevelTests {

	[Fact]
	public void EachLevelPlaysItsOwnTrackAndStaysSilentWhenSoundIsOff(){
		Play play = new Play();
		play.Do("wait 0.1");
		AudioDirectorScript audio = AudioDirectorScript.GetScript();
		// Each level's scene number with its track; scene 6 is loading, which opens the level
		// stored in currentLevel after about a second, hence the 1.1 s wait.
		foreach(var (scene, track) in new[] { (3, "levelOneMusic"), (7, "levelTwoMusic"), (8, "levelThreeMusic"), (9, "levelFourMusic") }){
			PlayerPrefs.SetInt("currentLevel", scene);
			Engine.LoadLevel(6);
			play.Do("wait 1.1");
			Assert.Equal(scene, play.Scene);
			Assert.Contains("sound " + track + " 1", play.lines);
			AudioSource[] others = { audio.titleScreenMusic, audio.levelOneMusic, audio.levelTwoMusic, audio.levelThreeMusic, audio.levelFourMusic };
			// Exactly one of the five music sources is playing, so starting a level's track leaves
			// the others stopped.
			Assert.Single(others, music => music.isPlaying);
		}

		play = new Play();
		// Clicking soundOn stores sound as 1, and with that set level one's music is printed at
		// volume 0.
		play.Do("wait 3.5", "click options", "wait 0.1", "click soundOn", "wait 0.1", "click backButton");
		play.LevelOne();
		Assert.Contains("sound levelOneMusic 0", play.lines);
	}

	[Fact]
	public void CarDrivesOnSteersByKeysAndMouseKeepsToTheRoadRealignsAndStopsSliding(){
		Play play = new Play();
		Transform car = play.LevelOne().transform;
		float z = car.position.z;
		play.Do("wait 1");
		// At 40 units per second the car covers 40 in the 1 s wait, compared to the nearest whole
		// unit, with the camera 20 to 21 behind.
		Assert.Equal(40, car.position.z - z, 0);
		Assert.InRange(car.position.z - Play.Find("camera").transform.position.z, 20, 21);

		play.Do("hold LeftArrow 0.5");
		Assert.True(car.position.x < -2);
		play.Do("hold LeftArrow 2");
		// Two more seconds of steering stop exactly at x = -15, the edge the car is held to.
		Assert.Equal(-15f, car.position.x);
		play.Do("hold mouse 900 300 0.5");
		Assert.True(car.position.x > -13);
		play.Do("wait 2");
		// By then a skid sound at 0.15 has been printed and the sideways velocity is zero.
		Assert.Contains("sound skidAudio 0.15", play.lines);
		Assert.Equal(0f, car.rigidbody.velocity.x);

		car.Rotate(0, 20, 0);
		play.Do("wait 0.02");
		Assert.Equal(Quaternion.identity, car.rotation);

		// A car passing just above holds the realigning back, and once it is behind it goes on.
		Play.Ahead("car0", 3).transform.position += new Vector3(0, 7.5f, 0);
		// Ahead leaves car0's constraints as they were, unlike Car, which releases it. The yaw is
		// reapplied each step and held counts the steps where it was not undone, so 1 to 10 of 15
		// means realigning paused and then resumed.
		int held = 0;
		for(int i = 0; i < 15; i++){
			car.rotation = Quaternion.Euler(0, 20, 0);
			play.Do("wait 0.02");
			held += car.rotation.Equals(Quaternion.identity) ? 0 : 1;
		}
		Assert.InRange(held, 1, 10);
		Assert.Equal(Quaternion.identity, car.rotation);
	}

	[Fact]
	public void SpawnerBringsCarsAheadThatDriveAtThePlayerHornAndFreezeBehind(){
		Play play = new Play();
		play.Do("wait 4", "click startgame", "wait 0.1", "click levelOne");
		Random.InitState(3);
		play.Do("wait 1.1");
		Transform player = Play.Find("player").transform;
		GameObject car = null;
		// Polls for up to 10 s, in 0.1 s steps, for the first Enemy car in front of the player.
		for(int i = 0; i < 100 && car == null; i++){
			play.Do("wait 0.1");
			car = GameObject.FindGameObjectsWithTag("Enemy").FirstOrDefault(c => c.transform.position.z > player.position.z);
		}
		Assert.Equal(player.position.x, car.transform.position.x);
		// The car appears in the player's lane more than 200 ahead, driving toward it at 10 units
		// per second.
		Assert.True(car.transform.position.z - player.position.z > 200);
		Assert.Equal(-10f, car.rigidbody.velocity.z);
		while(play.Count("sound buzzhorn 1") == 0){
			play.Do("wait 0.02");
		}
		Assert.InRange(car.transform.position.z - player.position.z, 21, 122);
		play.Do("hold RightArrow 1", "wait 2");
		Assert.True(car.transform.position.z < player.position.z);
		Assert.Equal(RigidbodyConstraints.FreezeAll, car.rigidbody.constraints);
	}

	[Fact]
	public void StarsScoreTheRecordIsSavedAtOnceAndTheGoalCompletesTheLevel(){
		Play play = new Play();
		play.LevelOne();
		// The one star pickup is moved 30 ahead; at 40 per second it is reached inside the 1 s
		// wait, so each round scores one star and five meet the goal.
		Play.Ahead("star", 30);
		play.Do("wait 1");
		Assert.Equal(1f, PlayerPrefs.GetFloat("level01-highscore"));
		Assert.True(Play.Drawn("You just broke your record for this level!"));
		Assert.Equal(1, play.Count("sound yesAudio 1"));
		for(int i = 0; i < 4; i++){
			Play.Ahead("star", 30);
			play.Do("wait 1");
		}
		Assert.Equal(1, PlayerPrefs.GetInt("level01"));
		Assert.Equal(1, play.Count("sound winAudio 1"));
		Assert.True(Play.Drawn("missioncompleted"));

		play.Do("click quitButton", "wait 0.1", "click levelTwo");
		Assert.Equal(7, PlayerPrefs.GetInt("currentLevel"));
	}

	[Fact]
	public void HighscoreIsSavedOnlyWhenBeatenAndAFinishedGoalDoesNotWinAgain(){
		Play play = new Play();
		PlayerPrefs.SetFloat("level01-highscore", 5);
		PlayerPrefs.SetInt("level01", 1);
		play.LevelOne();
		for(int i = 0; i < 5; i++){
			Play.Ahead("star", 30);
			play.Do("wait 1");
		}
		// With a record of 5 and level01 already done, five stars neither save a score, play
		// dialogAudio nor win again; the sixth beats the record and saves 6.
		Assert.Equal(5f, PlayerPrefs.GetFloat("level01-highscore"));
		Assert.Equal(0, play.Count("sound dialogAudio 1"));
		Assert.Equal(0, play.Count("sound winAudio 1"));
		Play.Ahead("star", 30);
		play.Do("wait 1");
		Assert.Equal(6f, PlayerPrefs.GetFloat("level01-highscore"));
		Assert.Equal(1, play.Count("sound dialogAudio 1"));
	}

	[Fact]
	public void ArrowGivesAJumpToTheJumpHeightThatLandsWithASound(){
		Play play = new Play();
		PlayerController player = play.LevelOne();
		Play.Ahead("arrow", 30);
		play.Do("wait 1");
		Assert.True(Play.Drawn("jumpButton"));
		// press S uses the arrow pickup; the highest y over 100 steps of 0.02 s is the jump's
		// peak.
		play.Do("press S");
		float top = 0;
		for(int i = 0; i < 100; i++){
			play.Do("wait 0.02");
			top = System.Math.Max(top, player.transform.position.y);
		}
		Assert.True(top >= 30);
		Assert.False(player.arrow);
		play.lines.Clear();
		play.Do("wait 3");
		Assert.Equal(1.5f, player.transform.position.y, 2);
		Assert.Contains("sound crashLowAudio 1", play.lines);
	}

	[Fact]
	public void MissileGivesARocketThatBlowsUpAndThrowsTheCarAhead(){
		Play play = new Play();
		PlayerController player = play.LevelOne();
		Play.Ahead("missile", 30);
		play.Do("wait 1");
		Assert.True(player.missile);
		GameObject car = Play.Car(150);
		play.Do("click rocketButton");
		Assert.True(Play.Find("rocket").activeSelf);
		play.Do("wait 2");
		// Within 2 s two explosionAudio sounds are printed, an explosion is instantiated, the car
		// 150 ahead is thrown upward and forward at over 1000 in z, and the rocket is deactivated.
		Assert.Equal(2, play.lines.Count(l => l.StartsWith("sound explosionAudio")));
		Assert.Contains(Engine.objects, g => g.name == "explosion(Clone)");
		Assert.True(car.rigidbody.velocity.y > 0 && car.rigidbody.velocity.z > 1000);
		Assert.False(Play.Find("rocket").activeSelf);
	}

	[Fact]
	public void HeadOnHitCrashesAndTheGameOverReloadsTheLevelThroughLoading(){
		Play play = new Play();
		PlayerController player = play.LevelOne();
		// Seed 2 gives a head-on hit whose tilt is not recovered: the car is stopped a second
		// later, loading opens 4 s after release and level one returns 1.1 s after that.
		Random.InitState(2);
		Play.Car(60);
		play.Do("wait 1");
		Assert.True(player.IsCrashed());
		Assert.Contains("sound crashHighAudio 1", play.lines);
		play.Do("wait 1");
		Assert.Equal(Vector3.zero, player.rigidbody.velocity);
		play.Do("wait 2");
		Assert.Equal(6, play.Scene);
		play.Do("wait 1.1");
		Assert.Equal(3, play.Scene);
	}

	[Fact]
	public void SideTouchesAndSmallTiltsDoNotEndTheGame(){
		Play play = new Play();
		PlayerController player = play.LevelOne();
		Play.Car(5, 3.2f);
		play.Do("hold RightArrow 0.3");
		Assert.Contains("sound crashLowAudio 1", play.lines);
		Assert.False(player.IsCrashed());

		play.Do("wait 2");
		// Seed 18 gives a crash that recovers: crashed for a moment, then not, and the level is
		// never reloaded.
		Random.InitState(18);
		Play.Car(60);
		play.Do("wait 1");
		Assert.True(player.IsCrashed());
		play.Do("wait 1");
		Assert.False(player.IsCrashed());
		play.Do("wait 3");
		Assert.Equal(3, play.Scene);
	}

	[Fact]
	public void RetryScreenOpensOnlyAfterAdAfterRetriesGameOversAndNeverWithAdsOff(){
		Play play = new Play();
		play.LevelOne();
		// The first three game overs go through loading back into level one, holding the spawner
		// again after each reload; the fourth opens the retry screen, scene 10.
		for(int i = 1; i <= 3; i++){
			play.GameOver();
			Assert.Equal(6, play.Scene);
			play.Do("wait 1.1");
			Play.InLevel();
		}
		play.GameOver();
		Assert.Equal(10, play.Scene);

		play = new Play();
		PlayerPrefs.SetInt("noads", 1);
		play.LevelOne();
		AdDirector.GetScript().adAfterRetries = 0;
		play.GameOver();
		Assert.Equal(6, play.Scene);
	}

	[Fact]
	public void QuitButtonPlaysTheTitleMusicAndOpensTheLevelSelect(){
		Play play = new Play();
		play.LevelOne();
		play.Do("click quitButton");
		Assert.Equal(5, play.Scene);
		Assert.Equal(2, play.Count("sound titleScreenMusic 1"));
		Assert.False(AudioDirectorScript.GetScript().levelOneMusic.isPlaying);
	}

	[Fact]
	public void SceneryMovesAheadAnimalsMooAndGoTheBlimpFliesAndTheSunAndPickupsTurn(){
		Play play = new Play();
		Transform player = play.LevelOne().transform;
		Transform sun = Play.Find("sun").transform;
		Assert.True(Vector3.Dot(sun.rotation * Vector3.forward, (player.position - sun.position).normalized) > 0.999f);
		Transform star = Play.Find("star").transform;
		Assert.NotEqual(Quaternion.identity, star.rotation);
		Assert.Equal(star.position, Play.Find("starShine").transform.position);
		GameObject cow = Play.Find("cow");
		GameObject blimp = Play.Find("blimp");

		play.Do("wait 26");
		Assert.Contains("sound mooAudio 0.3", play.lines);
		// 26 s at 40 per second is over 1000 units: the cow has mooed and been destroyed, so its
		// reference tests false, road0 sits at z 1999 and the buildings and trees are ahead again.
		Assert.False(cow);
		Assert.Equal(1999f, Play.Find("road0").transform.position.z);
		Assert.All(new[] { "building0", "building1", "tree0", "tree1" }, name => Assert.True(Play.Find(name).transform.position.z > player.position.z));
		Assert.Equal(80f, blimp.rigidbody.velocity.z);
		Play.Ahead("blimp", -10);
		play.Do("wait 0.02");
		Assert.False(blimp);
	}
}
