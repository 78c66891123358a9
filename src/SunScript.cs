/*
 * Turns the object once, at start, to face the target transform.
 */
using UnityEngine;

public class SunScript : MonoBehaviour {
	public Transform target;
	private Transform SelfTransform;
	// Use this for initialization
	void  Awake (){
		SelfTransform = transform;
	}

	void  Start (){
		SelfTransform.LookAt(target);
	}
	
}
