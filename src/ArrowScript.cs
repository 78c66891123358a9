/*
 * Each frame, moves arrowShine onto the arrow and spins the arrow about y.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour {
	
	private Transform SelfTransform;
	public Transform arrowShine;
	public float rotationsPerMinute = 20.0f;
	
	private void Awake() {
		SelfTransform = transform;
	}
	
	private void Update () {
		arrowShine.position = SelfTransform.position;
		// 360 degrees times rpm divided by 60 seconds gives 6 times rpm per second, so 20 gives
		// 120 degrees a second and one turn every 3 seconds.
		SelfTransform.Rotate(0, 6.0f * rotationsPerMinute * Time.deltaTime, 0);
	}
}
