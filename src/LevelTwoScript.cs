/*
 * Stops every track, starts level two's music, then calls DisableAudio when the director's
 * soundDisable is set.
 */
using UnityEngine;

public class LevelTwoScript : MonoBehaviour {


	private AudioDirectorScript audio;

	void Awake(){
		audio = AudioDirectorScript.GetScript();
	}

	void Start(){
		if(audio){
			audio.StopAllMusics();
			audio.levelTwoMusic.Play();
			if(audio.soundDisable){
				audio.DisableAudio();
			}
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
