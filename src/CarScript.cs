/*
 * Controls an oncoming car that drives toward -z at 10 units a second, sounds its horn when it
 * nears the player's lane, and explodes when a Rocket hits it. Each physics step, CheckDisable
 * freezes the car once it is behind the player, and NeverFlySoHigh caps its height unless it is
 * exploding. Then come the horn and ground-sound checks, and the fixed velocity and rotation are
 * applied only while the car is neither crashed nor exploding. Collisions set explosing on a
 * Rocket hit and crashed on contact with the Player, and CheckDisable clears both.
 */
using UnityEngine;

public class CarScript : MonoBehaviour {

	public	bool crashed;

	// realign
	private float rotX;
	private float rotY;
	private float rotZ;
	private float rotW;
	private float posY;

	/// <summary>
	/// Lets CheckGroundSound switch off the ground sound's doppler only once, the first time the
	/// car rises above 4.
	/// </summary>
	private bool firstGround=true;

	public Transform player;

	private AudioSource buzzhorn;
	private AudioSource groundAudio;
	private AudioSource explosionAudio;

	/// <summary>
	/// Ensures only one MuteHorn call is pending while the car stays out of horn range, and it is
	/// cleared when the horn starts again.
	/// </summary>
	private bool willMute;

	private Transform SelfTransform;
	private Rigidbody SelfRigidbody;

	/// <summary>
	/// While this is true, the velocity override, realign and height cap all stop, so the explosion
	/// impulse can throw the car.
	/// </summary>
	private bool explosing;

	public Transform explosion;

	private void Awake() {
		SelfRigidbody = rigidbody;
		SelfTransform = transform;
	}

	private void Start() {

		rotX = 0;
		rotY = 0;
		rotZ = 0;
		rotW = 0;
		posY = 0;

		AudioSource[] audios = GetComponents<AudioSource>();
		buzzhorn = audios[0];
		groundAudio = audios[1];
		explosionAudio = audios[2];

		// Halves the horn's audible range and removes its doppler pitch shift.
		buzzhorn.maxDistance = buzzhorn.maxDistance/2;
		buzzhorn.dopplerLevel = 0;

	}
	
	private void FixedUpdate () {

		CheckDisable();

		if(!explosing){
			NeverFlySoHigh();
		}

		CheckBuzzHorn();
		CheckGroundSound();

		if(!crashed && !explosing){
			// Only z is forced, so x and y still come from physics, such as gravity.
			SelfRigidbody.velocity = new Vector3(SelfRigidbody.velocity.x, SelfRigidbody.velocity.y, -10f);
			if(!explosing){
				realign();
			}
		}

	}

	private void OnCollisionEnter(Collision col){
		if(col.gameObject.tag=="Rocket"){
			explosing=true;
			// The first contact point gives both the spot and the surface normal that Explose uses
			// to place and orient the explosion.
			ContactPoint contact = col.contacts[0];
			Explose(contact);
		}
		if(col.gameObject.tag=="Road" && explosing){
			if(SelfTransform.position.z>player.transform.position.z){

				float distance = Vector3.Distance(SelfTransform.position, player.position);
				// Volume drops by 0.005 per unit of distance with 0.1 added back, so the landing
				// sound plays at 0.6 from 100 units away and reaches 0 at 220 units.
				float volume = 1f - (distance *0.005f);
				volume += 0.1f;
				groundAudio.volume = volume;
				groundAudio.Play();

			}
		}
		if(col.gameObject.tag=="Player"){
			buzzhorn.Stop();
			crashed=true;
		}
	}

	private void realign(){
		SelfTransform.rotation = new Quaternion(rotX, rotY, rotZ, rotW);
	}

	private void CheckBuzzHorn(){
		float distanceZ = transform.position.z - player.position.z;
		float distanceX = SelfTransform.position.x - player.position.x;

		distanceX = Mathf.Abs(distanceX);
		
		// The horn sounds when the car is 21 to 122 units ahead and within 6 units sideways, so a
		// car 50 ahead and 4 to the side sounds it.
		if(distanceZ > 21f && distanceZ < 122f){
			if(distanceX <= 6f){
				if(!buzzhorn.isPlaying){
					buzzhorn.Play();
					willMute = false;
				}
			}
		}else{
			if(!willMute){
				willMute = true;
				// The horn stops two seconds after the car leaves range, and willMute keeps this
				// from being scheduled again on every physics step.
				Invoke("MuteHorn",2f);
			}
		}

	}

	private void MuteHorn(){
		buzzhorn.Stop();
	}

	private void CheckGroundSound(){
		float posY = SelfTransform.position.y;
		if(posY > 4 && firstGround){
			groundAudio.dopplerLevel = 0.0f;
			firstGround = false;
		}
	}

	private void NeverFlySoHigh(){
		if(SelfTransform.position.y>10f){
			SelfTransform.position = new Vector3(
				SelfTransform.position.x, 10f, SelfTransform.position.z
				);
			// After the car is clamped back to a height of 10, a downward force pushes it toward
			// the road.
			SelfRigidbody.AddForce(new Vector3(0,-50f,0));
		}
	}

	private void CheckDisable(){
		if(SelfTransform.position.z < player.transform.position.z){
			// Freezing every axis stops a passed car where it is, and clearing the flags lets it
			// skip the exploding and crashed branches.
			SelfRigidbody.constraints= RigidbodyConstraints.FreezeAll;
			explosing = false;
			crashed = false;
		}
	}


	private void Explose(ContactPoint contact){
		// A car that is already behind the player does not explode.
		if(SelfTransform.position.z < player.position.z){
			return;
		}
		explosionAudio.maxDistance = 3000f;
		float distance = Vector3.Distance(SelfTransform.position, player.position);
		// Unlike the landing sound, this has no 0.1 added back, so the volume is 0.5 at 100 units.
		float volume = 1f - (distance * 0.005f);
		explosionAudio.volume = volume;
		GameObject audioHandler=GameObject.FindGameObjectWithTag("AudioHandler");
		AudioScript audioScript =(AudioScript)audioHandler.GetComponent("AudioScript");
		audioScript.PlayExplosion();
		audioScript = null;
		audioHandler = null;
		explosionAudio.Play();
		Vector3 point = contact.point;
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Instantiate(explosion,point,rot);
		rigidbody.velocity = Vector3.zero;
		// The integer Random.Range excludes its upper bound, so the upward part is 100 to 199,
		// while 1500 along +z throws the car away from the player.
		rigidbody.AddForceAtPosition(new Vector3(0,Random.Range(100,200),1500f), point, ForceMode.Impulse);
	}

}
