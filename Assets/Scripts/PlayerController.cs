/*
 * Runs the player car: it shows the saved car model, lets touch input set sideways velocity,
 * pushes the rigidbody forward while it touches a platform and brakes it in the air. Triggers and
 * collisions, sorted by tag, handle landing bonuses, boosts, props, death and the finish, calling
 * ScoreManager, GameManager and SoundManager. onRamp is set on platform contact and cleared on
 * leaving it, and it switches Update between its ground and air branches. LateUpdate raises game
 * speed and platform spacing in three distance steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class PlayerController : MonoBehaviour {

	public static PlayerController instance;
	[HideInInspector]
	public bool onRamp,dead,isLevelComplete;
	public GameObject explosionPrefab,model,flightimeIndicator,startpoint,cam;
	public ParticleSystem speedEffect;
	CharacterController playerController;
	Rigidbody playerRig;
	public float playerSpeed=20,flightTime;
	int airTimePoints;
	public GameObject inputPointer,dropEffect;
	public Touchpad touchpad;
	Transform prop;
	Vector3 propPos;
	Quaternion propRot;

    [HideInInspector]
    public float distanceCovered;
    float accelerationLimit,brakeStartPoint,currentTimeScale;

    [HideInInspector]
    public bool pointsGiven;

    bool propDetected,effectStarted,propHit;
    bool bonusShown=false;
	// Use this for initialization
	void Awake(){
		instance = this;

	}
	void Start () {

		accelerationLimit = 100f;
        brakeStartPoint = 60f;
        currentTimeScale = 1.3f;

		// CarSelection is switched off and used only for its car_models list: every body is
		// hidden, then the one at the saved index is shown.
		model.GetComponent<CarSelection> ().enabled = false;
		int num = PlayerPrefs.GetInt ("selectedCar", 0);
		foreach (GameObject bodies in model.GetComponent<CarSelection> ().car_models) {
			bodies.SetActive (false);
		}
		model.GetComponent<CarSelection> ().car_models [num].SetActive (true);

		transform.position = startpoint.transform.position;
		playerController = GetComponent<CharacterController> ();
		playerRig = transform.GetComponent<Rigidbody> ();
		// Starting push of 100 along z as an instant velocity change, independent of mass.
		playerRig.AddForce (Vector3.forward * 100, ForceMode.VelocityChange);
		flightTime = 0;
		dead = false;
		isLevelComplete = false;
		pointsGiven = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		model.transform.position = transform.position;
		if (!dead && !isLevelComplete) {
			distanceCovered = transform.position.z - startpoint.transform.position.z;			
			// Fog height starts at -400 and drops one unit per unit travelled.
			cam.GetComponent<GlobalFog> ().height = -400 - distanceCovered;
            LevelBarScript.instance.sliderUpdate((int)distanceCovered);

            ScoreManager.instance.grantPoints(distanceCovered);

            // Runs every frame once the car is within 70 units of distanceToComplete.
            if (distanceCovered > ScoreManager.instance.distanceToComplete - 70)
            {
                GameManager.instance.activateFinishPoints();
            }

        }
		else
			speedEffect.gameObject.SetActive (false);
		if (onRamp) {
			speedEffect.gameObject.SetActive (false);
            flightimeIndicator.SetActive(false);
			flightTime = 0;
			// While below accelerationLimit, a new moveForward coroutine starts every frame, and
			// each adds its force 0.1 seconds later.
			if (playerRig.velocity.z < accelerationLimit)
				StartCoroutine(moveForward());

		} else {
			if (!dead && !isLevelComplete) {
				speedEffect.gameObject.SetActive (true);
                // Above brakeStartPoint in the air, each frame removes a tenth of the whole
                // velocity on all axes; for example, 80 along z drops to 72.
                if (playerRig.velocity.z > brakeStartPoint)
                {
                    playerRig.AddForce(playerRig.velocity * -0.1f, ForceMode.VelocityChange);
                }
				flightTime += Time.deltaTime;
				airTimePoints = 0;
				// The indicator appears after a full second airborne; flightTime is zeroed
				// whenever the car is on a ramp, so it measures only the current jump.
				if (flightTime > 1f) {
					flightimeIndicator.SetActive (true);
				}

			}
		}

	}
	void FixedUpdate()
	{
		if (!dead) {
			MovePlayerHorizontal ();
		}
	}
	IEnumerator moveForward(){
		transform.TransformDirection (Vector3.forward);
		var speed = playerSpeed*1;
		yield return new WaitForSeconds (0.1f);
        // With accelerationLimit 100: below 25 the push is 4 times playerSpeed, 25 to about 33.3
        // gives 3 times, 33.3 to 50 gives 2 times, and above about 55.6 gives 1 times; speeds
        // between 50 and 55.6, and exact boundaries, add no force.
        if (playerRig.velocity.z < accelerationLimit / 4) {
			playerRig.AddForce (Vector3.forward * speed*4, ForceMode.Acceleration);
		}else if (playerRig.velocity.z > accelerationLimit / 4 && playerRig.velocity.z < accelerationLimit/3) {
			playerRig.AddForce (Vector3.forward * speed*3, ForceMode.Acceleration);
		}else if (playerRig.velocity.z > accelerationLimit / 3 && playerRig.velocity.z < accelerationLimit/2) {
			playerRig.AddForce (Vector3.forward * speed*2, ForceMode.Acceleration);
		}else if (playerRig.velocity.z > accelerationLimit / 1.8f) {
			playerRig.AddForce (Vector3.forward * speed, ForceMode.Acceleration);
		}
	}

	void MovePlayerHorizontal(){
		// Only x is overwritten each physics step, so the touchpad value becomes the sideways
		// speed while vertical and forward motion are kept.
		playerRig.velocity = new Vector3 (touchpad.HorizontalValue, playerRig.velocity.y, playerRig.velocity.z);
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "boost") {
			playerRig.AddForce(new Vector3 (0,1.5f,1)  *70, ForceMode.VelocityChange);
		}
		if (other.gameObject.tag == "dead") {
			if (!isLevelComplete && !dead) {
				dead = true;
				ScoreManager.instance.finalizeScore ();
				PlayerPrefs.SetInt ("runningScore", 0);
				flightimeIndicator.SetActive (false);
				// At half time scale, the one-second wait in waitAndCallGameOver lasts about two
				// real seconds.
				Time.timeScale = 0.5f;
				killPlayer ();
				StartCoroutine (waitAndCallGameOver ());
			}
		}
		if (other.gameObject.tag == "finishPoint") {
			if (!isLevelComplete && !dead) {
				ScoreManager.instance.finalizeScore ();
				PlayerPrefs.SetInt ("runningScore", ScoreManager.instance.finalScore);
				// The finish resets time scale to 1.3, undoing the distance steps, and stores it
				// so later restores keep that value.
				Time.timeScale = 1.3f;
                currentTimeScale = 1.3f;
				isLevelComplete = true;
				SoundManager.PlaySfx ("FinishFx");
				flightimeIndicator.SetActive (false);
				GameManager.instance.LevelComplete ();
			}
		}
		if (other.gameObject.tag == "buildingTrigger") {
			sideBuildingManager.swap = true;
		}
		if (other.gameObject.tag == "prop") {
			GameObject trigger = other.gameObject;
			trigger.SetActive (false);
			shakeCamera ( new Vector3(2f,1f,2f));
			// propDetected lets only one prop be knocked loose until resetProp clears it 0.4
			// seconds later; the prop's parent gets a 0.01-mass Rigidbody so the car's hit throws
			// it.
			if (!propDetected) {
				propDetected = true;
				prop = other.gameObject.transform.parent;
				propPos = prop.position;
				propRot = prop.localRotation;
				Rigidbody propRig = prop.gameObject.AddComponent<Rigidbody> ();
				if (propRig != null) {
					propRig.mass = 0.01f;
				} else
					print ("PropRig exception");
				StartCoroutine (resetProp (prop,  propPos,  propRot, trigger));
			}
		}
		if (other.gameObject.tag == "speedBoost") {
			SoundManager.PlaySfx ("Nitro2");
			boostPlayer ();
		}
	}
	public void boostPlayer(){
		playerRig.AddForce(new Vector3 (0,0.2f,1)  *400, ForceMode.VelocityChange);

	}
	IEnumerator waitAndCallGameOver(){
		yield return new WaitForSeconds (1f);
		GameManager.instance.GameOver ();
	}
	/// <summary>
	/// Restores a knocked prop 1.4 scaled seconds after the hit: position and local rotation return
	/// to their saved values, the trigger is enabled again, and the added Rigidbody is removed so
	/// the prop is static.
	/// </summary>
	IEnumerator resetProp(Transform activeProp, Vector3 orgPos,Quaternion orgRot,GameObject trigger){
		yield return new WaitForSeconds (0.4f);
		propDetected = false;
		yield return new WaitForSeconds (1f);
		activeProp.position = orgPos;
		activeProp.localRotation = orgRot;
		trigger.SetActive (true);
		if (activeProp.GetComponent<Rigidbody> () != null) {
			Destroy (activeProp.GetComponent<Rigidbody> ());
		}
	}

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "platform") {
			SoundManager.PlaySfx ("Land");
			onRamp = true;
			// A movePlatform under the platform stops swaying while the car is on it, and
			// OnCollisionExit restarts it; the collider must have a parent.
			if (collision.transform.parent.GetComponent<movePlatform> () != null) {
				collision.transform.parent.GetComponent<movePlatform> ().moveSideways = false;
			}
			// The landing bonus is one point per hundredth of a second airborne, so 1.25 s gives
			// 125. It is granted only while pointsGiven is false and the car moves faster than 20
			// along z.
			if (!pointsGiven && playerRig.velocity.z > 20) {
				pointsGiven = true;
				airTimePoints = (int)(flightTime * 100);
				if (airTimePoints > 0) {
					bonusShown = true;
                    ScoreManager.instance.grantBonus(airTimePoints);
				}
			}


		}
		if (collision.gameObject.tag == "dead") {
			if (!isLevelComplete && !dead) {
				dead = true;
				ScoreManager.instance.finalizeScore ();
				PlayerPrefs.SetInt ("runningScore", 0);
				flightimeIndicator.SetActive (false);
				Time.timeScale = 0.5f;
				killPlayer ();
				StartCoroutine (waitAndCallGameOver ());
			}
		}
		if (collision.gameObject.tag == "boost") {
			SoundManager.PlaySfx ("Jump");
			playerRig.AddForce(new Vector3 (0,1.5f,1)  *150, ForceMode.VelocityChange);
		}
		if (collision.transform.childCount > 0) {
			if (collision.transform.GetChild (0).gameObject.tag == "prop") {
				propHit = true;
				SoundManager.PlaySfx ("PropHitFx");
				StartCoroutine (PropHitEffect ());
			}
		}

	}
	IEnumerator PropHitEffect(){
        // Moves time scale 45% of the way to 0.5, so 1.3 becomes 0.94, then restores
        // currentTimeScale after 0.5 scaled seconds.
        Time.timeScale = Mathf.Lerp(Time.timeScale, 0.5f, .45f);
		cam.GetComponent<MotionBlur>().enabled = true;
		yield return new WaitForSeconds (0.5f);
        Time.timeScale = currentTimeScale;
		cam.GetComponent<MotionBlur>().enabled = false;
		propHit = false;
	}

	IEnumerator stopEffect(){
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = currentTimeScale;
		yield return new WaitForSeconds (0.3f);
		dropEffect.SetActive (false);
		cam.GetComponent<MotionBlur> ().enabled = false;
		effectStarted = false;

	}

	void OnCollisionExit(Collision collision){
		if (collision.gameObject.tag == "platform") {
			onRamp = false;
			if (collision.transform.parent.GetComponent<movePlatform> () != null) {
				collision.transform.parent.GetComponent<movePlatform> ().moveSideways = true;
			}
		}
	}
	public void moveonTouch(){

		Vector3 targetPosition = new Vector3 (inputPointer.transform.position.x,transform.position.y,transform.position.z);
		// A lerp with t of 1 returns the target, so x snaps straight to the pointer's x.
		transform.position = Vector3.Lerp(transform.position, targetPosition, 1f);
	}

	void shakeCamera(Vector3 amount){
		iTween.ShakeRotation (Camera.main.gameObject, iTween.Hash ("amount", amount, "Time", 1f));
	}
	void killPlayer(){
		shakeCamera (new Vector3 (2f, 2f, 2f));
		cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().enabled = false;
		SoundManager.PlaySfx ("CarCrashFx");
		model.gameObject.SetActive (false);
		GameObject explode = Instantiate (explosionPrefab, transform.position, Quaternion.identity);
		// With the follow script off, enabling movePlatform on the camera makes it sway along x
		// like a platform.
		cam.GetComponent<movePlatform> ().enabled = true;
		Destroy (explode,2f);
	}

    /// <summary>
    /// Each step fires once because brakeStartPoint only rises. With distanceToComplete 3200, steps
    /// come at 1000, 1280 and about 1882 units; each raises the brake speed, adds 0.2 to time scale
    /// and adds 10 to platformsGap. Steps are skipped during a prop hit so that the slowed time
    /// scale is not stored as currentTimeScale.
    /// </summary>
    void LateUpdate()
    {
        if (!propHit)
        {
            if (brakeStartPoint < 70f && distanceCovered > ScoreManager.instance.distanceToComplete / 3.2f)
            {
                if(brakeStartPoint != 70f)
                {
                    brakeStartPoint = 70f;
                    Time.timeScale += 0.2f;
                    currentTimeScale = Time.timeScale;
                    PlatformSpawner.instance.platformsGap += 10;
                }
            }
            if (brakeStartPoint < 75f && distanceCovered > ScoreManager.instance.distanceToComplete / 2.5f)
            {
                if (brakeStartPoint != 75f)
                {
                    brakeStartPoint = 75f;
                    Time.timeScale += 0.2f;
                    currentTimeScale = Time.timeScale;
                    PlatformSpawner.instance.platformsGap += 10;
                }
            }
            if (brakeStartPoint < 80f && distanceCovered > ScoreManager.instance.distanceToComplete / 1.7f)
            {
                if (brakeStartPoint != 80f)
                {
                    brakeStartPoint = 80f;
                    Time.timeScale += 0.2f;
                    currentTimeScale = Time.timeScale;
                    PlatformSpawner.instance.platformsGap += 10;
                }
            }
        }
    }
}
