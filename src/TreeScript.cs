/*
 * Recycles a tree: once it is less than 10 units ahead of the player in z, it moves to a random
 * roadside and a random distance ahead.
 */
using UnityEngine;

public class TreeScript : MonoBehaviour {
	
	private Transform player;
	
	private Transform SelfTransform;
	private float leftPosition = -265.0f;
	private float rightPosition = 265.0f;
	private float positionVariance = 130;
	private float limiar = 1000;
	private float horizontVariance = 1000;
	
	void Awake(){
		GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
		player = playerObject.transform;
		playerObject = null;
		SelfTransform = transform;
	}
	
	void  FixedUpdate (){
		if (SelfTransform.position.z - 10 < player.position.z){
			Vector3 tempPos = SelfTransform.position;
			if (Random.Range(0, 2) == 0){
				tempPos.x = leftPosition;
			}else{
				tempPos.x = rightPosition;
			}

			// x ends in -395 to -135 or 135 to 395, and z lands 1000 to 2000 units past the
			// player.
			tempPos.x = tempPos.x + Random.Range(-positionVariance, positionVariance);
			tempPos.z = player.position.z + limiar + Random.Range(0, horizontVariance);
			SelfTransform.position = tempPos;
		}
	}
}
