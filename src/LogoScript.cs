/*
 * Two seconds after Start the logo climbs, with y growing ten percent per frame, and scene 1 loads
 * once y passes 100.
 */
using UnityEngine;

public class LogoScript : MonoBehaviour {

	private bool animate = false;
	private Transform SelfTransform;
	
	// Use this for initialization
	void Start () {
		SelfTransform = transform;
		Invoke("Jump",2);
	}
	
	// Update is called once per frame
	void Update () {
		if(animate){
			Vector3 pos = SelfTransform.position; 
			// Growth is proportional, so a y of 0 or below never reaches 100.
			pos.y +=  pos.y * 0.1f;
			SelfTransform.position = pos;
		}
		if(SelfTransform.position.y>100){
			NextScene();
		}
	}
	
	void Jump(){
		animate = true;
	}
	
	void NextScene(){
		Application.LoadLevel(1);
	}
}
