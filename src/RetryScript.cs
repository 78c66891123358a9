/*
 * Runs the retry screen: on start it shows the ad director's interstitial if one is loaded, then
 * draws two buttons. Back recreates the ads, switches to the title music and loads scene 1; retry
 * plays the ignition sound, recreates the ads and reloads the level index stored under
 * currentLevel.
 */
using UnityEngine;

public class RetryScript : MonoBehaviour {

	public Texture2D backButton;
	public Texture2D retryButton;

	private AdDirector adDirector;
	private AudioDirectorScript audio;
	
	void  Awake (){		
		adDirector = AdDirector.GetScript();		
		audio = AudioDirectorScript.GetScript();
	}
	void  Start (){		
		if (adDirector.interstitial.IsLoaded()){
			adDirector.interstitial.Show();
		}
	}

	void OnGUI() { 
		GUI.backgroundColor = Color.clear;
				
		if (GUI.Button (new Rect (Screen.width - 150, 10, 150, 50), backButton)){
			adDirector.Recreate();
			if (audio){
				audio.StopAllMusics();
				audio.titleScreenMusic.Play();
			}
			Application.LoadLevel(1);
		}
		
		if (GUI.Button (new Rect (Screen.width/2 - 150,Screen.height/2 - 50, 300, 100), retryButton)){
			if (audio){
				audio.ignitionAudio.Play ();
			}
			adDirector.Recreate();
			int currentLevel = PlayerPrefs.GetInt("currentLevel");
			Application.LoadLevel(currentLevel);
		}		
	}
}
