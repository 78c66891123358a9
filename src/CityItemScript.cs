/*
 * Recycles scenery: once an item is more than 100 units behind the player on z, it moves to 1500
 * units ahead and keeps its x and y. With the player at z 1000, an item at 899 jumps to 2500.
 */
using UnityEngine;

public class CityItemScript : MonoBehaviour {

	private Transform SelfTransform;
	private Transform player;
	private readonly float endLimit=-100;
	private readonly float startLimit=1500;

	private void Awake() {
		SelfTransform = transform;
	}

	private void Start() {
		GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
		player = playerObject.transform;
	}

	private void Update () {
		if(SelfTransform.position.z - player.position.z < endLimit){
			Vector3 newPosition = SelfTransform.position;
			newPosition.z = player.position.z+startLimit;
			SelfTransform.position = newPosition;
		}
	}
}
