/*
 * Stops every track, starts level four's music, then calls DisableAudio when the director's
 * soundDisable is set.
 */
using UnityEngine;

public class LevelFourScript : MonoBehaviour {


	private AudioDirectorScript audio;

	void Awake(){
		audio = AudioDirectorScript.GetScript();
	}


	void Start(){
		if(audio){
			audio.StopAllMusics();
			audio.levelFourMusic.Play();
			if(audio.soundDisable){
				audio.DisableAudio();
			}
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
