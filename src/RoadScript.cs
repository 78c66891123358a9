/*
 * Leapfrogs a road segment forward once the player is at least 1000 units past it in z.
 */
using UnityEngine;

public class RoadScript : MonoBehaviour {
	private const float limiar = 2000;
	public Transform player;
	public  Transform SelfTransform;
	
	void Awake(){
		SelfTransform = transform;		
	}
	
	void  FixedUpdate (){
		float distance = Mathf.Abs(player.position.z - SelfTransform.position.z);
		// The jump is 1999 units: a segment at z 0 with the player at z 1000 moves to z 1999.
		float limiarMax = SelfTransform.position.z + limiar-1;
		if (distance >= 1000){
			if (SelfTransform.position.z < player.position.z){
				Vector3 tempPos = SelfTransform.position;
				tempPos.z = limiarMax;
				SelfTransform.position = tempPos;				
			}			
		}
	}
	
}
