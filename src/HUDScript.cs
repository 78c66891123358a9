/*
 * In-level HUD that shows the star count and saved high score for levelId, optional rocket and
 * jump buttons, a quit button, and timed notices. IncreaseScore is called per star: it refreshes
 * the text, checks the level's star goal, and on a new record writes levelId-highscore to
 * PlayerPrefs and shows a notice for dialogTime seconds. The rocket and jump buttons are drawn
 * only while the public arrow and missile flags are true; a press clears the flag before calling
 * PlayerController.
 */
using UnityEngine;

public class HUDScript : MonoBehaviour {

	private float playerScore = 0;
	private float highScore = 0;
	public bool arrow;
	public bool missile;

	public Texture2D star;
	public Texture2D rocketButton;
	public Texture2D jumpButton;
	public Texture2D quitButton;
	public Texture2D missioncompleted;

	private AudioDirectorScript audio;

	private string scoreString;
	private string highscoreString;
	private bool showWinLabel;
	/// <summary>
	/// Must be level01 to level04 for the goal switch. With any other value, the goal stays 0 and
	/// the first star completes it.
	/// </summary>
	public string levelId;
	private string dialogString;
	private bool dialogShow;
	private string recordString = "You just broke your record for this level!";
	/// <summary>
	/// Seconds before HideAchievements clears the record notice.
	/// </summary>
	private int dialogTime = 5;

	public GameObject player;
	private PlayerController playerController;

	private AudioSource dialogAudio;


	public void Awake(){
		scoreString = "Stars: "+playerScore+" ";
		highscoreString = "Highscore: "+highScore+" ";
		audio = AudioDirectorScript.GetScript();
		// The first AudioSource on this object plays the record notice, so the object needs at
		// least one.
		AudioSource[] components = GetComponents<AudioSource>();
		dialogAudio = components[0];

		// Loads the stored record so that the first comparison in IncreaseScore uses it.
		this.UpdateHighScore ();

		playerController = (PlayerController) player.GetComponent ("PlayerController");
	}

	// Update is called once per frame
	void Update () {
	}

	public void IncreaseScore(){
		playerScore++;
		scoreString = "Stars: "+playerScore+" ";
		CheckMission ();

		// Example: with a stored record of 4, the fifth star saves 5 and shows the notice, and
		// each later star saves and shows it again.
		if (playerScore > highScore) {
			highScore = playerScore;
			PlayerPrefs.SetFloat (levelId + "-highscore", highScore);
			this.UpdateHighScore();
			ShowAchievements(recordString);
		}
	}

	void OnGUI(){
	
		GUI.skin.box.fontSize = 22;
		GUI.Box(new Rect(10, 10, 140, 40), new GUIContent(scoreString, star));
		GUI.Box(new Rect(10, 55, 140, 40), highscoreString);

		if (this.dialogShow) {
			// The box is 70% of the width, centred at two thirds of the width. At 800 wide it
			// spans x 253 to 813.
			float boxWidth = (Screen.width*0.7f);
			GUI.Box (new Rect ((Screen.width / 1.5f) - (boxWidth / 2), 10, boxWidth, 40), this.dialogString);
		}

		float sizeButton = Screen.width * 0.12f;
		GUI.backgroundColor = Color.clear;
		if(missile){
			if(GUI.Button(new Rect(10, Screen.height / 2, sizeButton, sizeButton),rocketButton)){
				missile = false;
				playerController.LauchRocket();
			}
		}
		if(arrow){
			if(GUI.Button(new Rect(Screen.width-(sizeButton+10), Screen.height / 2, sizeButton, sizeButton), jumpButton)){
				arrow = false;
				playerController.Jump();
			}
		}
		GUI.backgroundColor = Color.clear;
		if(GUI.Button(new Rect(Screen.width-150, 10, 150, 50), quitButton)){
			audio.ignitionAudio.Play();
			if(audio){
				audio.StopAllMusics();
				audio.titleScreenMusic.Play();
			}
			Application.LoadLevel(5);
		}
		if (showWinLabel) {
			GUI.Label(
				new Rect((Screen.width / 2)-175, 100, 350, 50),
				missioncompleted
			);
		}
	}

	/// <summary>
	/// Clears only the run's score; highScore keeps its value.
	/// </summary>
	public void Reset(){
		playerScore = 0;
		scoreString = "Stars: "+playerScore+" ";
		highscoreString = "Highscore: "+highScore+" ";
	}

	public void UpdateHighScore(){
		highScore = PlayerPrefs.GetFloat (levelId + "-highscore");
		highscoreString = "Highscore: "+highScore+" ";
	}

	private void ShowAchievements(string text){
		this.dialogString = text;
		this.dialogShow = true;
		this.dialogAudio.Play ();
		Invoke ("HideAchievements", this.dialogTime);
	}

	private void HideAchievements(){
		this.dialogShow = false;
	}


	private void CheckMission(){
		int mission = 0;
		switch (levelId) {
			case "level01":
				mission = 5;
				break;
			case "level02":
				mission = 7;
				break;
			case "level03":
				mission = 12;
				break;
			case "level04":
				mission = 20;
				break;
		}
		// Example: in level02 the seventh star plays the win sound and stores 1. Later stars, and
		// later runs, find the flag set and skip this.
		if (mission <= playerScore) {
			int missionCompleted = PlayerPrefs.GetInt (levelId);
			if (missionCompleted == 0) {
				audio.winAudio.Play();
				PlayerPrefs.SetInt (levelId, 1);
				showWinLabel = true;
				Invoke ("DisableWinLabel", 3);
			}
		}
	}

	private void DisableWinLabel(){
		showWinLabel = false;
	}
}
