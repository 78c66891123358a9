/*
 * Drives the blimp at a fixed velocity once it is within 1300 units ahead of the player on z. Its
 * forward speed drops to 5 while the player is crashed, and it is destroyed once the player passes
 * it.
 */
using UnityEngine;

public class BlimpScript : MonoBehaviour {

	private Transform SelfTransform;
	private Rigidbody SelfRigidbody;
	private GameObject player;
	private Transform playerTransform;
	private PlayerController playerController;
	
	private void Awake() {
		SelfTransform = transform;
		SelfRigidbody = rigidbody;

	}
	
	private void Start() {
		// Start needs an object tagged "Player" that carries a PlayerController, or the lookups
		// that follow fail.
		player = GameObject.FindGameObjectWithTag("Player");
		playerTransform = player.transform;
		playerController = (PlayerController)player.GetComponent("PlayerController");
	}

	private void FixedUpdate () {

		float distanceZ = SelfTransform.position.z - playerTransform.position.z;
		if(distanceZ>1300){
			return;
		}

		// All three components are overwritten, so physics forces cannot build up speed between
		// steps.
		Vector3 newVelocity = SelfRigidbody.velocity;
		newVelocity.x = 10f;
		newVelocity.y = 2f;
		newVelocity.z = 80f;
		if(playerController.IsCrashed()){
			newVelocity.z=5f;
		}
		SelfRigidbody.velocity = newVelocity;

		if(SelfTransform.position.z < playerTransform.position.z){
			Destroy(gameObject);
		}

	}

}
