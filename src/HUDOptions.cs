/*
 * Options screen with a sound toggle, a two-step data reset and a back button. Awake treats
 * PlayerPrefs sound == 1 as sound off, and each toggle calls the audio director's TurnOff or
 * TurnOn. Reset takes a click to show a confirm button and a second click on that button to run
 * ResetAll.
 */
using UnityEngine;

public class HUDOptions : MonoBehaviour {

	private Texture2D sound;
	/// <summary>
	/// A second click on reset before confirming hides the confirm button again.
	/// </summary>
	private bool resetData;
	public Texture2D soundOn;
	public Texture2D soundOff;
	public Texture2D backButton;
	public Texture2D reset;
	
	private bool soundDisable = false;
	private AudioDirectorScript audio;

	// Use this for initialization
	void Awake () {

		audio = AudioDirectorScript.GetScript();

		if(PlayerPrefs.GetInt("sound")==1){
			soundDisable = true;
		}else{
			soundDisable = false;
		}
	}

	void OnGUI(){
		
		GUI.backgroundColor = Color.clear;
		if(GUI.Button(new Rect(Screen.width-150, 10, 150, 50), backButton)){
			audio.ignitionAudio.Play();
			Application.LoadLevel(1);
		}


		float left = Screen.width/2-100;
		float top = Screen.height/2-25;


		if(soundDisable){
			sound = soundOff;
		}else{
			sound = soundOn;
		}

		if(GUI.Button(new Rect(left, top-30, 200, 50), sound)){
			soundDisable = !soundDisable;
			if(soundDisable){
				audio.TurnOff();
			}else{
				audio.TurnOn();
			}
			audio.ignitionAudio.Play();
		}
		if(GUI.Button(new Rect(left, top+30, 200, 50), reset)){
			resetData = !resetData;
		}
		if(resetData){
			if(GUI.Button(new Rect(left, Screen.height-150, 300, 40), "Click here to confirm the action RESET DATA.")){
				resetData = false;
				ResetAll();
				audio.ignitionAudio.Play();
			}
		}
	}

	/// <summary>
	/// Zeroing the flags of levels one to three locks levels two to four again on the level select
	/// screen, and the high scores show 0.
	/// </summary>
	private void ResetAll(){
		PlayerPrefs.SetInt("level01", 0);
		PlayerPrefs.SetInt("level02", 0);
		PlayerPrefs.SetInt("level03", 0);
		PlayerPrefs.SetInt("level04", 0);
		PlayerPrefs.SetFloat("level01-highscore", 0);
		PlayerPrefs.SetFloat("level02-highscore", 0);
		PlayerPrefs.SetFloat("level03-highscore", 0);
		PlayerPrefs.SetFloat("level04-highscore", 0);
	}
}
