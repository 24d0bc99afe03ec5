/*
 * Drives a touch-controlled car along the z axis: swipes change lane (x) or gear (speed), fuel
 * drains over time, and trigger contacts collect coins or fuel or end the run. Update reads
 * touches and burns fuel, FixedUpdate applies the chosen speed and updates the HUD, and
 * OnTriggerEnter reacts to pickups and obstacles. The count, count1 and count2 coroutines briefly
 * raise the left and right trail objects and time out the end of a run. Both update loops do
 * nothing until allowtoplay is true, which this class never sets itself; every crash path sets it
 * false.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement5 : MonoBehaviour {

	public WorldGenrator worldGeneratorScript;

	public Rigidbody caritself;

	public float speed;

	private Vector3 startPos;

	private Vector3 endPos;

	/// <summary>
	/// Target x of the current lane; each horizontal swipe moves it by 0.7, and playerpositionX
	/// eases toward it.
	/// </summary>
	private float playerendposX;

	private float playerpositionX;

	private float yVelocity;

	private float fVelocity;

	public float minSwipeDistX = 20f;

	public float minSwipeDistY = 20f;

	public float smoothTime = 0.3f;

	public float fsmoothTime = 0.3f;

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

	/// <summary>
	/// Displayed speed, which lags behind speed through SmoothDamp so the speedometer climbs
	/// instead of jumping.
	/// </summary>
	private float fakespeed;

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
	/// Fuel remaining in seconds of scaled game time; starts and refills at 35.
	/// </summary>
	public float p;

	public GameObject petrol;

	public Animator fuelanim;

	/// <summary>
	/// Count of traffic hits this run; the third hit causes an accident and nothing here resets it.
	/// </summary>
	private int dodge;

	private int trafficIndex;

	private int rearCarIndex;

	private int laneIndex;

	private int dist;

	public AudioClip coinscolect;

	public AudioClip petrolpickup;

	private float[] petrolpos={-0.7f,0,1.4f,2.1f};
		
	private float[] cartrafficpos={-0.7f,0};

		void Start () {

		dodge = 0;

		allowtoplay = false;

		p = 35;

		gameMan = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();

		speed = 0f;

		worldGeneratorScript = GameObject.FindGameObjectWithTag ("world").GetComponent<WorldGenrator> ();

		dest = GameObject.FindGameObjectWithTag ("destroyer").GetComponent<Destroyer> ();

		caritself = GetComponent<Rigidbody> ();

		carAnim = GetComponent<Animator> ();

		playerpositionX = transform.position.x;

		playerendposX = transform.position.x;

		speedText = GameObject.FindGameObjectWithTag ("speedtext").GetComponent<Text> ();

		gearText = GameObject.FindGameObjectWithTag ("geartext").GetComponent<Text> ();

		distText = GameObject.FindGameObjectWithTag ("DistText").GetComponent<Text> ();

		CoinsText = GameObject.FindGameObjectWithTag ("CoinsText").GetComponent<Text> ();

		audioCar = GetComponent<AudioSource> ();

		// Pitch 0.1 and gear 1 match the lowest gear, the same values the downshift else-branch
		// sets.
		audioCar.pitch = 0.1f;

		audioCar.volume = 0.5f;

		audioskidsource.volume = 0.2f;

		CoinsText.text = "" + PlayerPrefs.GetInt ("coins");

		trafficIndex = Random.Range (0, 2);

		rearCarIndex = Random.Range (2, 5);

		laneIndex = Random.Range (0, 4);

		fuelanim = GameObject.FindGameObjectWithTag ("petrolmeter").GetComponent<Animator> ();
		fuelanim.SetBool ("low", false);

		}

	// Update is called once per frame

	void Update () {

		if (allowtoplay) {

			// Uses scaled time, so while the fuel purchase prompt sets timeScale to 0 the fuel
			// stops draining.
			p-=Time.deltaTime;

			gameMan.sdpetrol.value = p;

			if (p < 10) {
				fuelanim.SetBool ("low", true);
			}

			// The cast truncates, so this holds for p from 1 up to 2, and the prompt is offered
			// only if at least 50 coins are saved.
			if ((int)p == 1) {
				if (PlayerPrefs.GetInt ("coins") >= 50) {
					Time.timeScale = 0f;
					allowtoplay = false;
					gameMan.pausesystem = true;
					gameMan.petrolbuyAnim.Play ("pausepanelcome");
					StartCoroutine (gameMan.adcount1 ());
				}
			}

			// True once p falls below 1. count must start before allowtoplay is cleared, because
			// it checks allowtoplay in the part that runs synchronously up to its first yield.
			if ((int)p <= 0) {
				StartCoroutine (count());
				speed=0;
				allowtoplay = false;
				gameMan.pausesystem = true;
				caritself.constraints = RigidbodyConstraints.None;
				audioskidsource.PlayOneShot (audioskid);
				caritself.AddForce (transform.forward * 100f);
			}
		
			// Eases x toward the lane target each frame; at smoothTime 0.3 a lane change takes a
			// fraction of a second.
			playerpositionX = Mathf.SmoothDamp (playerpositionX, playerendposX, ref yVelocity, smoothTime);

			transform.position = new Vector3 (playerpositionX, transform.position.y, transform.position.z);
			if (Input.touchCount > 0) {
				Touch touch = Input.touches [0];

				switch (touch.phase) {
				case TouchPhase.Began:
					startPos = touch.position;
					break;
				case TouchPhase.Moved:
					break;
				// A swipe is judged only on release, from the start point recorded at Began; when
				// horizontal and vertical distances are equal it is ignored.
				case TouchPhase.Ended:
					float swipeDistHorizontal = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (startPos.x, 0, 0)).magnitude;

					float swipeDistVertical = (new Vector3 (0, touch.position.y, 0) - new Vector3 (0, startPos.y, 0)).magnitude;

					if (swipeDistHorizontal > swipeDistVertical) {

						if (swipeDistHorizontal > minSwipeDistX) {

							float swipeValue = Mathf.Sign (touch.position.x - startPos.x);

							if (swipeValue > 0f) {
								playerendposX += 0.7f;
								// Speeds above 8 occur only in gear 5 (9.3), so only top gear
								// skids on turns.
								if (speed > 8) {
									audioskidsource.PlayOneShot (audioskid);
									StartCoroutine (count1 ());
								}
								    
								carAnim.Play ("carturnright");
							} else if (swipeValue < 0f) {
								playerendposX -= 0.7f;
								if (speed > 8) {
									audioskidsource.PlayOneShot (audioskid);
									StartCoroutine (count1 ());
								}
								carAnim.Play ("carturnleft");
							}
						}
					} else if (swipeDistHorizontal < swipeDistVertical) {

						if (swipeDistVertical > minSwipeDistY) {

							float swipeValueY = Mathf.Sign (touch.position.y - startPos.y);

							if (swipeValueY > 0f) {

								// Upshift bands: from speed 0 nothing matches, so the car first
								// needs a downswipe. From 2 the chain goes 4.5, 6.5, 7.5, 9.3; 6.5
								// falls in the (5, 7) band, so the (6.5, 8) band only catches 7.5.
								if (speed < 3 && speed > 1) {
									speed = 4.5f;
									gearText.text = "2";
									audioCar.pitch = 0.14f;
								} else if (speed > 4 && speed < 5) {
									speed = 6.5f;
									gearText.text = "3";
									audioCar.pitch = 0.18f;
								} else if (speed > 5 && speed < 7) {
									speed = 7.5f;
									gearText.text = "4";
									audioCar.pitch = 0.22f;
								} else if (speed > 6.5f && speed < 8) {
									speed = 9.3f;
									gearText.text = "5";
									audioCar.pitch = 0.26f;
								}

							} else if (swipeValueY < 0f) {

								// Downshift chain from 9.3 is 7.5, 6.5, 4.5, 2; any other speed,
								// including 0 at the start, falls to the else branch and becomes 2
								// in gear 1.
								if (speed > 8 && speed < 9.5) {
									speed = 7.5f;
									gearText.text = "4";
									audioCar.pitch = 0.22f;
								} else if (speed > 7 && speed < 8) {
									speed = 6.5f;
									gearText.text = "3";
									audioCar.pitch = 0.18f;
								} else if (speed > 6f && speed < 7) {
									speed = 4.5f;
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
			}
		}
	}


	void FixedUpdate () {


		if (allowtoplay) {



			fakespeed = Mathf.SmoothDamp (fakespeed, speed, ref fVelocity, fsmoothTime);

			// Scales game units to the shown figure; at 9.3 this shows 207 kmp once fakespeed
			// settles.
			speedText.text = (int)(fakespeed * 22.3f) + " kmp";


			// Inside these three x bands the trails are raised to y 0.2 and visible; elsewhere
			// they sit at y -4.
			if ((transform.position.x < -1.2f && transform.position.x > -1.6f) || (transform.position.x > 2.6f && transform.position.x < 2.9f) || (transform.position.x > 0.5f && transform.position.x < 0.9f)) {
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
				left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			} else {
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4, right.transform.localPosition.z);
				left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4f, left.transform.localPosition.z);
			}


			// Velocity is overwritten every physics step, so only speed decides forward motion and
			// no sideways or vertical drift builds up while playing.
			caritself.velocity = new Vector3 (0, 0, speed);
			// Shares the current speed with the Destroyer each step.
			dest.speedme = speed;

			// Past the road edges the car is freed and pushed down at 5 units per second. speed is
			// zeroed, but allowtoplay stays true, so the next step resets velocity and this branch
			// pushes it down again.
			if (transform.position.x < -2.3f || transform.position.x > 3) {
				caritself.constraints = RigidbodyConstraints.None;
				speed = 0f;
				caritself.velocity = new Vector3 (0, -5f, caritself.velocity.z);
			}

			// Distance is z plus 2.5, truncated; the saved best is raised whenever it is beaten.
			dist = (int)(transform.position.z + 2.5f);

			if (dist > PlayerPrefs.GetInt ("highestdist")) {
				PlayerPrefs.SetInt ("highestdist", dist);
			}

			distText.text = "" + (int)(transform.position.z + 2.5f);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "coins") {
			Destroy (other.gameObject);
			audioskidsource.PlayOneShot (coinscolect);
			// Coins are kept in PlayerPrefs, so the count carries over between runs.
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 1);
			CoinsText.text = "" + PlayerPrefs.GetInt ("coins");
		}
		if (other.tag == "petrol") {
			Destroy (other.gameObject);
			// Refuels to the full 35 seconds and clears the low-fuel warning.
			p = 35;
			fuelanim.SetBool ("low", false);
			audioskidsource.PlayOneShot (petrolpickup);
		}
		// Every traffic tag shares one rule: the first two hits drop to speed 2 in gear 1 with a
		// trail flash, and the third calls Accident.
		if (other.tag == "enemycar1")
		{
			dodge++;
			if (dodge > 2) {
				Accident ();
			} else {
				StartCoroutine (count2 ());

				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		if (other.tag == "enemycar2")
		{
			dodge++;
			if (dodge > 2) {
				Accident ();
			} else {
				StartCoroutine (count2 ());

				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		if (other.tag == "enemycar3")
		{
			dodge++;
			if (dodge > 2) {
				Accident ();
			} else {
				StartCoroutine (count2 ());

				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		if (other.tag == "enemycar4")
		{
			dodge++;
			if (dodge > 2) {
				Accident ();
			} else {
				StartCoroutine (count2 ());

				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		if (other.tag == "copcar")
		{
			dodge++;
			if (dodge > 2) {
				Accident ();
			} else {
				StartCoroutine (count2 ());

				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}

		// Hitting a tree ends the run at once, whatever dodge holds, with the same forces and
		// blast as Accident.
		if (other.tag == "enemytree") {
			StartCoroutine (count ());
			speed = 0;
			allowtoplay = false;
			gameMan.pausesystem = true;
			caritself.constraints = RigidbodyConstraints.None;
			audioskidsource.PlayOneShot (audioskid);
			caritself.AddForce (transform.up * -200f);
			caritself.AddForce (transform.forward * -100f);
			mainB.set ();
		}



		if (other.tag == "enemycarfast1")
		{
			dodge++;
			if (dodge > 2) {
				Accident ();
			} else {
				StartCoroutine (count2 ());

				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}

		if (other.tag == "enemycarfast2")
		{
			dodge++;
			if (dodge > 2) {
				Accident ();
			} else {
				StartCoroutine (count2 ());

				speed = 2f;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
			
		// The splash is placed 0.6 further out than the car on the side it left by, rotated 270
		// degrees about x; unlike crashes, no blast is set.
		if (other.tag == "water") {
			StartCoroutine (count ());
			if (transform.position.x < -2.3f) {
				float wx = transform.position.x - 0.6f;
				Instantiate (water, new Vector3 (wx, 0, transform.position.z), Quaternion.AngleAxis (270, Vector3.right));
			} else {
				float wx = transform.position.x + 0.6f;
				Instantiate (water, new Vector3 (wx, 0, transform.position.z), Quaternion.AngleAxis (270, Vector3.right));
			}	
			speed = 0;
			allowtoplay = false;
			gameMan.pausesystem = true;
			caritself.constraints = RigidbodyConstraints.None;
		}
	}

	/// <summary>
	/// Uses realtimeSinceStartup so the waits still run while timeScale is 0. It shows the trails
	/// for 0.3 seconds, then hides them, waits until 1 second has passed, stores the distance as
	/// tempdist and calls GameOver. It does nothing if allowtoplay was already false when it
	/// started.
	/// </summary>
	IEnumerator count()
	{
		if (allowtoplay) {
			float waitTime1 = Time.realtimeSinceStartup + 0.3f;
			float waitTime = Time.realtimeSinceStartup + 1f;
			while (Time.realtimeSinceStartup < waitTime1) {
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
				left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
				yield return 0;
			}
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4, right.transform.localPosition.z);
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
	/// Gives the hit slowdown its gear 1 display and pitch and a 0.3 second trail flash; the wait
	/// up to 1 second that follows has no effect after it.
	/// </summary>
	IEnumerator count2()
	{
		gearText.text = "1";
		audioCar.pitch = 0.1f;
		float waitTime1 = Time.realtimeSinceStartup + 0.3f;
		float waitTime = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < waitTime1) {
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
			left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			yield return 0;
		}
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4, right.transform.localPosition.z);
		left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4f, left.transform.localPosition.z);
		while (Time.realtimeSinceStartup < waitTime) {
			yield return 0;
		}
	}

	/// <summary>
	/// Short 0.2 second trail flash used for high-speed lane changes.
	/// </summary>
	IEnumerator count1()
	{
		float waitTime1 = Time.realtimeSinceStartup + 0.2f;
		while (Time.realtimeSinceStartup < waitTime1) {
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
			left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			yield return 0;
		}
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4, right.transform.localPosition.z);
		left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4f, left.transform.localPosition.z);

	}

	/// <summary>
	/// Shared crash ending for the third traffic hit. It starts count before clearing allowtoplay,
	/// frees the body and pushes it down and backward, then sets the blast.
	/// </summary>
	void Accident()
	{
		StartCoroutine (count());
		speed = 0;
		allowtoplay = false;
		gameMan.pausesystem = true;
		caritself.constraints = RigidbodyConstraints.None;
		audioskidsource.PlayOneShot (audioskid);
		caritself.AddForce (transform.up * -200f);
		caritself.AddForce (transform.forward * -100f);
		mainB.set ();
	}


}
