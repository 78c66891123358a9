/*
 * Plays a moo while the animal is between 0 and 200 units ahead of the player on z, and destroys
 * it once it is more than 200 units behind.
 */
using UnityEngine;

public class AnimalScript : MonoBehaviour {
	
	private Transform SelfTransform;
	public Transform player;

	private AudioSource mooAudio;

	private void Awake() {
		SelfTransform = transform;
		AudioSource[] audios = GetComponents<AudioSource>();
		mooAudio = audios[0];
	}
	
	private void Update () {
		float distance = SelfTransform.position.z - player.position.z;

		// Pan is set to a fixed 0.8 toward the animal's side of the player and does not change
		// with distance.
		float pan=0;
		if(SelfTransform.position.x<player.position.x){
			pan = -0.8f;
		}else{
			pan = 0.8f;
		}

		if(distance<200 && distance>0){
			mooAudio.volume = 0.3f;
			mooAudio.pan = pan;
			if(!mooAudio.isPlaying){
				mooAudio.Play();
			}
		}

		if(distance < -200 && gameObject){
			Destroy(gameObject);
		}
	}
}
