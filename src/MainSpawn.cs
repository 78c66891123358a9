/*
 * Reuses a fixed pool of cars plus one star, one arrow and one missile, moving them ahead of the
 * player instead of creating objects. FixedUpdate calls Spawn after a delay of 2 to 4 seconds.
 * Spawn stops once the player has crashed; otherwise it places a pickup on one roll in ten and
 * moves a car on the rest. An object is reused only once its z is behind the player's, and it is
 * moved to this spawner's z.
 */
using UnityEngine;

public class MainSpawn : MonoBehaviour {

	public Transform star;
	public Transform arrow;
	public Transform missile;

	public float minX;
	public float maxX;
	public float last;
	public float secondsForNextSpawn = 2;
	public int difficulty = 5; //increments the ammount of cars.
	public GameObject[] carsitems;
	public Transform road;

	private Transform lastCar;

	private bool seek = false;
	private PlayerController playerScript;
	private float minDistanceBetweenCars = 8;

	private int lenCars = 5;

	public GameObject player;

	// Use this for initialization
	void Start () {
		lenCars = carsitems.Length;
	}

	void FixedUpdate () {
		// A last of 0 means spawning has not started, so the first tick only records the time.
		if(last == 0){last = Time.timeSinceLevelLoad;return;}
		if((Time.timeSinceLevelLoad - last)>secondsForNextSpawn){
			last = Time.timeSinceLevelLoad;
			this.Spawn();
		}
	}

	void Spawn(){
		secondsForNextSpawn = Random.Range(2f, 4f);
		if(playerScript==null){
			// Spawn fetches the controller before calling SpawnMissile or SpawnArrow, which both
			// depend on it.
			playerScript = (PlayerController) player.GetComponent("PlayerController");
		}

		if(playerScript.IsCrashed()){return;}
		// The integer Range excludes its maximum, so r is 0 to 9. Pickups come out as star 3%,
		// missile 3.5% and arrow 3.5%.
		var r = Random.Range(0, 10);
		if(r==0){
			var pickupRoll = Random.Range(0, 10);
			if(pickupRoll>6){
				SpawnStar();
			}else{
				var missileOrArrow = Random.Range(0, 2);
				if(missileOrArrow==0){
					SpawnMissile();
				}else{
					SpawnArrow ();
				}
			}
		}else{
			SpawnCar();
		}
	}

	void SpawnCar(){
		// Below difficulty 10, one roll in difficulty places no car; at 5 that is 20%.
		if(difficulty<10){
			var r = Random.Range(0, difficulty);
			if(r==0){
				return;
			}
		}
		for(int i = 0; i<lenCars; i++){
			var obj = this.carsitems[i];
			// A car is free once it is behind the player, and the first free car in array order is
			// the one moved.
			if(obj.transform.position.z<player.transform.position.z){
				var car = (CarScript)obj.GetComponent("CarScript");
				car.crashed = false;
				// Clears the crash state and removes all rigidbody constraints so the reused car
				// moves again.
				obj.rigidbody.constraints = RigidbodyConstraints.None;
				var v = obj.transform.position;
				v.x = RandPos().x;
				v.y = road.position.y;
				v.z = RandPos().z;
				// Every other attempt aims the car at the player's x. The flag flips even when the
				// distance check below then rejects the car.
				if(!seek){
					seek = true;
					v.x = player.transform.position.x;
				}else{
					seek = false;
				}
				if(lastCar){
					var abs = Mathf.Abs(v.x - lastCar.position.x);
					// A rejected car ends this spawn; no other car in the pool is tried.
					if(abs < minDistanceBetweenCars && difficulty < 10){
						obj = null;
						return;
					}
				}
				obj.transform.position =  v;
				lastCar = obj.transform;
				obj = null;
				break;
			}
		}
	}

	void SpawnMissile(){
		// If the player already has a missile, an arrow or a star is given instead. This cannot
		// loop back, because SpawnArrow only calls here when missile is false.
		if(playerScript.missile){
			if(!playerScript.arrow){
				SpawnArrow();
				return;
			}else{
				SpawnStar();
				return;
			}
		}
		if(missile.position.z > player.transform.position.z){
			return;
		}
		// The integer Range gives x from -15 to 14.
		missile.position = new Vector3(Random.Range(-15, 15), missile.position.y, transform.position.z);
	}

	void SpawnArrow(){
		if(playerScript.arrow){
			if(!playerScript.missile){
				SpawnMissile();
				return;
			}else{
				SpawnStar();
				return;
			}
		}
		if(arrow.position.z > player.transform.position.z){
			return;
		}
		arrow.position = new Vector3(Random.Range(-15, 15), arrow.position.y, transform.position.z);
	}

	void SpawnStar(){
		if(star.position.z > player.transform.position.z){
			return;
		}
		star.position = new Vector3(Random.Range(-15, 15), star.position.y, transform.position.z);
	}

	private Vector3 RandPos(){
		var v = new Vector3(Random.Range(minX, maxX), player.transform.position.y, transform.position.z);
		return v;
	}
}
