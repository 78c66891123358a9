/*
 * Holds the game's music and sound sources on one object that is kept across scene loads and found
 * through the "AudioDirector" tag. Awake takes each source from this object's AudioSource
 * components by position. The "sound" pref stores 1 for muted. TurnOff and TurnOn write that pref
 * and set the global listener volume, and Start reads the pref back into soundDisable.
 */
using UnityEngine;

public class AudioDirectorScript : MonoBehaviour {
	
	public AudioSource titleScreenMusic;
	public AudioSource levelOneMusic;
	public AudioSource levelTwoMusic;
	public AudioSource levelThreeMusic;
	public AudioSource levelFourMusic;
	public AudioSource winAudio;

	public bool soundDisable;

	public AudioSource ignitionAudio;

	private void Awake() {
		DontDestroyOnLoad(this.gameObject);
		AudioSource[] audios = GetComponents<AudioSource>();
		
		// Indexes follow the component order on the object, with ignition at 2 between level one
		// and level two, so at least seven sources must be attached in that order.
		titleScreenMusic = audios[0];
		levelOneMusic = audios[1];
		levelTwoMusic = audios[3];
		levelThreeMusic = audios[4];
		levelFourMusic = audios[5];
		winAudio = audios[6];

		ignitionAudio = audios[2];

	}

	public void Start() {

		// GetInt returns 0 for a missing key, so sound stays on until TurnOff has stored 1.
		int sound=PlayerPrefs.GetInt("sound");
		if(sound==1){
			soundDisable = true;
		}else{
			soundDisable = false;
		}

	}

	/// <summary>
	/// Only the five music tracks are stopped, while winAudio and ignitionAudio keep playing.
	/// </summary>
	public void StopAllMusics() {
		titleScreenMusic.Stop();
		levelOneMusic.Stop();
		levelTwoMusic.Stop();
		levelThreeMusic.Stop();
		levelFourMusic.Stop();
	}

	public void TurnOff(){
		DisableAudio();
		// AudioListener.volume is global, so this silences every source in the scene and not only
		// the ones held here.
		AudioListener.volume = 0;
		PlayerPrefs.SetInt("sound",1);
		soundDisable = true;
	}
	public void TurnOn(){
		ignitionAudio.volume = 1;
		AudioListener.volume = 1;
		PlayerPrefs.SetInt("sound",0);
		soundDisable = false;
	}

	public static AudioDirectorScript GetScript() {
		GameObject gameobject = GameObject.FindGameObjectWithTag("AudioDirector");
		
		if (gameobject == null) {
			return null;
		}
		
		AudioDirectorScript audioDirector = (AudioDirectorScript)gameobject.GetComponent("AudioDirectorScript");
		return audioDirector;
	}

	public void DisableAudio() {
		ignitionAudio.volume = 0;
		AudioListener.volume = 0;
	}

	private void Update(){
		// On Android the back button maps to Escape, so pressing it quits the app from any scene.
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
	
}
