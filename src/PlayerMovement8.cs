/*
 * Drives the player car in a lane-switching runner. Update burns fuel and turns single-touch
 * swipes into a target x position and a gear speed. FixedUpdate applies that speed as z velocity,
 * refreshes the speed and distance text, and drops the car if it leaves the road band.
 * OnTriggerEnter handles coins, fuel, traffic, trees and water. The fuel, crash, tree and water
 * endings each start count, clear allowtoplay and set gameMan.pausesystem, and count later calls
 * gameMan.GameOver. Coins, best distance and last distance persist through PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerMovement8 : MonoBehaviour {

	public WorldGenrator worldGeneratorScript;


	public Rigidbody caritself;
	public float speed;
    /// <summary>
    /// Screen position where the current touch began; it is set on TouchPhase.Began and read on
    /// Ended.
    /// </summary>
    Vector3 startPos;
    Vector3 endPos;
    /// <summary>
    /// Target x the car glides toward. Each sideways swipe moves it by 0.7, and nothing here bounds
    /// it, so going too far is caught by FixedUpdate's x &lt; -2.3 or &gt; 3 check.
    /// </summary>
    float playerendposX;
    /// <summary>
    /// Current smoothed x, written to the transform each Update.
    /// </summary>
    float playerpositionX;
	float[] petrolpos = { -0.7f, 0.0f, 1.4f, 2.1f };
	float[] cartrafficpos = { -0.7f, 0.0f };
    /// <summary>
    /// Velocity state that SmoothDamp carries between calls for the x glide; fVelocity does the
    /// same for the displayed speed.
    /// </summary>
    float yVelocity;
    float fVelocity;
	/// <summary>
	/// Minimum swipe lengths in screen pixels along each axis; shorter swipes are ignored.
	/// </summary>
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
	/// Displayed speed, eased toward speed so the readout climbs instead of jumping.
	/// </summary>
	float fakespeed;
	public Text CoinsText;
	public Text distText;

	public GameObject coinsGameOb;

	public bool allowtoplay = false;
	public GameManager gameMan;
	public mainblast mainB;
	public AudioSource audioCar;
	public AudioSource audioskidsource;
	public AudioClip audioskid;
	/// <summary>
	/// Fuel left, in seconds of play. It starts at 35, drains by deltaTime and is refilled to 35 by
	/// a petrol pickup.
	/// </summary>
	public float p;
	public GameObject petrol;
	public Animator fuelanim;
	/// <summary>
	/// Traffic hits so far this run. Only Start resets it, and the fourth hit ends the run.
	/// </summary>
	int dodge;
	int trafficIndex;
	int rearCarIndex;
	int laneIndex;
	int dist;

	public AudioClip coinscolect;
	public AudioClip petrolpickup;
    void Start()
    {
		dodge = 0;
		// Update and FixedUpdate do nothing until allowtoplay is set true.
		allowtoplay = false;
		p = 35f;
		gameMan = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
        speed = 0;

		worldGeneratorScript = GameObject.FindGameObjectWithTag ("world").GetComponent<WorldGenrator>();

		dest = GameObject.FindGameObjectWithTag ("destroyer").GetComponent<Destroyer>();

        caritself = GetComponent<Rigidbody>();
        carAnim = GetComponent<Animator>();


        // Starting with current and target x equal keeps the car still until the first swipe.
        playerpositionX = this.transform.position.x;
        playerendposX = this.transform.position.x;

		speedText = GameObject.FindGameObjectWithTag ("speedtext").GetComponent<Text> ();
		gearText = GameObject.FindGameObjectWithTag ("geartext").GetComponent<Text> ();
		distText = GameObject.FindGameObjectWithTag ("DistText").GetComponent<Text> ();
		CoinsText = GameObject.FindGameObjectWithTag ("CoinsText").GetComponent<Text> ();


		audioCar = GetComponent<AudioSource> ();
		// Pitch 0.1 is the first-gear value that the downshift code and count2 also use.
		audioCar.pitch = 0.1f;
		audioCar.volume = 0.5f;
		audioskidsource.volume = 0.2f;

		CoinsText.text = "" + PlayerPrefs.GetInt ("coins");
		
		trafficIndex = Random.Range (0, 2);
		rearCarIndex = Random.Range (2, 5);
		laneIndex = Random.Range (0, 4);

		fuelanim = GameObject.FindGameObjectWithTag ("petrolmeter").GetComponent<Animator>();
		fuelanim.SetBool ("low",false);

	}

	// Update is called once per frame
	void Update () {

		if(allowtoplay)
		{
			// Under timeScale 0 deltaTime is 0, so the fuel pause below also freezes this drain.
			p -= Time.deltaTime;
			gameMan.sdpetrol.value = p;

			if (p < 10) 
			{
				fuelanim.SetBool ("low", true);
			}
			// With at least 50 coins, fuel in [1, 2) pauses the game and plays the petrolbuyAnim
			// panel instead of ending the run; for example, p = 1.4 with 60 coins pauses here.
			if((int)p == 1 && PlayerPrefs.GetInt("coins") >= 50)
			{
				Time.timeScale = 0;
				allowtoplay = false;
				gameMan.pausesystem = true;
				gameMan.petrolbuyAnim.Play ("pausepanelcome");
				StartCoroutine (gameMan.adcount1 ());

			}
			// The int cast ends the run once p drops below 1; for example, p = 0.8 truncates to 0.
			if ((int)p <= 0) {

				// count must start while allowtoplay is still true, because its body runs at once
				// up to its first yield and does nothing if play has already stopped.
				StartCoroutine (count ());
				speed = 0;
				allowtoplay = false;
				gameMan.pausesystem = true;
				// Freeing the constraints lets the forward push move and turn the car freely.
				caritself.constraints = RigidbodyConstraints.None;
				audioskidsource.PlayOneShot (audioskid);
				caritself.AddForce (transform.forward * 100);



			}

			// Eases x toward the swipe target, taking roughly smoothTime seconds.
			playerpositionX = Mathf.SmoothDamp(playerpositionX,playerendposX , ref yVelocity, smoothTime); 
			transform.position = new Vector3 (playerpositionX, transform.position.y, transform.position.z);
		
			// Only the first touch is read, and a swipe is judged when it ends, measured from
			// where it began.
			if (Input.touchCount > 0)
            {
                Touch touch = Input.touches[0];
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        startPos = touch.position;
                        break;

                    case TouchPhase.Stationary:
                        break;

                    case TouchPhase.Ended:

                        float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
                        float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
						// The longer axis decides the swipe type; equal lengths do nothing.
						if (swipeDistHorizontal > swipeDistVertical)
						{
							if (swipeDistHorizontal > minSwipeDistX)
                        	{
	                            float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
    	                        if (swipeValue > 0) // right swipe
        	                    {
								
								playerendposX += 0.7f;
								// Only the gear 5 speed of 10 is above 9, so only then does a lane
								// change skid and raise the markers.
								if (speed > 9) {
									audioskidsource.PlayOneShot (audioskid);
									StartCoroutine (count1 ());

								}
								carAnim.Play ("carturnright");
						
							}
							else if (swipeValue < 0) // left swipe
							{
								playerendposX -= 0.7f;
								if (speed > 9) {
									audioskidsource.PlayOneShot (audioskid);
									StartCoroutine (count1 ());
								}
								carAnim.Play ("carturnleft");
							}
                        	}
                    	}
                    	else if (swipeDistVertical > swipeDistHorizontal)
                    		
                    	{
							if (swipeDistVertical > minSwipeDistY)
                        	{
	                            float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
        	                    if (swipeValue > 0) // upward swipe
            	                {
									// An upshift steps from one gear speed to the next:
									// 2→5→7→9→10. A speed outside these bands, such as 0 or 10, is
									// left unchanged.
									if (speed < 3 && speed > 1) {
										speed = 5;
										gearText.text = "2";
										audioCar.pitch = 0.14f;

									} else if (speed > 4 && speed < 5.5) {
										speed = 7;
										gearText.text = "3";
										audioCar.pitch = 0.18f;

									} else if (speed > 6.5 && speed < 7.5) {

										speed = 9;
										gearText.text = "4";
										audioCar.pitch = 0.22f;

									} else if (speed > 8 && speed < 9.5) {
										
										speed = 10;
										gearText.text = "5";
										audioCar.pitch = 0.26f;
									}
                	            }
                	            else if (swipeValue < 0) // downward swipe
                	            {
									
									
									// Downshift trace: 10→9, then 9→7 (9 fails speed > 9 and falls
									// to the next band), then 7→5. Anything else, including 5 and
									// 2, becomes 2.
									if (speed > 9 && speed < 10.5) {
										speed = 9;
										gearText.text = "4";
										audioCar.pitch = 0.22f;

									} else if (speed > 8 && speed < 9.5) {
										speed = 7;
										gearText.text = "3";
										audioCar.pitch = 0.18f;

									} else if (speed > 6.5 && speed < 7.5) {
										speed = 5;
										gearText.text = "2";
										audioCar.pitch = 0.14f;

									}  else {
										speed = 2;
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

    void FixedUpdate()
    {

		if (allowtoplay) {
			fakespeed = Mathf.SmoothDamp (fakespeed, speed, ref fVelocity, fsmoothTime); 
			// The readout is the eased speed times 22.3, truncated, so a speed of 10 settles at
			// 223.
			speedText.text = (int)((fakespeed) * 22.3f) + " kmp";

			// Inside the three x bands (-1.6, -1.2), (0.5, 0.9) and (2.6, 2.9), the left and right
			// objects are raised to local y 0.2; elsewhere they sit at -4.
			if ((transform.position.x < -1.2f && transform.position.x > -1.6f) || (transform.position.x > 2.6f && transform.position.x < 2.9f) || (transform.position.x > 0.5f && transform.position.x < 0.9f)) {
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
				left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			} else {
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4f, right.transform.localPosition.z);
				left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4f, left.transform.localPosition.z);
			}
			// Velocity is overwritten every step, so forward motion comes only from speed, and x
			// changes only through the transform set in Update.
			caritself.velocity = new Vector3 (0, 0, speed);

			dest.speedme = speed;

			// Past x -2.3 or 3 the car is freed and sinks at 5 per step's velocity. allowtoplay
			// stays true, so this check repeats every step.
			if (transform.position.x < -2.3f || transform.position.x > 3) {
				
				caritself.constraints = RigidbodyConstraints.None;
				speed = 0;
				
				caritself.velocity = new Vector3 (0, -5, caritself.velocity.z);
			}

			// Distance is z plus 2.5, truncated; for example, z 97.8 gives 100. A new best is
			// saved to highestdist at once.
			dist = (int)(transform.position.z + 2.5f);
			if(dist > PlayerPrefs.GetInt("highestdist"))
			{
				PlayerPrefs.SetInt ("highestdist", dist);
			}
			distText.text = "" + (int)(transform.position.z + 2.5f);
		}


    }
    void OnTriggerEnter(Collider other)
    {

		// Each coin adds 1 to the saved total immediately, so collected coins stay saved even if
		// the run later ends.
		if (other.tag == "coins") {

			Destroy (other.gameObject);
			audioskidsource.PlayOneShot (coinscolect);
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 1);
			CoinsText.text = "" + PlayerPrefs.GetInt ("coins");
		}
		if (other.tag == "petrol") {
			Destroy (other.gameObject);
			p = 35;
			fuelanim.SetBool ("low", false);
			audioskidsource.PlayOneShot (petrolpickup);


		}

		// Traffic trace: hits one to three drop to the gear 1 speed of 2 with a skid and count2.
		// The fourth hit, where dodge becomes 4, calls Accident.
		if (other.tag == "enemycar1") {
			dodge++;
			if (dodge > 3) {

				Accident ();
			}
			else
			{
				StartCoroutine (count2 ());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);
				
			}

		}
		if (other.tag == "enemycar2") {
			dodge++;
			if (dodge > 3) {

				Accident ();
			}
			else
			{
				StartCoroutine (count2 ());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);

			}

		}
		if (other.tag == "enemycar3") {
			dodge++;
			if (dodge > 3) {

				Accident ();
			}
			else
			{

				StartCoroutine (count2 ());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);

			}

		}
		if (other.tag == "enemycar4") {
			dodge++;
			if (dodge > 3) {

				Accident ();
			}
			else
			{
				StartCoroutine (count2 ());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);

			}

		}
		// The cop car counts toward the same dodge total as the other traffic.
		if (other.tag == "copcar") {
			dodge++;
			if (dodge > 3) {

				Accident ();
			}
			else
			{
				StartCoroutine (count2 ());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);
				
			}


		}
		// A tree ends the run on the first touch, whatever dodge is, with the same effects as
		// Accident.
		if (other.tag == "enemytree") {
			StartCoroutine (count ());
			speed = 0;
			allowtoplay = false;
			gameMan.pausesystem = true;
			caritself.constraints = RigidbodyConstraints.None;
			audioskidsource.PlayOneShot (audioskid);
			caritself.AddForce (transform.up * -200);
			caritself.AddForce (transform.forward * -100);
			mainB.set ();
		}

		if (other.tag == "enemycarfast1") {
			dodge++;
			if (dodge > 3) {

				
				Accident ();
			}
			else
			{
				StartCoroutine (count2 ());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);
			}
		}

		if (other.tag == "enemycarfast2") {
			dodge++;
			if (dodge > 3) {

				
				Accident ();
			}
			else
			{
				StartCoroutine (count2 ());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);
			}
		}
		// Water ends the run without calling mainB. The splash is placed 0.6 outward on the side
		// the car left: to the left when x is below -2.3, otherwise to the right.
		if (other.tag == "water") {
			StartCoroutine (count ());
			if (transform.position.x < -2.3f) {
				float xpos = transform.position.x - 0.6f;
				Instantiate (water, new Vector3 (xpos, 0, transform.position.z), Quaternion.AngleAxis (270, Vector3.right));
			} else {
				float xpos = transform.position.x + 0.6f;
				Instantiate (water, new Vector3 (xpos, 0, transform.position.z), Quaternion.AngleAxis (270, Vector3.right));
			}
			speed = 0;
			allowtoplay = false;
			gameMan.pausesystem = true;
			caritself.constraints = RigidbodyConstraints.None;
		}
    }

	/// <summary>
	/// Game-over sequence: shows the markers for 0.3 s of real time, waits until 1 s has passed, then
	/// stores the run distance and calls GameOver. Real time is used so it still runs when timeScale
	/// is 0. Does nothing if play already stopped.
	/// </summary>
	IEnumerator count()
	{
		if (allowtoplay) {
			float waitTime1 = Time.realtimeSinceStartup + 0.3f ;
			float waitTime = Time.realtimeSinceStartup + 1.0f;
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
	/// Runs after traffic hits one to three. It shows gear 1 and raises the markers for 0.3 s of
	/// real time, so it keeps working even while timeScale is 0.
	/// </summary>
	IEnumerator count2()
	{
		gearText.text = "1";
		audioCar.pitch = 0.1f;
		float waitTime1 = Time.realtimeSinceStartup + 0.3f ;
		float waitTime = Time.realtimeSinceStartup + 1.0f;
		while (Time.realtimeSinceStartup < waitTime1) {
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
			left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			yield return 0;
		}
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4f, right.transform.localPosition.z);
		left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4f, left.transform.localPosition.z);
		while (Time.realtimeSinceStartup < waitTime1) {

			yield return 0;
		}
		

	}

	/// <summary>
	/// Raises the markers for 0.2 s of real time after a lane change at top speed.
	/// </summary>
	IEnumerator count1()
	{
	
		float waitTime1 = Time.realtimeSinceStartup + 0.2f ;
		while (Time.realtimeSinceStartup < waitTime1) {
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
			left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			yield return 0;
		}
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4f, right.transform.localPosition.z);
		left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4f, left.transform.localPosition.z);

	}

	/// <summary>
	/// Ends the run after the fourth traffic hit. count is started before allowtoplay is cleared,
	/// for the reason given in Update; the car is then freed, pushed down and back, and mainB is
	/// activated.
	/// </summary>
	void Accident()
	{
		StartCoroutine (count ());
		speed = 0;
		allowtoplay = false;
		gameMan.pausesystem = true;
		caritself.constraints = RigidbodyConstraints.None;
		audioskidsource.PlayOneShot (audioskid);
		caritself.AddForce (transform.up * -200);
		caritself.AddForce (transform.forward * -100);
		mainB.set ();

	}
}
