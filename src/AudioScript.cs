/*
 * Plays the object's second AudioSource as an explosion at half volume and normal pitch, and
 * CarScript reaches it through the "AudioHandler" tag.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {

	private AudioSource[] audios;
	private AudioSource explosionAudio;

	private void Awake() {
		AudioSource[] audios = GetComponents<AudioSource>();

		explosionAudio = audios[1];

	}

	public void PlayExplosion(){
		explosionAudio.volume=0.5f;
		explosionAudio.pitch = 1;
		explosionAudio.Play();
	}

}
