/*
 * Runs a lane-switching car runner. Update burns fuel and eases the car's x toward a target lane.
 * It also reads one touch, where sideways swipes move the target by 0.7 and vertical swipes step
 * speed between fixed gear values. FixedUpdate drives forward velocity, updates the speed and
 * distance text and drops the car when it leaves the road. OnTriggerEnter handles pickups and
 * obstacles. Every run-ending path clears allowtoplay, which gates both update loops; Start clears
 * it too, so nothing moves until it is set true.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PlayerMovement7 : MonoBehaviour {
	float[] petrolpos = new float[]{ -0.7f, 0 ,1.4f, 2.1f};
	float[] cartrafficpos=new float[]{-0.7f,0};
	/// <summary>
	/// Thresholds are in screen pixels, since they are compared against Touch.position differences.
	/// </summary>
	public float minSwipeDistX = 20f;
	public float minSwipeDistY = 20f;

	public float smoothTime = 0.05f;
	public float fsmoothTime = 0.05f;
	/// <summary>
	/// playerendposX is the target lane x that swipes change; playerpositionX is the smoothed x
	/// actually written to the transform each frame.
	/// </summary>
	private float playerendposX;
	private float playerpositionX;
	public float speed;
	/// <summary>
	/// SmoothDamp's ref velocities; they must persist between frames or the easing restarts from
	/// zero each call.
	/// </summary>
	private float yVelocity=0.0f;
	private float fVelocity = 0.0f;
	public Rigidbody caritself;
	Vector3 startPos;
	Vector3 endPos;
	public WorldGenrator worldGeneratorScript;
	public Animator carAnim;
	public GameObject[] car;
	public GameObject[] carwith;
	public Destroyer dest;
	public TrailRenderer trailleft;
	public TrailRenderer trailright;
	public GameObject left;
	public GameObject right;
	public GameObject water;
	public Text speedText;
	public Text gearText;
	float fakespeed;
	public Text CoinsText;
	public Text distText;
	public GameObject coinsGameOb;
	public bool allowtoplay;
	public GameManager gameMan;
	public mainblast mainB;
	public AudioSource audioCar;
	public AudioSource audioskidsource;
	public AudioClip audioskid;
	/// <summary>
	/// Fuel in seconds of play: set to 35 here and on each petrol pickup, and drained by
	/// Time.deltaTime in Update.
	/// </summary>
	public float p;
	public GameObject petrol;
	public Animator fuelanim;
	// Use this for initialization
	int dodge;
	int trafficIndex;
	int rearCarIndex;
	int laneIndex;
	void Start () {
		// dodge counts car hits this run; only Start resets it, so one hit is forgiven per run and
		// the second calls Accident.
		dodge = 0;

		allowtoplay = false;
		p = 35f;
		// If no object carries the tag, the lookup returns null and GetComponent throws, so these
		// tagged objects must exist in the scene.
		gameMan = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		speed = 0f;
		worldGeneratorScript = GameObject.FindGameObjectWithTag ("world").GetComponent<WorldGenrator> ();
		dest = GameObject.FindGameObjectWithTag ("destroyer").GetComponent<Destroyer> ();
		caritself = GetComponent<Rigidbody> ();
		carAnim = GetComponent<Animator> ();
		playerpositionX = transform.position.x;
		playerendposX = transform.position.x;
		speedText=GameObject.FindGameObjectWithTag ("speedtext").GetComponent<Text>();
		gearText=GameObject.FindGameObjectWithTag ("geartext").GetComponent<Text>();
		distText=GameObject.FindGameObjectWithTag ("DistText").GetComponent<Text>();
		CoinsText=GameObject.FindGameObjectWithTag ("CoinsText").GetComponent<Text>();
		audioCar = GetComponent<AudioSource> ();
		// Pitch 0.1 is the gear-1 pitch that the downshift and count2 also use.
		audioCar.pitch = 0.1f;
		audioCar.volume = 0.5f;
		audioskidsource.volume = 0.2f;



		// PlayerPrefs.GetInt returns 0 when the key was never saved.
		CoinsText.text = "" + PlayerPrefs.GetInt ("coins");

		// The int overload of Random.Range excludes the max, giving 0–1 here, 2–4 and 0–3 below.
		trafficIndex = UnityEngine.Random.Range (0,2);

		rearCarIndex = UnityEngine.Random.Range (2,5);

		laneIndex = UnityEngine.Random.Range (0,4);
		fuelanim=GameObject.FindGameObjectWithTag ("petrolmeter").GetComponent<Animator> ();
		fuelanim.SetBool ("low", false);
	}
	void Update () {

		if (allowtoplay == true) {
			// Time.deltaTime is 0 while timeScale is 0, so fuel stops draining during the pause
			// below.
			p = p - Time.deltaTime;
			gameMan.sdpetrol.value = p;
			if(p<10f){

				fuelanim.SetBool ("low", true);
			}
			// Truncation makes this true for p from 1 up to just under 2. The first such frame
			// pauses and clears allowtoplay, so it fires once unless play resumes inside that
			// window.
			if ((int)p == 1 && PlayerPrefs.GetInt ("coins") >= 50) {
				Time.timeScale = 0;
				allowtoplay = false;

				gameMan.pausesystem = true;
				gameMan.petrolbuyAnim.Play ("pausepanelcome");
				StartCoroutine (gameMan.adcount1 ());
			}

			// Truncation toward zero means this fires once p drops below 1, e.g. p = 0.98 gives 0.
			if ((int)p <= 0) {
				StartCoroutine (count ());
				speed = 0f;
				allowtoplay = false;

				gameMan.pausesystem = true;

				// Freeing the constraints lets physics tip and slide the car after the forward
				// push.
				caritself.constraints = RigidbodyConstraints.None;
				audioskidsource.PlayOneShot (audioskid);
				caritself.AddForce (transform.forward * 100f);
			}
			
			playerpositionX = Mathf.SmoothDamp (playerpositionX, playerendposX, ref yVelocity, smoothTime);
			
			transform.position = new Vector3 (playerpositionX, transform.position.y, transform.position.z);
			if (Input.touchCount > 0) {
				Touch touch = Input.touches [0];



				switch (touch.phase) {
					//record initial touch position.
				case TouchPhase.Began:
					startPos = touch.position;
					break;

					//interpret swipe mainly in terms of direction relative to screen orientation.
				case TouchPhase.Ended:
					//gesture length for X and Y axes

					float gestureLengthX = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (startPos.x, 0, 0)).magnitude;
					float gestureLengthY = (new Vector3 (0, touch.position.y, 0) - new Vector3 (0, startPos.y, 0)).magnitude;
					// Equal lengths match neither branch, so a perfectly diagonal swipe does
					// nothing.
					if (gestureLengthX > gestureLengthY) {
						if (gestureLengthX > minSwipeDistX) {
							float Direction = Mathf.Sign (touch.position.x - startPos.x);

							if (Direction > 0) {
								// The target is not clamped; repeated swipes keep adding 0.7, and
								// going past x -2.3 or 3 triggers the fall in FixedUpdate.
								playerendposX = playerendposX + 0.7f;
								// Speeds set in this file are 0, 2, 5, 7, 9 and 11, so only top
								// gear (11) plays the skid on a lane change.
								if (speed > 10f) {
									audioskidsource.PlayOneShot (audioskid);
									StartCoroutine (count1 ());
								}
								carAnim.Play ("carturnright");
							}
							else if (Direction < 0) {

								playerendposX = playerendposX - 0.7f;
								if (speed > 10f) {
									audioskidsource.PlayOneShot (audioskid);
									StartCoroutine (count1 ());
								}
								carAnim.Play ("carturnleft");
							}

						}
					} else if (gestureLengthX < gestureLengthY) {
						if (gestureLengthY > minSwipeDistY) {
							float Direction = Mathf.Sign (touch.position.y - startPos.y);
							if (Direction > 0) {

								// Each band holds exactly one gear speed: 2→5, 5→7, 7→9, 9→11. At
								// 11 or 0 no band matches, so an upswipe does nothing.
								if (speed < 3f && speed > 1f) {

									speed = 5f;
									gearText.text = "2";
									audioCar.pitch = 0.14f;
								}

								else if (speed > 4f && speed < 5.5f) {
									speed = 7f;
									gearText.text = "3";
									audioCar.pitch = 0.18f;
								}

								else if (speed > 6.5f && speed < 7.5f) {
									speed = 9f;
									gearText.text = "4";
									audioCar.pitch = 0.22f;
								}

								else if (speed > 8f && speed < 9.5f) {
									speed = 11f;
									gearText.text = "5";
									audioCar.pitch = 0.26f;
								}

							} else if (Direction < 0) {
								// Traced: 11→9, 9→7 (9 fails the first test but passes 8–10), 7→5.
								// Any other value, including 5, 2 and 0, falls to gear 1 at speed
								// 2.
								if (speed > 9f && speed < 11.5f) {
									speed = 9f;
									gearText.text = "4";
									audioCar.pitch = 0.22f;
								} else if (speed > 8f && speed < 10f) {
									speed = 7f;
									gearText.text = "3";
									audioCar.pitch = 0.18f;
								} else if (speed > 6.5f && speed < 7.5f) {
									speed = 5f;
									gearText.text = "2";
									audioCar.pitch = 0.14f;
								} else {
									speed = 2f;
									gearText.text = "1";
									audioCar.pitch = 0.1f;
								}
							}

						}
					}
					break;
				}
			} //if input over
		}
	}
	
	void FixedUpdate () {
		if (allowtoplay == true) {
			// The shown speed lags the real one; e.g. at a steady speed 11 the text reads (int)(11
			// × 22.3) = 245.
			fakespeed = Mathf.SmoothDamp (fakespeed, speed, ref fVelocity, fsmoothTime);
			speedText.text = "" + (int)(fakespeed * 22.3f) + " kmp";
			// Within these three x bands the left and right objects are raised to local y 0.2;
			// elsewhere they sit at -4.
			if ((transform.position.x < -1.2f && transform.position.x > -1.6f) || 
				(transform.position.x > 2.6f && transform.position.x < 2.9f) || (transform.position.x > 0.5f && transform.position.x < 0.9f)) {
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
				left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			} else {
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4f, right.transform.localPosition.z);
				left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4f, left.transform.localPosition.z);
			}
			
			// Velocity is overwritten every physics step: x motion comes only from the transform
			// writes in Update, and y velocity is held at 0.
			caritself.velocity = new Vector3 (0, 0f, speed);
			dest.speedme = speed;
			
			// Past these road edges the car is freed and sent downward at -5 with speed 0.
			// allowtoplay stays true, so this repeats each step.
			if (transform.position.x < -2.3f || transform.position.x > 3f) {
				caritself.constraints = RigidbodyConstraints.None;
				speed = 0;
				caritself.velocity = new Vector3 (0, -5f, caritself.velocity.z);
			}
			// Distance is z offset by 2.5 and truncated; the best value is saved whenever it is
			// beaten.
			dist = (int)(transform.position.z + 2.5f);
			if (dist > PlayerPrefs.GetInt ("highestdist")) {
				PlayerPrefs.SetInt ("highestdist",dist);
			}
			distText.text = "" + (int)(transform.position.z + 2.5f);
		}//allow to play over
	}
	int dist;
	/// <summary>
	/// Holds left and right at local y 0.2 for 0.2 s of real time, then sets them back to -4.
	/// </summary>
	IEnumerator count1(){
		
	
		// Real time is used so the wait still advances when timeScale is 0; yield return 0 resumes
		// next frame.
		float waitTime1 = Time.realtimeSinceStartup + (0.2f);
		while (Time.realtimeSinceStartup < waitTime1) {
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
			
			left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			
			yield return 0;
		}
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4f, right.transform.localPosition.z);

		left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4f, left.transform.localPosition.z);

	}

	public AudioClip coinscolect;
	public AudioClip petrolpickup;
	void OnTriggerEnter (Collider other){
		
	
		if (other.tag == "coins") {

			// Destroy is deferred to the end of the frame, so the rest of this call still runs.
			Destroy (other.gameObject);

			audioskidsource.PlayOneShot (coinscolect);
			// The coin total is saved to PlayerPrefs at once, not at the end of the run.
			PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt("coins")+1);
			CoinsText.text = "" + PlayerPrefs.GetInt ("coins");
		}
		
		if (other.tag == "petrol") {
			
			Destroy (other.gameObject);
			p = 35f;
			fuelanim.SetBool ("low", false);
			audioskidsource.PlayOneShot (petrolpickup);
		}
		
		
		
		
		// First car hit: gear drops to 1 at speed 2. Second hit on any car tag calls Accident.
		// Each car tag below repeats this.
		if (other.tag == "enemycar1") {
			dodge++;
			if (dodge > 1) {
				Accident ();
			} else {
				StartCoroutine (count2 ());
				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		
		
		if (other.tag == "enemycar2") {
			dodge++;
			if (dodge > 1) {
				Accident ();
			} else {
				StartCoroutine (count2 ());
				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		
		if (other.tag == "enemycar3") {
			dodge++;
			if (dodge > 1) {
				Accident ();
			} else {
				StartCoroutine (count2 ());
				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		
		if (other.tag == "enemycar4") {
			dodge++;
			if (dodge > 1) {
				Accident ();
			} else {
				StartCoroutine (count2 ());
				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		
		if (other.tag == "copcar") {
			dodge++;
			if (dodge > 1) {
				Accident ();
			} else {
				StartCoroutine (count2 ());
				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		// A tree ends the run at once, whatever dodge is, with the same steps as Accident.
		if (other.tag == "enemytree") {
			

			StartCoroutine (count ());
			speed = 0f;
			allowtoplay = false;

			gameMan.pausesystem = true;

			caritself.constraints = RigidbodyConstraints.None;
			audioskidsource.PlayOneShot (audioskid);
			caritself.AddForce (transform.up * -200f);
			caritself.AddForce (transform.forward * -100f);
			mainB.set();
			
		}
		
		if (other.tag == "enemycarfast1") {
			dodge++;
			if (dodge > 1) {
				Accident ();
			} else {
				StartCoroutine (count2 ());
				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		
		if (other.tag == "enemycarfast2") {
			dodge++;
			if (dodge > 1) {
				Accident ();
			} else {
				StartCoroutine (count2 ());
				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		
		// The splash spawns 0.6 beyond the car on the side it left the road, rotated 270° about x;
		// no skid sound or mainB.set call here.
		if (other.tag == "water") {
			
			StartCoroutine (count ());
			if (transform.position.x < -2.3f) {
				float xpos = transform.position.x-0.6f;
				Instantiate (water, new Vector3 (xpos, 0f, transform.position.z),Quaternion.AngleAxis(270f,Vector3.right));
			} else {
				float xpos = transform.position.x+0.6f;
				Instantiate (water, new Vector3 (xpos, 0f, transform.position.z),Quaternion.AngleAxis(270f,Vector3.right));
			}
			speed = 0f;
			allowtoplay = false;
			
			gameMan.pausesystem = true;
			
			caritself.constraints = RigidbodyConstraints.None;
			
		}
		
	}

	/// <summary>
	/// The run ends only if play was still allowed when this started. It saves the run distance for
	/// the game manager, then calls GameOver 1 s after the 0.3 s real-time effect began.
	/// </summary>
	IEnumerator count(){
		// Callers clear allowtoplay right after StartCoroutine. The body runs up to its first
		// yield before that, so this check still passes.
		if (allowtoplay == true) {
			float waitTime1 = Time.realtimeSinceStartup + (0.3f);
			float waitTime = Time.realtimeSinceStartup + (1f);
			while (Time.realtimeSinceStartup < waitTime1) {
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
				
				left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
				yield return 0;
			}
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4f, right.transform.localPosition.z);
			
			left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4f, left.transform.localPosition.z);
			
			while (Time.realtimeSinceStartup < waitTime) {
				yield return 0;
			}
			audioCar.volume = 0.1f;
			PlayerPrefs.SetInt ("tempdist", dist);

			gameMan.GameOver ();
		}
	}

	/// <summary>
	/// Resets the gear text and pitch to gear 1 to match the speed 2 set by the caller, then holds
	/// left and right up for 0.3 s.
	/// </summary>
	IEnumerator count2(){
		gearText.text = "1";
		audioCar.pitch = 0.1f;
		float waitTime1 = Time.realtimeSinceStartup + (0.3f);
		float waitTime = Time.realtimeSinceStartup + (1f);
		while (Time.realtimeSinceStartup < waitTime1) {
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
			
			left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			yield return 0;
		}
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4f, right.transform.localPosition.z);
		
		left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4f, left.transform.localPosition.z);
	}

	/// <summary>
	/// Ends the run: count is started while allowtoplay is still true, then movement stops and the
	/// freed car is pushed down and backward.
	/// </summary>
	void Accident(){
		StartCoroutine (count ());
		speed = 0f;
		allowtoplay = false;
		
		gameMan.pausesystem = true;
		
		caritself.constraints = RigidbodyConstraints.None;
		audioskidsource.PlayOneShot (audioskid);
		caritself.AddForce (transform.up * -200f);
		caritself.AddForce (transform.forward * -100f);
		mainB.set();
	}
}
