/*
 * Draws a back button at the top-right, and pressing it plays the shared director's ignition sound
 * and loads scene index 1.
 */
using UnityEngine;

public class HUDCredits : MonoBehaviour {

	public Texture2D backButton;

	private AudioDirectorScript audio;

	private void Awake() {
		audio = AudioDirectorScript.GetScript();
	}

	private void OnGUI() {

		GUI.backgroundColor = Color.clear;
		if(GUI.Button(new Rect(Screen.width-150,10,150,50),backButton)){
			audio.ignitionAudio.Play();
			Application.LoadLevel(1);
		}

	
	}

}
