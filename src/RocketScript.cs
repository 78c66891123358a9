/*
 * Moves a reusable rocket: Awake saves its starting transform and hides it, and Enable reactivates
 * it and restores that transform. While active, each physics step forces its z velocity to speed.
 * It hides again when more than 1000 units from the player or on hitting an Enemy-tagged object.
 */
using UnityEngine;

public class RocketScript : MonoBehaviour {	
	
	private Transform SelfTransform;
	private Rigidbody SelfRigidbody;
	public float speed;
	public Transform player;
	private float posX;
	private float posY;
	private float posZ;
	
	private float rotX;
	private float rotY;
	private float rotZ;
	private float rotW;
	
	void Awake(){
		SelfTransform = transform;
		SelfRigidbody = rigidbody;
		
		posX = SelfTransform.position.x;
		posY = SelfTransform.position.y;
		posZ = SelfTransform.position.z;
		
		rotX = SelfTransform.rotation.x;
		rotY = SelfTransform.rotation.y;
		rotZ = SelfTransform.rotation.z;
		rotW = SelfTransform.rotation.w;
		
		
		Disable();
	}
		
	void FixedUpdate(){
		Vector3 newVelocity = SelfRigidbody.velocity;
		newVelocity.z = speed;
		SelfRigidbody.velocity = newVelocity;
		float distance = Vector3.Distance(player.position, SelfTransform.position);
        if (distance > 1000){
			Disable();
		}
	}			
	
	void Disable(){
		Vector3 tempPos = SelfTransform.position;
		// Disable parks it 40 units behind the player in z before deactivating it.
		tempPos.z = player.position.z - 40;
		SelfTransform.position = tempPos;
		gameObject.SetActive(false);
	}
	
	public void Enable(){
		gameObject.SetActive(true);
		RestartTransformValues();
	}
	
	void RestartTransformValues(){
		SelfTransform.position = new Vector3(posX, posY, posZ);
		SelfTransform.rotation = new Quaternion(rotX, rotY, rotZ, rotW);
	}
	
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Enemy" ){
			Disable();
		}
	}
	
}
