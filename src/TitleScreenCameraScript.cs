/*
 * Each frame faces the target, then slides right 3 units per second, drifting around it.
 */
using UnityEngine;

public class TitleScreenCameraScript : MonoBehaviour {
	private Transform SelfTransform;
	public Transform Target;
	private float rotationsPerMinute = 0.5f;
	
	void Awake() {
		SelfTransform= transform;
	}
	
	void Update () {
		SelfTransform.LookAt(Target);
		SelfTransform.Translate(Vector3.right * 6 * rotationsPerMinute * Time.deltaTime);			
	}
}
