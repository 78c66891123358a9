/*
 * Spins the object about y and keeps starShine on it; 6 degrees per second per rpm, so 20 rpm is
 * 120 degrees per second.
 */
using UnityEngine;

public class StarScript : MonoBehaviour {
	public Transform starShine;
	
	// rotate variables
	private Transform SelfTransform;
	public float rotationsPerMinute = 20.0f;
	
	void Awake (){
		SelfTransform= transform;
	}

	void  Update (){
		starShine.position = SelfTransform.position;
		
		SelfTransform.Rotate(0, 6 * rotationsPerMinute * Time.deltaTime, 0);
	}
}
