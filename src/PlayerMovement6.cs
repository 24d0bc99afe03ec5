/*
 * Drives an endless-runner car: touch swipes change lanes and gears, a fuel counter runs down
 * while play is allowed, and trigger contacts with coins, fuel, traffic, trees and water update
 * the score or end the run. Update reads input and drains fuel, FixedUpdate applies the speed,
 * trail markers and distance score, and OnTriggerEnter handles collisions. Every ending path
 * starts the count coroutine before clearing allowtoplay, and count then calls
 * GameManager.GameOver after about one real-time second. Coins and best distance persist through
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerMovement6 : MonoBehaviour {

	public WorldGenrator worldGeneratorScript;
	public Rigidbody caritself;
	public float speed;
	private Vector3 startPos;
	private Vector3 endPos;
	public float minSwipeDistX = 20f;
	public float minSwipeDistY = 20f;
		
		
	public float smoothTime = 0.3f;

	private float playerendposX;
	private float playerpositionX;
	private float yVelocity = 0.0F;

	/// <summary>
	/// Fuel left in the tank: it starts at 35, drops by Time.deltaTime each frame while playing,
	/// and a petrol pickup resets it to 35.
	/// </summary>
	private float[] petrolpos = new float[4]{-0.7f,0f,1.4f,2.1f};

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
	public float fsmoothTime = 0.3f;
	private float fVelocity = 0.0F;
	private float fakespeed;
	public Text CoinsText;
	public Text distText;
	public GameObject coinsGameOb;
	private float[] cartrafficpos = new float[2]{-0.7f,0f};
	public bool allowtoplay;
	public GameManager gameMan;
	public mainblast mainB;

	public AudioSource audioCar;
	public AudioSource audioskidsource;
	public AudioClip audioskid;
	/// <summary>
	/// Fuel left in the tank: it starts at 35, drops by Time.deltaTime each frame while playing,
	/// and a petrol pickup resets it to 35.
	/// </summary>
	public float p; //power
	public GameObject petrol;
	public Animator fuelanim;




	/// <summary>
	/// Looks up shared objects by tag, so each tagged object must exist in the scene before this
	/// runs. Speed starts at 0 and allowtoplay starts false, so nothing moves until other code
	/// enables play.
	/// </summary>
	void Start()
	{
		dodge = 0;
		allowtoplay = false;
		p = 35f;
		gameMan = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		speed = 0;
		worldGeneratorScript = GameObject.FindGameObjectWithTag ("world").GetComponent<WorldGenrator> ();
		dest = GameObject.FindGameObjectWithTag ("destroyer").GetComponent<Destroyer>();
		caritself = GetComponent<Rigidbody> ();
		carAnim = GetComponent<Animator>();
		playerpositionX = transform.position.x;
		playerendposX = transform.position.x;
		speedText = GameObject.FindGameObjectWithTag ("speedtext").GetComponent<Text>();
		gearText = GameObject.FindGameObjectWithTag ("geartext").GetComponent<Text>();
		distText = GameObject.FindGameObjectWithTag ("DistText").GetComponent<Text>();
		CoinsText = GameObject.FindGameObjectWithTag ("CoinsText").GetComponent<Text>();
		audioCar = GetComponent<AudioSource> ();
		audioCar.pitch = 0.1f;
		audioCar.volume = 0.5f;
		audioskidsource.volume = 0.2f;
		// Shows the coin total saved from earlier runs.
		CoinsText.text = "" + PlayerPrefs.GetInt ("coins");

		trafficIndex = Random.Range (0,2);
		rearCarIndex = Random.Range (2,5);
		laneIndex = Random.Range (0,4);

		fuelanim = GameObject.FindGameObjectWithTag ("petrolmeter").GetComponent<Animator> ();
		fuelanim.SetBool ("low",false);

	}

	void Update()
	{
		if(allowtoplay)
		{
			p -= Time.deltaTime;
			gameMan.sdpetrol.value = p;
			if(p < 10)
			{
				fuelanim.SetBool ("low",true);
			}
			else
			{
				
			}

			// Fires at most once per run, because it clears allowtoplay. Time.timeScale 0 freezes
			// the fuel drain while the refuel panel is shown.
			if(((int)p == 1)  && PlayerPrefs.GetInt("coins") >= 50 )
			{
				Time.timeScale = 0f;
				allowtoplay = false;
				gameMan.pausesystem = true;
				gameMan.petrolbuyAnim.Play ("pausepanelcome");
				StartCoroutine (gameMan.adcount1());
			}
			// Order matters here: StartCoroutine runs count up to its first yield at once, so
			// count still sees allowtoplay true. Clearing allowtoplay first would skip GameOver.
			if((int)p <= 0)
			{
				StartCoroutine (count());
				speed = 0f;
				allowtoplay = false;
				gameMan.pausesystem = true;
				caritself.constraints =  RigidbodyConstraints.None;
				audioskidsource.PlayOneShot (audioskid);
				caritself.AddForce (transform.forward*100);
			}


			// Each swipe only moves the target x by 0.7. SmoothDamp eases the actual x toward it
			// over about smoothTime, so from x 0 a right swipe glides to 0.7.
			playerpositionX = Mathf.SmoothDamp(playerpositionX,playerendposX,ref yVelocity,smoothTime);
			transform.position = new Vector3 ( playerpositionX, transform.position.y,transform.position.z);
			if (Input.touchCount > 0)
			{
				// Only the first touch is read. The swipe is measured from its Began position to
				// its Ended position in screen pixels.
				Touch touch = Input.touches[0];
				switch (touch.phase)
				{
				case TouchPhase.Began:
					startPos = touch.position;
					break;

				case TouchPhase.Moved:
					break;

				case TouchPhase.Ended:
					float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
					float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
					// The longer axis decides the gesture. Equal distances, or a winning distance
					// of 20 pixels or less, do nothing.
					if(swipeDistHorizontal > swipeDistVertical)
					{
						if (swipeDistHorizontal > minSwipeDistX)
						{
							float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
							if (swipeValue > 0)//right swipe
							{
								playerendposX += 0.7f;
								// Of the gear speeds, only gear 5 (9.2) is above 8, so only a lane
								// change in that gear plays the skid and flashes the trails.
								if(speed > 8)
								{
									audioskidsource.PlayOneShot(audioskid);
									StartCoroutine (count1());
								}

								carAnim.Play ("carturnright");

							}
							else if (swipeValue < 0)
							{
								//left swipe
								playerendposX -= 0.7f;
								if(speed > 8)
								{
									audioskidsource.PlayOneShot(audioskid);
									StartCoroutine (count1());
								}

								carAnim.Play ("carturnleft");
						
							}
						}
					}
					else if(swipeDistHorizontal < swipeDistVertical)
					{
						if (swipeDistVertical > minSwipeDistY)
						{
							float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
							if (swipeValue > 0)//up swipe
							{
				
								//next gear 
								if(speed < 3 && speed > 1)
								{
									speed = 4.5f;
										gearText.text = "2";
									audioCar.pitch = 0.14f;
								}
						

								else if(speed > 4 && speed < 5)
								{
									
									speed = 6.5f;
									gearText.text = "3";
									audioCar.pitch = 0.18f;
								
								}
								else if(speed > 5 && speed < 7)
								{
									speed = 7.5f;
									gearText.text = "4";
									audioCar.pitch = 0.22f;
								}
								else if(speed > 6.5f && speed < 8)
								{
									speed = 9.2f;
									gearText.text = "5";
									audioCar.pitch = 0.26f;
								}
						
								
							}
							else if (swipeValue < 0)//down swipe
							{
								//back gear
						
								if(speed > 8 && speed < 9.5f)
								{
									speed = 7.5f;
									gearText.text = "4";
									audioCar.pitch = 0.22f;
								}
								else if(speed > 7 && speed < 8)
								{
									speed = 6.5f;
									gearText.text = "3";
									audioCar.pitch = 0.18f;
								}
								else if(speed > 6 && speed < 7)
								{
									speed = 4.5f;
									gearText.text = "2";
									audioCar.pitch = 0.14f;
								}
								else 
								{
									speed = 2f;
									gearText.text = "1";
									audioCar.pitch = 0.1f;
								}
							}
						}
					}
					else
					{
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Counts traffic hits this run. It is reset only in Start, so hits add up for the whole run.
	/// </summary>
	private int dodge;
	private int trafficIndex ;
	private int rearCarIndex;
	private int laneIndex;
	private int dist;
	public AudioClip coinscolect;
	public AudioClip petrolpickup;
	void FixedUpdate()
	{
		if(allowtoplay)
		{
			// The displayed speed eases toward the real speed and is shown as that value times
			// 22.3. For example, 4.5 shows as 100.
			fakespeed = Mathf.SmoothDamp (fakespeed, speed, ref fVelocity, fsmoothTime);
			speedText.text = (int)(fakespeed * 22.3f) + " kmp";

			//trailers
			if(((transform.position.x < -1.2f && transform.position.x > -1.6f ) || (transform.position.x > 2.6f && transform.position.x < 2.9f) || (transform.position.x > 0.5f && transform.position.x < 0.9f)))
			{
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x,0.2f,right.transform.localPosition.z);
				left.transform.localPosition =  new Vector3 (left.transform.localPosition.x,0.2f,left.transform.localPosition.z);
			}
			else
			{
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x,-4f,right.transform.localPosition.z);
				left.transform.localPosition =  new Vector3 (left.transform.localPosition.x,-4f,left.transform.localPosition.z);
			}



		
			// Velocity is overwritten every physics step, so only speed drives forward motion and
			// sideways movement comes from the transform in Update.
			caritself.velocity = new Vector3 (0 , 0, speed);

			dest.speedme = speed;

			// Beyond x -2.3 or 3 the car leaves the road. Freeing the constraints and giving it a
			// downward velocity lets it fall, and the water trigger then ends the run.
			if(transform.position.x < -2.3 || transform.position.x > 3)
			{
				caritself.constraints = RigidbodyConstraints.None;
				speed = 0;
				caritself.velocity = new Vector3 (0,-5,caritself.velocity.z);
			}

			// Distance score is forward z plus 2.5, truncated. For example, z 97.6 gives 100,
			// which replaces highestdist only when it is larger.
			dist = (int)(transform.position.z + 2.5f);
			if(dist > PlayerPrefs.GetInt("highestdist"))
			{
				PlayerPrefs.SetInt ("highestdist",dist);
			}
			distText.text = "" + (int)(transform.position.z + 2.5f );

		}

		
	}

	/// <summary>
	/// Tags are checked one after another, so a collider matches at most the branch for its own
	/// tag.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if(other.tag == "coins")
		{
			Destroy (other.gameObject);
			audioskidsource.PlayOneShot (coinscolect);
			PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt("coins")+1);
			CoinsText.text = "" +  PlayerPrefs.GetInt("coins");

		}

		if(other.tag == "petrol")
		{
			Destroy (other.gameObject);
			p = 35f;
			fuelanim.SetBool ("low",false);
			audioskidsource.PlayOneShot (petrolpickup);
			
		}

		// The first three traffic hits only drop the car to speed 2 (gear 1). The fourth hit, when
		// dodge reaches 4, calls Accident.
		if(other.tag == "enemycar1")
		{
			dodge++;
			if(dodge > 3)
			{
				Accident ();
			}
			else
			{
				StartCoroutine (count2());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);
			}

		}
		if(other.tag == "enemycar2")
		{
			dodge++;
			if(dodge > 3)
			{
				Accident ();
			}
			else
			{
				StartCoroutine (count2());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);
			}
		
		}
		if(other.tag == "enemycar3")
		{
			dodge++;
			if(dodge > 3)
			{
				Accident ();
			}
			else
			{
				StartCoroutine (count2());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);
			}

		}
		if(other.tag == "enemycar4")
		{
			dodge++;
			if(dodge > 3)
			{
				Accident ();
			}
			else
			{
				StartCoroutine (count2());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);
			}
		
		}
		if(other.tag == "copcar")
		{
			dodge++;
			if(dodge > 3)
			{
				Accident ();
			}
			else
			{
				StartCoroutine (count2());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);
			}
		
		}

		// A tree ends the run at once, whatever the dodge count.
		if(other.tag == "enemytree")
		{
			StartCoroutine (count());
			speed = 0;
			allowtoplay = false;
			gameMan.pausesystem = true;
			caritself.constraints = RigidbodyConstraints.None;
			audioskidsource.PlayOneShot (audioskid);
			caritself.AddForce (transform.up*-200);
			caritself.AddForce (transform.forward*-100);
			mainB.set();
		
		}
		if(other.tag == "enemycarfast1")
		{
			dodge++;
			if(dodge > 3)
			{
				Accident ();
			}
			else
			{
				StartCoroutine (count2());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);
			}

		}
		if(other.tag == "enemycarfast2")
		{
			dodge++;
			if(dodge > 3)
			{
				Accident ();
			}
			else
			{
				StartCoroutine (count2());
				speed = 2;
				audioskidsource.PlayOneShot (audioskid);
			}

		}

		// The splash spawns 0.6 beyond the car on the side it left the road: left of it when x is
		// below -2.3, otherwise right of it. Rotating 270 degrees about x turns the object
		// upright.
		if(other.tag == "water")
		{
			StartCoroutine (count());
			if(transform.position.x < -2.3f)
			{
				float xpos = transform.position.x - 0.6f;
				Instantiate (water,new Vector3( xpos,0,transform.position.z),Quaternion.AngleAxis(270,Vector3.right));
			}
			else
			{
				float xpos = transform.position.x + 0.6f;
				Instantiate (water,new Vector3(xpos,0,transform.position.z),Quaternion.AngleAxis(270,Vector3.right));
			}


			speed = 0;
			allowtoplay = false;
			gameMan.pausesystem = true;
			caritself.constraints = RigidbodyConstraints.None;

		}
	
	}

	/// <summary>
	/// Game-over sequence. It uses realtimeSinceStartup, so it keeps timing even at timeScale 0. It
	/// shows the trails for 0.3 s, hides them, waits until 1 s has passed, quiets the engine,
	/// stores this run's distance and calls GameOver. It does nothing if play is already disabled
	/// when it starts.
	/// </summary>
	IEnumerator count()
	{
		if(allowtoplay)
		{
			float waitTime1 = Time.realtimeSinceStartup + 0.3f;
			float waitTime = Time.realtimeSinceStartup + 1;

			while(Time.realtimeSinceStartup < waitTime1)
			{
				right.transform.localPosition = new Vector3 (right.transform.localPosition.x,0.2f,right.transform.localPosition.z);
				left.transform.localPosition =  new Vector3 (left.transform.localPosition.x,0.2f,left.transform.localPosition.z);


				yield return 0;
			}
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x,-4f,right.transform.localPosition.z);
			left.transform.localPosition =  new Vector3 (left.transform.localPosition.x,-4f,left.transform.localPosition.z);

			while(Time.realtimeSinceStartup<waitTime)
			{
				yield return 0;
			}

			audioCar.volume = 0.1f;

			PlayerPrefs.SetInt ("tempdist",dist);
			gameMan.GameOver ();
		}
	}


	/// <summary>
	/// Hit feedback for a traffic collision: it resets the gear display and engine pitch to gear 1
	/// and flashes the trails for 0.3 real seconds.
	/// </summary>
	IEnumerator count2()
	{
		gearText.text = "1";
		audioCar.pitch = 0.1f;
		float waitTime1 = Time.realtimeSinceStartup + 0.3f;
		float waitTime = Time.realtimeSinceStartup + 1;

		while(Time.realtimeSinceStartup < waitTime1)
		{
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x,0.2f,right.transform.localPosition.z);
			left.transform.localPosition =  new Vector3 (left.transform.localPosition.x,0.2f,left.transform.localPosition.z);


			yield return 0;
		}
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x,-4f,right.transform.localPosition.z);
		left.transform.localPosition =  new Vector3 (left.transform.localPosition.x,-4f,left.transform.localPosition.z);

		while(Time.realtimeSinceStartup<waitTime1)
		{
			yield return 0;
		}


	}

	/// <summary>
	/// Shorter trail flash of 0.2 real seconds, used for fast lane changes.
	/// </summary>
	IEnumerator count1()
	{
		float waitTime1 = Time.realtimeSinceStartup + 0.2f;
		while(Time.realtimeSinceStartup < waitTime1)
		{
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x,0.2f,right.transform.localPosition.z);
			left.transform.localPosition =  new Vector3 (left.transform.localPosition.x,0.2f,left.transform.localPosition.z);


			yield return 0;
		}
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x,-4f,right.transform.localPosition.z);
		left.transform.localPosition =  new Vector3 (left.transform.localPosition.x,-4f,left.transform.localPosition.z);

	
	}

	/// <summary>
	/// Crash ending shared by the traffic branches. It follows the same order as the tree branch:
	/// count starts before allowtoplay is cleared. The two forces push the car down and backward
	/// once its constraints are released.
	/// </summary>
	private void Accident()
	{
		StartCoroutine (count());
		speed = 0;
		allowtoplay = false;
		gameMan.pausesystem = true;
		caritself.constraints = RigidbodyConstraints.None;
		audioskidsource.PlayOneShot (audioskid);
		caritself.AddForce (transform.up*-200);
		caritself.AddForce (transform.forward*-100);
		mainB.set();
	}
}
