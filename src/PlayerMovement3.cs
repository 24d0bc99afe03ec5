/*
 * Drives the player's car along a lane-based road. Start finds scene objects by tag and resets
 * state. Update burns fuel, eases the car toward a target x, and turns touch swipes into lane
 * changes and gear shifts. FixedUpdate moves the rigidbody forward at the current speed and
 * refreshes the speed and distance readouts. OnTriggerEnter handles pickups and collisions, and
 * the coroutines run timed effects and end the run. The flag allowtoplay gates both update loops,
 * so every crash path clears it and hands control to GameManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerMovement3 : MonoBehaviour {

	public WorldGenrator worldGeneratorScript;

	public Rigidbody caritself;
	public float speed;

	private Vector3 startPos; // Stores the position of the first selection

	private Vector3 endPos; // Stores the end position of the touch

	/// <summary>
	/// Target x that the car eases toward; each horizontal swipe moves it by 0.7 and nothing clamps
	/// it, so repeated swipes can carry the car past the road limits checked in FixedUpdate.
	/// </summary>
	float playerendposX;
	float playerpositionX;

	public float minSwipeDistX = 20f; // Minimum swipe length (pixels)

	public float minSwipeDistY = 20f; // Minimum swipe length (pixels)

	/// <summary>
	/// SmoothDamp velocity state for the lane change; it must persist between frames for the easing
	/// to stay continuous.
	/// </summary>
	float yVelocity=0.0f;

	public float smoothTime = 0.05F; // The smooth value of the transition from one strip to another.

	float fVelocity=0.0f;

	public float fsmoothTime = 0.05F; // The smooth value of the displayed speed.

	public Animator carAnim;

	public GameObject[] car;

	public GameObject[] carwith;


	public Destroyer dest;

	public TrailRenderer trailleft;

	public TrailRenderer trailright;

	public GameObject left;

	public GameObject right;

	public GameObject  water;

	private float[] petrolpos=new float[]{-0.7f,0f,1.4f,2.1f};

	private float[] cartrafficpos=new float[]{-0.7f,0f};

	public Text speedText;

	public Text gearText;

	/// <summary>
	/// Displayed speed, eased toward speed in FixedUpdate so the readout climbs rather than
	/// jumping.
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
	/// Remaining fuel in seconds of play; Start and a petrol pickup set it to 35 and Update
	/// subtracts elapsed time.
	/// </summary>
	public float p;

	/// <summary>
	/// Count of traffic collisions; only Start resets it, so the first hit in a run slows the car
	/// and the second ends the run.
	/// </summary>
	private int dodge;

	public GameObject petrol;

	public Animator fuelanim;

	private int trafficIndex;
	private int rearCarIndex;
	private int laneIndex;

	public AudioClip coinscolect;

	public AudioClip petrolpickup;

	private int dist;

	// Use this for initialization
	void Start () {
		dodge=0;
		allowtoplay=false;
		p = 35;
		gameMan=GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
		speed = 0;
		worldGeneratorScript = GameObject.FindGameObjectWithTag ("world").GetComponent<WorldGenrator> ();
		dest=GameObject.FindGameObjectWithTag("destroyer").GetComponent<Destroyer>();
		caritself = GetComponent<Rigidbody> ();
	    carAnim=GetComponent<Animator>();
		playerpositionX = transform.position.x;
		playerendposX = transform.position.x;
		speedText=GameObject.FindGameObjectWithTag("speedtext").GetComponent<Text>();
		gearText=GameObject.FindGameObjectWithTag("geartext").GetComponent<Text>();
		distText=GameObject.FindGameObjectWithTag("DistText").GetComponent<Text>();
		CoinsText=GameObject.FindGameObjectWithTag("CoinsText").GetComponent<Text>();
		audioCar=GetComponent<AudioSource>();
		audioCar.pitch=0.1f;
		audioCar.volume=0.5f;
		audioskidsource.volume=0.2f;
		// The coin total lives in PlayerPrefs across runs, so the label shows the saved value from
		// the start.
		CoinsText.text=string.Empty+PlayerPrefs.GetInt("coins");
		trafficIndex=Random.Range(0,2);
		rearCarIndex=Random.Range(2,5);
		laneIndex=Random.Range(0,4);
		fuelanim=GameObject.FindGameObjectWithTag("petrolmeter").GetComponent<Animator>();
		fuelanim.SetBool("low",false);

	}

	void Update () {
		if (allowtoplay) {

			// Fuel falls by one per second of scaled game time and drives the fuel slider; below
			// 10 the meter animator is flagged low.
			p-=Time.deltaTime;
			gameMan.sdpetrol.value=p;

			if(p<10)
				fuelanim.SetBool("low",true);

			// The cast truncates, so this fires while p is in [1,2). Setting timeScale to 0
			// freezes the game, and clearing allowtoplay stops this block until GameManager
			// restores it.
			if((int)p==1 && PlayerPrefs.GetInt("coins")>=50){
				Time.timeScale = 0;
				allowtoplay=false;

				gameMan.pausesystem=true;

				gameMan.petrolbuyAnim.Play("pausepanelcome");

				StartCoroutine(gameMan.adcount1());

			}

			// Out of fuel once p drops below 1. count() is started before allowtoplay is cleared
			// because it checks the flag on its first step, which runs inside StartCoroutine;
			// otherwise it would do nothing.
			if((int)p <= 0)
			{
				StartCoroutine(count());

				speed = 0;
				allowtoplay=false;

				gameMan.pausesystem=true;

				caritself.constraints= RigidbodyConstraints.None;

				audioskidsource.PlayOneShot(audioskid);

				caritself.AddForce (transform.forward * 100f);
			}


			// Eases x toward playerendposX; with smoothTime 0.05 the car settles in the new lane
			// within a fraction of a second.
			playerpositionX = Mathf.SmoothDamp(playerpositionX, playerendposX, ref yVelocity, smoothTime);
			transform.position =  new Vector3(playerpositionX, transform.position.y, transform.position.z);


			// Only the first touch is read, and a swipe is measured between its Began and Ended
			// positions.
			if (Input.touchCount>0)
			{
				Touch touch=Input.touches[0];
				switch(touch.phase)
				{
				case TouchPhase.Began:

					startPos = touch.position;

					break;

				case TouchPhase.Moved:

					break;
				case TouchPhase.Stationary:
					break;

				case TouchPhase.Ended:

					float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
						float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;

					// The larger axis decides the swipe; equal distances fall into the empty else.
					if (swipeDistHorizontal > swipeDistVertical) {

						if (swipeDistHorizontal > minSwipeDistX) {


							float swipeValue = Mathf.Sign (touch.position.x - startPos.x); // Swipe in horizontal direction

							if (swipeValue > 0) {

								playerendposX=playerendposX+0.7f;

								// A lane change above speed 8, which only gear 5 reaches, plays a
								// skid and briefly raises the side objects.
								if(speed>8f)
								{
									audioskidsource.PlayOneShot(audioskid);
									StartCoroutine(count1());
								}

								carAnim.Play("carturnright");
							
							} else if (swipeValue < 0) {

								playerendposX=playerendposX-0.7f;

								if(speed>8f)
								{
									audioskidsource.PlayOneShot(audioskid);
									StartCoroutine(count1());
								}


								carAnim.Play("carturnleft");
							
							}

						}
					} else if (swipeDistHorizontal < swipeDistVertical) {

						if (swipeDistVertical > minSwipeDistY) {

							float swipeValueY = Mathf.Sign (touch.position.y - startPos.y); // Swipe in vertical direction

							// Upshift climbs 2→4.5→6.5→7.5→9.1 (gears 1 to 5), and each result
							// lands inside the next branch's window. Speed 0 or 9.1 matches no
							// branch, so an up-swipe there does nothing.
							if (swipeValueY > 0) {


								if (speed < 3f && speed > 1f) {
									speed = 4.5f;
									gearText.text="2";
									audioCar.pitch=0.14f;
								} else if (speed > 4f && speed < 5f) {
									speed = 6.5f;
									gearText.text="3";
									audioCar.pitch=0.18f;
								} else if (speed > 5f && speed < 7f) {
									speed = 7.5f;
									gearText.text="4";
									audioCar.pitch=0.22f;
								} else if (speed > 6.5f && speed < 8f) {
									speed = 9.1f;
									gearText.text="5";
									audioCar.pitch=0.26f;
								}



							} else if (swipeValueY < 0) {

								// Downshift reverses the ladder 9.1→7.5→6.5→4.5→2. Any speed
								// outside the windows, including 0 and 4.5, falls to gear 1 at
								// speed 2, which is also how a stopped car gets moving.
								if (speed > 8f && speed < 9.5f) {
									speed = 7.5f;
									gearText.text="4";
									audioCar.pitch=0.22f;
								} else if (speed > 7f && speed < 8f) {
									speed = 6.5f;
									gearText.text="3";
									audioCar.pitch=0.18f;
								} else if (speed > 6f && speed < 7f) {
									speed = 4.5f;
									gearText.text="2";
									audioCar.pitch=0.14f;
								} else {
									speed = 2;
									gearText.text="1";
									audioCar.pitch=0.1f;
								}


							}

						}

					}
						else
					{
						// This is a drag Not a swipe.
					}

					break;

				}
			}

		}
	}
		void FixedUpdate () {

		if (allowtoplay) {

			// Example: at speed 9.1 the readout settles at (int)(9.1*22.3) = 202.
			fakespeed=Mathf.SmoothDamp(fakespeed, speed, ref fVelocity, fsmoothTime);

			speedText.text=(int)(fakespeed*22.3f)+" kmp";

			// Raises the left and right objects to y 0.2 while the car's x lies in one of three
			// narrow bands, and parks them at y -4 otherwise.
			if (transform.position.x < -1.2f && transform.position.x > -1.6f || (transform.position.x > 2.6f
				&& transform.position.x < 2.9f) || (transform.position.x > 0.5f &&
				transform.position.x < 0.9f)) {
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);

				left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			}
			else {
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4, right.transform.localPosition.z);
				
				left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4, left.transform.localPosition.z);
			}

			// Velocity is rewritten every physics step, so while play is on, any other motion
			// along x or y is discarded.
			caritself.velocity = new Vector3 (0, 0, speed);

			dest.speedme = speed;


			// Past these x limits the car has left the road: it loses its constraints and is
			// pushed downward. allowtoplay stays set, so this repeats every step.
			if (transform.position.x < -2.3f || transform.position.x > 3.0f) {
				caritself.constraints= RigidbodyConstraints.None;
				speed = 0;
				caritself.velocity = new Vector3 (0, -5, caritself.velocity.z);
			}

			// Distance is z offset by 2.5 and truncated; the best value is saved to PlayerPrefs
			// whenever a run beats it.
			dist=(int)(transform.position.z+2.5f);
			if(dist>PlayerPrefs.GetInt("highestdist"))
			{
				PlayerPrefs.SetInt("highestdist",dist);
			}
			distText.text=string.Empty+(int)(transform.position.z + 2.5f);

		}
	}

	void OnTriggerEnter(Collider other)
	{


		if (other.tag == "coins") {
			Destroy (other.gameObject);
			audioskidsource.PlayOneShot (coinscolect);
			// Each coin adds one to the saved total immediately, not at the end of the run.
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 1);
			CoinsText.text = string.Empty + PlayerPrefs.GetInt ("coins");
		}

		if(other.tag=="petrol")
		{
			Destroy(other.gameObject);
			// Refuelling restores the full 35 and clears the low-fuel warning.
			p=35;
			fuelanim.SetBool("low",false);
			audioskidsource.PlayOneShot(petrolpickup);
		}

		// Every traffic tag follows this rule: the first hit drops the car to speed 2 with
		// count2's gear-1 effect, and the second hit calls Accident.
		if (other.tag == "enemycar1")
		{ 
			dodge++;
			if(dodge>1)
			{
				Accident();
			}
			else{
				StartCoroutine(count2());
				speed=2f;
				audioskidsource.PlayOneShot(audioskid);
			}
			
		}

		if (other.tag == "enemycar2")
		{ 
			dodge++;
			if(dodge>1)
			{
				Accident();
			}
			else{
				StartCoroutine(count2());
				speed=2f;
				audioskidsource.PlayOneShot(audioskid);
			}
			
		}

		if (other.tag == "enemycar3")
		{ 
			dodge++;
			if(dodge>1)
			{
				Accident();
			}
			else{
				StartCoroutine(count2());
				speed=2f;
				audioskidsource.PlayOneShot(audioskid);
			}
			
		}

		if (other.tag == "enemycar4")
		{ 
			dodge++;
			if(dodge>1)
			{
				Accident();
			}
			else{
				StartCoroutine(count2());
				speed=2f;
				audioskidsource.PlayOneShot(audioskid);
			}
			
		}

		if (other.tag == "copcar")
		{ 
			dodge++;
			if(dodge>1)
			{
				Accident();
			}
			else{
				StartCoroutine(count2());
				speed=2f;
				audioskidsource.PlayOneShot(audioskid);
			}
			
		}

		// Runs the same crash sequence as Accident without touching dodge, so a tree ends the run
		// on the first hit.
		if (other.tag == "enemytree")
		{
			
				StartCoroutine(count());

				speed = 0;
			allowtoplay=false;
			
			gameMan.pausesystem=true;
			
			caritself.constraints= RigidbodyConstraints.None;

				audioskidsource.PlayOneShot(audioskid);

				caritself.AddForce (transform.up * -200f);
			
				caritself.AddForce (transform.forward * -100f);

			mainB.set();

		}
		if (other.tag == "enemycarfast1")
		{
			dodge++;
			if(dodge>1)
			{
				Accident();
			}
			else{
				StartCoroutine(count2());
				speed=2f;
				audioskidsource.PlayOneShot(audioskid);
			}
			
		}

		if(other.tag=="enemycarfast2")
		{
			dodge++;
			if(dodge>1)
			{
				Accident();
			}
			else{
				StartCoroutine(count2());
				speed=2f;
				audioskidsource.PlayOneShot(audioskid);
			}
		}

		// Water ends the run; count() is started first for the same reason as in Update.
		if(other.tag=="water")
		{
			StartCoroutine(count());

		

			// The splash object is placed 0.6 outward from the car, to the left when x is past
			// -2.3 and to the right otherwise, rotated 270 degrees about the x axis.
			if(transform.position.x<-2.3f)
			{
				var xpos =transform.position.x-0.6f;
				
				Instantiate(water,new Vector3(xpos,0,transform.position.z),Quaternion.AngleAxis(270f,Vector3.right));
				
			}
			else{
				var xpos =transform.position.x+0.6f;
				
				Instantiate(water,new Vector3(xpos,0,transform.position.z),Quaternion.AngleAxis(270f,Vector3.right));
				
				
				
			}


			speed=0;
			allowtoplay=false;

			gameMan.pausesystem=true;

			caritself.constraints= RigidbodyConstraints.None;


		}

	}

	/// <summary>
	/// Game-over sequence: raises the side objects for 0.3 s, lowers them, and waits until 1 s has
	/// passed. It then quiets the engine, stores the run's distance as tempdist and calls GameOver.
	/// Real time is used so the waits still end when timeScale is 0. If allowtoplay is already
	/// false when it starts, it does nothing.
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
			
			left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4, left.transform.localPosition.z);

			while (Time.realtimeSinceStartup < waitTime) {
				yield return 0;
			}

			audioCar.volume=0.1f;
			

			PlayerPrefs.SetInt("tempdist",dist);
			gameMan.GameOver ();


		}
	}

	/// <summary>
	/// Slowdown effect after a first collision: shows gear 1, drops the engine pitch and raises the
	/// side objects for 0.3 s of real time.
	/// </summary>
	IEnumerator count2()
	{
		gearText.text="1";
		audioCar.pitch=0.1f;

		float waitTime1 = Time.realtimeSinceStartup + 0.3f;
		float waitTime = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < waitTime1) {
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
			
			left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			yield return 0;
		}
		
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4, right.transform.localPosition.z);
		
		left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4, left.transform.localPosition.z);
		
		while (Time.realtimeSinceStartup < waitTime1) {
			yield return 0;
		}


	}

	/// <summary>
	/// A shorter 0.2 s raise of the side objects, used for high-speed lane changes.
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
		
		left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4, left.transform.localPosition.z);
		
	
	}

	/// <summary>
	/// Crash: count() is started while allowtoplay is still true. The car then stops, its physics
	/// constraints are released, and it is pushed down and back before mainB.set() is called.
	/// </summary>
	void Accident()
	{
		StartCoroutine(count());

		speed = 0;
		allowtoplay=false;
		
		gameMan.pausesystem=true;
		
		caritself.constraints= RigidbodyConstraints.None;
		
		audioskidsource.PlayOneShot(audioskid);
		
		caritself.AddForce (transform.up * -200f);
		
		caritself.AddForce (transform.forward * -100f);
		
		mainB.set();


	}
}
