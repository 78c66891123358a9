/*
 * Drives the player car: each physics step forces forward speed, caps upward speed, steers from
 * keys or pointer, clamps x and snaps rotation to the start. Hitting an object 17 to 21 units
 * ahead is a crash; a second later CheckCrash resumes or ends the game by comparing rotation with
 * that saved in Start. Trigger pickups add score or arm a jump or rocket, mirrored in HUD flags.
 * Game over reloads a scene chosen from the ad director's retry counter and the no-ads preference.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	/// <summary>
	/// Steering force is speed × sideFactor and forward velocity is speed × frontFactor; with speed
	/// 2 that is a side force of 60 and a z velocity of 80.
	/// </summary>
	private float sideFactor = 30;
	private float frontFactor = 40;
	public float speed;
	private bool crashed;	
	public float friction = 0.2f;
	
	public GameObject rocket;
	
	public float  maxX;
	public float  minX;
	/// <summary>
	/// Ceiling on upward velocity, applied only while not near an enemy and not jumping.
	/// </summary>
	public float  maxY ;
	
	private AudioSource accelerateAudio;
	private AudioSource crashHighAudio;
	private AudioSource crashLowAudio;
	private AudioSource yesAudio;
	private AudioSource jumpAudio;
	private AudioSource missileAudio;
	private AudioSource rocketLaucherAudio;
	private AudioSource jumpActionAudio;
	
	private AudioSource skidAudio;
	private bool playSoundWhenLanding;
		
	private bool jumping;
	/// <summary>
	/// Height at which a jump counts as finished and the landing sound is armed.
	/// </summary>
	private float jumpMaxY = 30;

	private AudioSource[] audios;

	private HUDScript hud;

	public bool arrow;
	public bool missile;

	// to calculate near by
	private GameObject[] allCars;
	private int allCarsCount;
	
	// self data
	private Transform SelfTransform;
	private Rigidbody SelfRigidbody;

	// near variables
	private Vector2 selfXZ;
	private Vector2 carXZ;

	// move variables
	private Vector3 leftForceVector;
	private Vector3 rightForceVector;
	private Vector3 jumpVector;

	// others
	private bool near;
	private float lastNearByCheck;
	private bool needToPlaySkidAudio;

	private float rotX;
	private float rotY;
	private float rotZ;
	private float rotW;
	private float posY;

	// Use this for initialization
	void Awake (){
		
		jumpVector = new Vector3(0, 50, 0);

		crashHighAudio = null;
		crashLowAudio = null;
		accelerateAudio = null;
		yesAudio = null;
		jumpAudio = null;
		missileAudio = null;
		skidAudio = null;
		
		selfXZ = Vector2.zero;
		carXZ = Vector2.zero;
		
		leftForceVector = Vector3.zero;
		rightForceVector = Vector3.zero;
		
		allCars = GameObject.FindGameObjectsWithTag("Enemy");
		allCarsCount = allCars.Length;
		
		hud = Camera.main.GetComponent("HUDScript") as HUDScript;
		
		rotX = 0;
		rotY = 0;
		rotZ = 0;
		rotW = 0;
		posY = 0;
		
		lastNearByCheck = 0;
		// Sounds are taken by component order, so the object needs at least nine AudioSource
		// components in exactly this order.
		audios = GetComponents<AudioSource>();
		accelerateAudio = audios[0];
		crashHighAudio = audios[1];
		crashLowAudio = audios[2];
		yesAudio = audios[3];
		jumpAudio = audios[4];
		missileAudio = audios[5];
		rocketLaucherAudio = audios[6];
		skidAudio = audios[7];
		jumpActionAudio = audios[8];
		
		
		// get transforms (I know, it's verbose)
		SelfTransform = transform;
		SelfRigidbody = rigidbody;
	}

	void Start (){
		// Awake zeroed these, so each one is read from the current transform here, capturing the
		// pose after all Awake calls.
		if (rotX == 0){
			rotX = SelfTransform.rotation.x;
		}

		if (rotY == 0){
			rotY = SelfTransform.rotation.y;
		}

		if (rotZ == 0){
			rotZ = SelfTransform.rotation.z;
		}

		if (rotW == 0){
			rotW = SelfTransform.rotation.w;
		}
		
		if (posY == 0){
			posY = SelfTransform.position.y;
		}
	}

	void FixedUpdate (){
		// NearByCheck runs only while this counter is zero; it counts down to 0 each step, so the
		// scan repeats every few steps.
		if (lastNearByCheck > 0){
			lastNearByCheck -= 1;
		}			
	
		if (!crashed){
			// Only while driving: x is left to the physics, y is capped and z is overwritten, so
			// forward speed stays constant despite collisions; a crashed car keeps its physics
			// velocity.
			Vector3 tempVect = rigidbody.velocity;
			tempVect.x = SelfRigidbody.velocity.x;
			tempVect.y = MaxVelocityY();
			tempVect.z = speed*frontFactor;
			SelfRigidbody.velocity = tempVect;
		}

		NearByCheck();
		CheckMove();
		CheckLimit();
		CheckJump();
	}

	void moveRight(){		
		rightForceVector.x = (speed * sideFactor);				
		SelfRigidbody.AddForce(rightForceVector);		
	}
	
	void moveLeft(){		
		leftForceVector.x = -(speed * sideFactor);
		SelfRigidbody.AddForce(leftForceVector);		
	}
	
	void CheckLimit(){
		// Outside [minX, maxX] the car is put back on the edge and its sideways velocity zeroed,
		// so steering force can't carry it further out.
		if (SelfTransform.position.x < minX){
			Vector3 newPosition = transform.position;
			newPosition.x = minX;
			SelfTransform.position = newPosition;

			Vector3 tempVect = rigidbody.velocity;
			tempVect.x = 0;
			SelfRigidbody.velocity = tempVect;
		}
		
		if (SelfTransform.position.x > maxX){
			Vector3 newPosition = transform.position;
			newPosition.x = maxX;
			SelfTransform.position = newPosition;

			Vector3 tempVect = rigidbody.velocity;
			tempVect.x = 0;
			SelfRigidbody.velocity = tempVect;
		}
		
		if (!crashed && !jumping){
			Realign();
		}
	}

	void Realign(){
		if (near){			
			return;
		}
		
		Quaternion tempRot = SelfTransform.rotation;
		tempRot.x = rotX;
		tempRot.y = rotY;
		tempRot.z = rotZ;
		tempRot.w = rotW;
		SelfTransform.rotation = tempRot;
	}
	
	void OnCollisionEnter(Collision col){
		//craching front

		if (col.gameObject.tag == "Road"){

			if (playSoundWhenLanding){
				playSoundWhenLanding = false;
				crashLowAudio.Play();
			}

			if (!accelerateAudio.isPlaying && !crashed){
				accelerateAudio.volume = 1;
				accelerateAudio.Play ();
			}
			if (crashed){				
				crashLowAudio.Play ();				
			}	
			return;
		}
		
		
		float distanceZ = col.gameObject.transform.position.z - SelfTransform.position.z;
		// Only a hit on an object 17 to 21 units ahead counts as a crash: with the car at z 100,
		// an enemy at z 119 gives 19 and crashes, while one at z 105 only plays the light impact.
		if (distanceZ > 17 && distanceZ < 21 ){
			accelerateAudio.volume = 0.1f;
			accelerateAudio.Stop ();
			
			if (!crashHighAudio.isPlaying ){
				SelfTransform.Rotate(Random.Range(0, 60), Random.Range(0, 10), Random.Range(0, 10));
				crashHighAudio.Play();
				skidAudio.Stop();
			}
			crashed = true;
			Invoke("CheckCrash", 1);
		}else{
			crashLowAudio.Play();
			skidAudio.Stop();
		}
	}
	
	void OnTriggerEnter(Collider other){
		GameObject otherGameObject = other.gameObject;
		Vector3 temp = otherGameObject.transform.position;
		// Every trigger object, whatever its tag, is moved 30 units behind the car so it is not
		// hit again.
		temp.z = SelfTransform.position.z - 30;
		otherGameObject.transform.position = temp;
		
		if (otherGameObject.tag == "Item"){
			yesAudio.Play();
			hud.IncreaseScore();
		}
		
		if (otherGameObject.tag == "Arrow"){
			jumpAudio.Play();
			arrow = true;
			hud.arrow = true;
		}
		if (otherGameObject.tag == "Missile"){
			missileAudio.Play();
			missile = true;
			hud.missile = true;
		}
	}
	
	/// <summary>
	/// Realign is off while crashed, so this tests whether physics alone brought x, y and z of the
	/// rotation within 0.1 of the start; w is not compared.
	/// </summary>
	void CheckCrash(){
		float tolerance = 0.1f;
		bool recovered = true;
				
		if (Mathf.Abs(SelfTransform.rotation.x - rotX) > tolerance){
			recovered = false;
		}

		if (Mathf.Abs(SelfTransform.rotation.z - rotZ) > tolerance){
			recovered = false;
		}

		if (Mathf.Abs(SelfTransform.rotation.y - rotY) > tolerance){
			recovered = false;
		}

		if (recovered){
			CancelCrash();
			accelerateAudio.Play();
		}else{
			GameOver();
		}
	}
	
	void CancelCrash(){
		crashed = false;
		accelerateAudio.Play();
	}
	
	public bool IsCrashed(){
		return crashed;
	}
	
	/// <summary>
	/// crashed stays true so FixedUpdate stops overriding velocity; the scene reloads two seconds
	/// later.
	/// </summary>
	void GameOver(){
		crashed = true;
		SelfRigidbody.velocity = Vector3.zero;
		
		// RESET
		System.GC.Collect();
		Invoke("ResetScene", 2);
	}

	void ResetScene() {
		AdDirector adDirector = AdDirector.GetScript();
		// Scene 6 is the default; each call bumps the ad director's retry counter and, once it
		// exceeds adAfterRetries, loads scene 10 and resets it: with adAfterRetries 2, calls one
		// and two load 6 and call three loads 10. No-ads or the editor forces 6.
		int levelToLoad = 6;
		
		if (adDirector){
			adDirector.adHowManyRetries += 1;
			if (adDirector.adHowManyRetries > adDirector.adAfterRetries){
				adDirector.adHowManyRetries = 0;
				levelToLoad = 10;
			}
		}

		int iNoAds = PlayerPrefs.GetInt("noads");
		if (iNoAds == 1){
			levelToLoad = 6;
		}

		if (Application.isEditor){
			levelToLoad = 6;
		}

		Application.LoadLevel(levelToLoad);
		System.GC.Collect();
	}
	
	float MaxVelocityY(){
		// Near an enemy or mid-jump, vertical speed passes through unchanged; otherwise only
		// upward speed above maxY is cut, and falling is untouched.
		if (near || jumping){
			return rigidbody.velocity.y;	
		}	
		if (SelfRigidbody.velocity.y > maxY) {
			return maxY;
		}else{
			return SelfRigidbody.velocity.y;
		}
	}
	
	void NearByCheck(){
		if (lastNearByCheck != 0){
			return;
		}
		
		bool nearValue = false;
		for (int i = 0; i < allCarsCount; i++){
			GameObject current = allCars[i];
			selfXZ.x = transform.position.x;
			selfXZ.y = transform.position.z;
			
			carXZ.x = current.transform.position.x;
			carXZ.y = current.transform.position.z;		
			
			
			float distance = Vector2.Distance(selfXZ, carXZ);		
			
			if (distance < 2.4f){
				nearValue = true;
			}
			current = null;
		}		
		near = nearValue;		
		// After this the next steps count 2, 1, 0, so the scan runs again on every third step.
		lastNearByCheck = 3;
	}

	public void CheckMove(){
		// S spends a collected arrow on a jump and A spends a missile on a rocket; both flags are
		// cleared in the HUD too.
		if (Input.GetKeyDown(KeyCode.S)){
			if (arrow){
				arrow = false;
				hud.arrow = false;
				Jump();
			}
		}
		
		if (Input.GetKeyDown(KeyCode.A)){
			if (missile){
				missile = false;
				hud.missile = false;
				LauchRocket();
			}
		}
		
		
		
		// Arrow keys take precedence over the pointer and left over right; the early returns also
		// skip friction for this step.
		if (Input.GetKey(KeyCode.LeftArrow) && !crashed){
			needToPlaySkidAudio = true;
			moveLeft();
			return;
		}
		
		if (Input.GetKey(KeyCode.RightArrow)  && !crashed){
			needToPlaySkidAudio = true;
			moveRight();	
			return;		
		}

		if (Input.GetButton ("Fire1") && !crashed){
			needToPlaySkidAudio = true;
			
			
			Vector3 mousePos = Input.mousePosition;
    		mousePos.z = Camera.main.farClipPlane;
    		Vector3 mouseToWorld = Camera.main.ScreenToWorldPoint(mousePos);

			if (mouseToWorld.x < SelfTransform.position.x){
				moveLeft();
			}			
			else{
				moveRight();
			}
		}else{
			if (!near && !crashed && !jumping){
				CheckFriction();
			}
		}		
	}

	public void LauchRocket(){
		rocketLaucherAudio.Play();
		
		RocketScript rocketScript = ((RocketScript)rocket.GetComponent("RocketScript"));
		rocketScript.Enable();
		// The rocket gets the car's forward speed plus 60: with speed 2 the car moves at 80 and
		// the rocket at 140. Its x and z are set after Enable restores its saved transform, so y
		// stays at the saved height.
		rocketScript.speed = speed*frontFactor + 60;
		
		Vector3 tempPos = rocket.transform.position;
		tempPos.x = SelfTransform.position.x;
		tempPos.z = SelfTransform.position.z - 5;		
		rocket.transform.position = tempPos;
		
		
		missile = false;
	}
	
	void CheckJump(){		
		// While jumping and still below 5, Jump is applied again each step; reaching jumpMaxY ends
		// the jump and arms the landing sound.
		if (SelfTransform.position.y < 5 && jumping ){
			Jump ();
		}
		
		if (SelfTransform.position.y >= jumpMaxY){
			playSoundWhenLanding = true;
			jumping = false;
		}	
	}
	
	public void Jump(){		
		if (!jumpActionAudio.isPlaying){
			jumpActionAudio.Play();
		}
		
		if (SelfRigidbody.velocity.y > 200){
			return;
		}
		skidAudio.Stop();
				
		jumping = true;
		
		SelfRigidbody.AddForce(jumpVector, ForceMode.Impulse);
		
		arrow = false;
	}
	
	public void CheckFriction(){
		float absVelocity = Mathf.Abs(SelfRigidbody.velocity.x);
			
		// Skid volume follows sideways speed, e.g. 30 gives 0.3. Within friction the speed snaps
		// to zero, else it moves friction closer to zero each step: with friction 0.2, 1.0 becomes
		// 0.8, and 0.15 becomes 0.
		skidAudio.volume = absVelocity/100.0f;
		if (absVelocity <= friction){
			Vector3 newVel = SelfRigidbody.velocity;
			newVel.x = 0;
			SelfRigidbody.velocity = newVel;
			skidAudio.Stop();
			needToPlaySkidAudio = false;
			return;
		}
				
		
		if (SelfRigidbody.velocity.x > 0){
			Vector3 newVel = SelfRigidbody.velocity;
			newVel.x -= friction;
			SelfRigidbody.velocity = newVel;
			
			if (needToPlaySkidAudio){
				needToPlaySkidAudio = false;
				if (!playSoundWhenLanding){
					skidAudio.Play();
				}
			}						
		}
		
		if (SelfRigidbody.velocity.x < 0){
			Vector3 newVel = SelfRigidbody.velocity;
			newVel.x += friction;
			SelfRigidbody.velocity = newVel;
			
			if (needToPlaySkidAudio){
				needToPlaySkidAudio = false;
				skidAudio.Play();
			}
		}						
	}
}
