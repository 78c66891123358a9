/*
 * On each physics step, keeps the camera 20 units behind the player on z and leaves its x and y
 * unchanged.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	public Transform player;
	
	private Transform SelfTransform;
	
	private void Awake() {
		SelfTransform = transform;
	}

	private void FixedUpdate () {

		Vector3 newPosition = SelfTransform.position;
		newPosition.z = player.position.z-20;
		SelfTransform.position = newPosition;

	}

}
