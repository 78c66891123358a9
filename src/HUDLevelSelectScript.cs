/*
 * Draws the level select screen with the immediate-mode GUI: a title, a back button, and a
 * two-by-two grid of level buttons, each next to a blue box showing the level's name, saved high
 * score and star goal. Start reads the high scores and completion flags from PlayerPrefs once, so
 * the values shown are the ones stored when the scene opened. A level click stores a build index
 * under currentLevel and loads scene 6. Levels two to four are drawn half transparent, and a click
 * on one returns before loading until the previous level's flag is nonzero.
 */
using UnityEngine;

public class HUDLevelSelectScript : MonoBehaviour {

	public Texture2D selectLevel;
	public Texture2D backButton;
	private AudioDirectorScript audio;
	public Texture2D levelOne;
	public Texture2D levelTwo;
	public Texture2D levelThree;
	public Texture2D levelFour;


	private string levelOneStr;
	private string levelTwoStr;
	private string levelThreeStr;
	private string levelFourStr;
	/// <summary>
	/// Each unlock flag mirrors the completion flag of the level before it, so level one is never
	/// locked.
	/// </summary>
	private bool levelTwoUnlocked;
	private bool levelThreeUnlocked;
	private bool levelFourUnlocked;
	private Color normal;


	// Use this for initialization
	void Start () {

		// GetFloat returns 0 for a key that was never written, so a fresh install shows a high
		// score of 0.
		float level01 = PlayerPrefs.GetFloat("level01-highscore");
		levelOneStr = "Green Hills\n" +
						"Hightscore: "+level01.ToString()+"\n" +
						"Goal: 5 Stars";

		float level02 = PlayerPrefs.GetFloat("level02-highscore");
		levelTwoStr = "Desert\n" +
			"Hightscore: "+level02.ToString()+"\n" +
				"Goal: 7 Stars";

		float level03 = PlayerPrefs.GetFloat("level03-highscore");
		levelThreeStr = "Iceland\n" +
			"Hightscore: "+level03.ToString()+"\n" +
				"Goal: 12 Stars";

		float level04 = PlayerPrefs.GetFloat("level04-highscore");
		levelFourStr = "Downtown\n" +
			"Hightscore: "+level04.ToString()+"\n" +
				"Goal: 20 Stars";

		// HUDScript.CheckMission writes these flags as 1 and HUDOptions.ResetAll writes them as 0,
		// but any nonzero value unlocks the next level.
		int level_01 = PlayerPrefs.GetInt ("level01");
		int level_02 = PlayerPrefs.GetInt ("level02");
		int level_03 = PlayerPrefs.GetInt ("level03");
		if(level_01!=0){
			levelTwoUnlocked = true;
		}
		if(level_02!=0){
			levelThreeUnlocked = true;
		}
		if(level_03!=0){
			levelFourUnlocked = true;
		}
	}

	/// <summary>
	/// Awake runs before Start and OnGUI, so audio is set before any click handler plays through
	/// it.
	/// </summary>
	void Awake(){
		audio = AudioDirectorScript.GetScript(); 
	}

	void OnGUI(){
		normal = GUI.color;
		GUI.backgroundColor = Color.clear;
		// This is a button only so the title texture is drawn on a clear background, and its click
		// result is discarded.
		GUI.Button(new Rect(85, 10, 400, 50), selectLevel);
		if(GUI.Button(new Rect(Screen.width-150, 10, 150, 50), backButton)){
			audio.ignitionAudio.Play();
			Application.LoadLevel(1);
		}


		// Layout on an 800x480 screen: sizeButton is 192 here, left becomes (800-384)/4 = 104, and
		// sizeButton is halved to 96. Row one sits at y 176, with the left button at x 104 and its
		// box from 200 to 392. The right button sits at x 504 and its box at x 600.
		float sizeButton = Screen.height;
		sizeButton *= 0.4f;
		float top = (Screen.height * 0.2f);
		// Top starts at 0.2·height, and sizeButton/2 is also 0.2·height, so this loop always runs
		// and ends with top about 80 pixels lower.
		while((top-sizeButton/2)<80){
			top++;
		}
		float left = Screen.width * 0.1f;
		// The margin is computed from the unhalved size, so it comes to (width − 0.8·height)/4.
		left = Screen.width-sizeButton*2;
		left /=4;
		sizeButton /=2;
		GUI.skin.box.alignment = TextAnchor.UpperLeft;
		if(GUI.Button(new Rect(left, top, sizeButton, sizeButton), levelOne)){
			audio.ignitionAudio.Play();
			// LoadingScript.NextScene reads currentLevel and passes it to Application.LoadLevel.
			PlayerPrefs.SetInt("currentLevel", 3);
			Application.LoadLevel(6);
		}
		GUI.backgroundColor = Color.blue;
		GUI.Box(new Rect(left+sizeButton, top, sizeButton*2, sizeButton), levelOneStr);
		GUI.backgroundColor = Color.clear;



		if(!levelTwoUnlocked){
			// Only alpha is lowered, so a locked level still draws and still registers clicks.
			GUI.color = new Color(1, 1, 1, 0.5f);
		}
		if(GUI.Button(new Rect(Screen.width-left-sizeButton*2, top, sizeButton, sizeButton), levelTwo)){
			if(!levelTwoUnlocked){return;}
			audio.ignitionAudio.Play();
			PlayerPrefs.SetInt("currentLevel", 7);
			Application.LoadLevel(6);
		}
		GUI.backgroundColor = Color.blue;
		GUI.Box(new Rect((Screen.width-left-sizeButton*2)+sizeButton, top, sizeButton*2, sizeButton), levelTwoStr);
		GUI.backgroundColor = Color.clear;





		// The second row moves down by one button height plus a gap of left/4. In the example
		// above, that is 176 + 96 + 26 = 298.
		top = top+sizeButton + left/4;

		if(!levelThreeUnlocked){
			GUI.color = new Color(1, 1, 1, 0.5f);
		}
		if(GUI.Button(new Rect(left, top, sizeButton, sizeButton), levelThree)){
			if(!levelThreeUnlocked){return;}
			audio.ignitionAudio.Play();
			PlayerPrefs.SetInt("currentLevel", 8);
			Application.LoadLevel(6);
		}
		GUI.backgroundColor = Color.blue;
		GUI.Box(new Rect(left+sizeButton, top, sizeButton*2, sizeButton), levelThreeStr);
		GUI.backgroundColor = Color.clear;





		if(!levelFourUnlocked){
			GUI.color = new Color(1, 1, 1, 0.5f);
		}
		if(GUI.Button(new Rect(Screen.width-left-sizeButton*2, top, sizeButton, sizeButton), levelFour)){
			if(!levelFourUnlocked){return;}
			audio.ignitionAudio.Play();
			PlayerPrefs.SetInt("currentLevel", 9);
			Application.LoadLevel(6);
		}
		GUI.backgroundColor = Color.blue;
		GUI.Box(new Rect((Screen.width-left-sizeButton*2)+sizeButton, top, sizeButton*2, sizeButton), levelFourStr);
		GUI.backgroundColor = Color.clear;



	}
}
