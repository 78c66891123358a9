using UnityEngine;

public class MissileScript : MonoBehaviour {

	private Transform SelfTransform;
	public float rotationsPerMinute = 20f;
	public Transform missileShine;

	// Use this for initialization
	void Awake () {
		SelfTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// The shine follows the missile's position but does not copy its rotation.
		missileShine.position = SelfTransform.position;
		// Multiplying by 6 turns rotations per minute into degrees per second: 20 rpm is 120°/s.
		SelfTransform.Rotate (0, (6 * rotationsPerMinute) * Time.deltaTime, 0);
	}
}
