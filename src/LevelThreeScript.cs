/*
 * Stops every track, starts level three's music, then calls DisableAudio when the director's
 * soundDisable is set.
 */
using UnityEngine;

public class LevelThreeScript : MonoBehaviour {


	private AudioDirectorScript audio;

	void Awake(){
		audio = AudioDirectorScript.GetScript();
	}

	void Start(){
		if(audio){
			audio.StopAllMusics();
			audio.levelThreeMusic.Play();
			if(audio.soundDisable){
				audio.DisableAudio();
			}
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
