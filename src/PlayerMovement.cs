/*
 * Runs a lane-switching car in an endless drive: touch swipes move the car's target x by 0.7 and
 * step its speed through five gears, while fuel `p` burns down over time. Update handles fuel and
 * input, and FixedUpdate turns `speed` into rigidbody velocity, updates the speed and distance
 * text, and drops the car once it leaves the road's x range. OnTriggerEnter collects coins and
 * petrol and ends the run on obstacles or water through `count()`, which calls GameOver after
 * about one real second. Both update loops run only while `allowtoplay` is true; this class only
 * ever clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour {
	
	public WorldGenrator worldGeneratorScript;
	public Rigidbody caritself;
	//For Player Movement
	public float minSwipeDistX = 20.0f;
	public float minSwipeDistY = 20.0f;
	
	public float speed;
	private Vector3 startPos;
	private Vector3 endPos;
	public float smoothTime = 0.01f;
	private float[] petrolpos = {-0.7f,0f,1.4f,2.1f};
	private float[] cartrafficpos = { -0.7f, 0f};
	/// <summary>
	/// Target x set by swipes; `playerpositionX` eases toward it, with `yVelocity` holding
	/// SmoothDamp's state.
	/// </summary>
	private float playerendposX;
	private float playerpositionX;
	private float yVelocity = 0.0f;
	private float fVelocity = 0.0f;
	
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
	/// Displayed speed, eased toward `speed` so the speed text rolls instead of jumping.
	/// </summary>
	private float fakespeed;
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
	/// Fuel drains by one unit per scaled second, so a full 35 lasts about 35 seconds.
	/// </summary>
	public float p=35f;
	public GameObject petrol;
	public Animator fuelanim;
	[SerializeField]
	public float fsmoothTime = 0.01f;
	
	private float pi;
	private int dist;
	public AudioClip coinscolect;
	public AudioClip petrolpickup;
	// Use this for initialization
	void Start () {
		allowtoplay = false;
		p = 35f;
		// FindGameObjectWithTag returns null when no object has the tag, so each tagged object
		// must exist or Start throws.
		gameMan = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		speed = 0f;
		worldGeneratorScript = GameObject.FindGameObjectWithTag ("world").GetComponent<WorldGenrator>();
		dest = GameObject.FindGameObjectWithTag ("destroyer").GetComponent<Destroyer> ();
		caritself = GetComponent<Rigidbody> ();
		carAnim = GetComponent<Animator> ();
		playerpositionX = transform.position.x;
		playerendposX = transform.position.x ;
		
		speedText = GameObject.FindGameObjectWithTag ("speedtext").GetComponent<Text>();
		gearText = GameObject.FindGameObjectWithTag ("geartext").GetComponent<Text> ();
		distText = GameObject.FindGameObjectWithTag ("DistText").GetComponent<Text> ();
		CoinsText = GameObject.FindGameObjectWithTag ("CoinsText").GetComponent<Text>();
		audioCar  = GetComponent<AudioSource> ();
		audioCar.pitch = 0.1f;
		audioCar.volume = 0.5f;
		audioskidsource.volume = 0.2f;
// Coins persist in PlayerPrefs, which reads 0 when the key is missing.
CoinsText.text = "" + PlayerPrefs.GetInt("coins");
		fuelanim = GameObject.FindGameObjectWithTag ("petrolmeter").GetComponent<Animator> ();
		fuelanim.SetBool ("low", false);

	}

	
	void Update() {
		if(allowtoplay){
			p-=Time.deltaTime*1f;
		gameMan.sdpetrol.value =p;
			if(p<10){
				fuelanim.SetBool("low",true);
			}else{
				
			}
			// The check is true while 1 <= p < 2, but it fires only once: timeScale 0 stops the
			// drain and clearing `allowtoplay` skips this block.
			if((int)p==1&& PlayerPrefs.GetInt("coins")>=50){
				Time.timeScale=0f;
				allowtoplay=false;
				gameMan.pausesystem=true;
				gameMan.petrolbuyAnim.Play("pausepanelcome");
				StartCoroutine(gameMan.adcount1());
			}
		
			// Truncation makes this true once p drops below 1. `count()` is started before
			// `allowtoplay` is cleared because it checks that flag synchronously on entry and
			// would otherwise do nothing.
			if((int)p<=0){
				StartCoroutine(count());
				speed = 0f;
				allowtoplay = false;
				gameMan.pausesystem = true;
				caritself.constraints = RigidbodyConstraints.None;
				audioskidsource.PlayOneShot(audioskid);
				caritself.AddForce(transform.forward*100f);
			}
		
			// The very small smoothTime makes the lane change nearly instant.
			playerpositionX = Mathf.SmoothDamp (playerpositionX, playerendposX,ref yVelocity, smoothTime);
			transform.position = new Vector3 (playerpositionX, transform.position.y, transform.position.z);
			
			if (Input.touchCount > 0) {
				
				// Only the first touch is tracked; its start position is kept from Began until
				// Ended.
				Touch touch = Input.touches [0];
				
				switch (touch.phase) {
				case TouchPhase.Began:
				
					startPos = touch.position;
					break;
				
				case TouchPhase.Ended:
					
					float x_delta = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (startPos.x, 0, 0)).magnitude;
					
					
					float y_delta = (new Vector3 (0, touch.position.y, 0) - new Vector3 (0, startPos.y, 0)).magnitude;
					
					// The larger axis distance decides whether the swipe is horizontal or
					// vertical, and equal distances are ignored.
					if (x_delta > y_delta) {
						
						if (x_delta > minSwipeDistX) {
							float sign = Mathf.Sign (touch.position.x - startPos.x);
							if (sign > 0) {//right
								
							
								// The target is not bounded here. Going past x -2.3 or 3 is
								// handled in FixedUpdate.
								playerendposX +=0.7f;
								// Only top gear (speed 9) is above 8, so skid feedback plays only
								// there.
								if(speed >8f){
									

									audioskidsource.PlayOneShot(audioskid);
									StartCoroutine(count1());
								}
								carAnim.Play("carturnright");
							} else if (sign < 0) {//left
								
								
								playerendposX -=0.7f;

								if(speed >8f){
									

									audioskidsource.PlayOneShot(audioskid);
									StartCoroutine(count1());
								}
								carAnim.Play("carturnleft");
							}
						
						}
					} else if (x_delta < y_delta) {
						
						if (y_delta > minSwipeDistY) {
							
							float sign = Mathf.Sign (touch.position.y - startPos.y);
							if (sign > 0) {//upwards
								// Upshift ladder, checked in order: 2→4.5, 4.5→6.5, 6.5→7.5 (the
								// (5,7) band matches before (6.5,8)), 7.5→9. At 9 nothing changes.
								// Speed 0 matches no band, so play starts with a downswipe into
								// gear 1.
								if(speed <3f &&   speed>1f){
									speed=4.5f;
									gearText.text = ""+2;
									audioCar.pitch=0.14f;
								} else if(speed >4f &&speed<5f){
									speed=6.5f;
									gearText.text = ""+3;
									audioCar.pitch=0.18f;
								}else if(speed >5f &&speed<7f){
									speed=7.5f;
									gearText.text = ""+4;
									audioCar.pitch=0.22f;
								}else if(speed >6.5f &&speed<8f){
									speed=9f;
									gearText.text = ""+5;
									audioCar.pitch=0.26f;
								}
							} else if (sign < 0) {//downwards
								
								// Downshift ladder: 9→7.5, 7.5→6.5, 6.5→4.5. Any other speed,
								// including 4.5 and 0, falls to 2 in gear 1.
								if(speed >8f && speed <9.5f){
									
									
									speed=7.5f;
									gearText.text = ""+4;
									audioCar.pitch=0.22f;
								}else 	if(speed >7f &&speed<8f){
									
									
									speed=6.5f;
									gearText.text = ""+3;
									audioCar.pitch=0.18f;
								}else 	if(speed >6f &&speed<7f){
									
									
									speed=4.5f;
									gearText.text = ""+2;
									audioCar.pitch=0.14f;
								}else{
									
									speed=2f;
									gearText.text = ""+1;
									audioCar.pitch=0.1f;
								}
							}
						}
					} else {
						
					}
					break;
				
				}
				
				
			}
			
			
			
			
		}
	}
	void FixedUpdate(){

		
		if(allowtoplay){
			fakespeed =Mathf.SmoothDamp(fakespeed, speed, ref fVelocity, fsmoothTime);
		// The scale gives the shown figure, for example speed 9 → 200.
		speedText.text = "" + (int)((fakespeed*22.3f))+" kmp";
			
			// Inside these three x windows the left and right objects are raised to local y 0.2.
			// Elsewhere they are lowered to -4, the same positions `count()` and `count1()`
			// toggle.
			if ((transform.position.x < -1.2f && transform.position.x > -1.6f) || (transform.position.x > 2.6 && transform.position.x < 2.9f) || ((transform.position.x > 0.5 && transform.position.x < 0.9f))) {
				right.transform.localPosition = new Vector3(right.transform.localPosition.x,0.2f,right.transform.localPosition.z);
				left.transform.localPosition = new Vector3(left.transform.localPosition.x,0.2f,left.transform.localPosition.z);
				
				
			} else {
				
				right.transform.localPosition = new Vector3(right.transform.localPosition.x,-4f,right.transform.localPosition.z);
				left.transform.localPosition = new Vector3(left.transform.localPosition.x,-4f,left.transform.localPosition.z);
			}
			//Player Velocity

			caritself.velocity = new Vector3( 0 ,0 , speed); 
			dest.speedme = speed;

		// Past the road edges the car is freed and given a downward velocity that keeps this
		// step's z. `allowtoplay` stays true, so this repeats each step until a trigger, such as
		// water, ends the run.
		if(transform.position.x < -2.3f || transform.position.x > 3f){
			caritself.constraints = RigidbodyConstraints.None;
			speed = 0f;
			caritself.velocity = new Vector3(0,-5f,caritself.velocity.z);
		}

			// Distance is z offset by 2.5 and truncated: z 97.6 gives 100. The stored best is
			// raised whenever it is beaten.
			dist = (int)(transform.position.z+2.5f);
			if(dist > PlayerPrefs.GetInt("highestdist")){
				PlayerPrefs.SetInt("highestdist", dist);
			}
			distText.text = ""+(int)(transform.position.z+2.5f);
		}

		
		
	
		
	}
	
	/// <summary>
	/// The tag checks are independent ifs, and each tag gets its own response.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.tag == "coins") {
			Destroy (other.gameObject);
			audioskidsource.PlayOneShot(coinscolect);
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 1);
			CoinsText.text = "" + PlayerPrefs.GetInt ("coins");
		}

		if (other.tag == "petrol") {
			Destroy (other.gameObject);
			// Picking up petrol refills fuel to 35 and clears the low-fuel flag.
			p=35f;
			fuelanim.SetBool ("low", false);
			audioskidsource.PlayOneShot(petrolpickup);
		}
		// Every obstacle tag gets the same crash response: start `count()`, stop, free the
		// rigidbody and push it down and back.
		if((other.tag== "enemycar1" ||other.tag== "enemycar2" ||other.tag== "enemycar3" ||other.tag== "enemycar4")){
			StartCoroutine(count());
			speed = 0f;
			allowtoplay = false;
			gameMan.pausesystem = true;
			caritself.constraints = RigidbodyConstraints.None;
			audioskidsource.PlayOneShot(audioskid);
			caritself.AddForce(transform.up*-200f);
			caritself.AddForce(transform.forward*-100f);
			mainB.set();
		}
		if((other.tag== "copcar")){
			StartCoroutine(count());
			speed = 0f;
			allowtoplay = false;
			gameMan.pausesystem = true;
			caritself.constraints = RigidbodyConstraints.None;
			audioskidsource.PlayOneShot(audioskid);
			caritself.AddForce(transform.up*-200f);
			caritself.AddForce(transform.forward*-100f);
			mainB.set();
		}


		if((other.tag== "enemytree")){
			StartCoroutine(count());
			speed = 0f;
			allowtoplay = false;
			gameMan.pausesystem = true;
			caritself.constraints = RigidbodyConstraints.None;
			audioskidsource.PlayOneShot(audioskid);
			caritself.AddForce(transform.up*-200f);
			caritself.AddForce(transform.forward*-100f);
			mainB.set();
		}
		
		if((other.tag== "enemycarfast1" ||other.tag== "enemycarfast2" )){
			StartCoroutine(count());
			speed = 0f;
			allowtoplay = false;
			gameMan.pausesystem = true;
			caritself.constraints = RigidbodyConstraints.None;
			audioskidsource.PlayOneShot(audioskid);
			caritself.AddForce(transform.up*-200f);
			caritself.AddForce(transform.forward*-100f);
			mainB.set();
		}
		// Water is spawned 0.6 beyond the car on the side it left from, rotated 270° about x.
		if(other.tag == "water"){
			StartCoroutine(count());
			if(transform.position.x < -2.3f){
			
				float x = transform.position.x -0.6f;
			Instantiate(water,  new Vector3(x,0f,transform.position.z), Quaternion.AngleAxis(270,Vector3.right));
			}else{
			
				float x = transform.position.x +0.6f;
				
				Instantiate(water, new Vector3(x,0f,transform.position.z), Quaternion.AngleAxis(270,Vector3.right));
			}
			speed = 0f;
			allowtoplay = false;
			gameMan.pausesystem = true;
			caritself.constraints = RigidbodyConstraints.None;
			
		}
	}
	/// <summary>
	/// Uses real time, so it keeps running while timeScale is 0. It acts only if `allowtoplay` is
	/// still true on entry, so later triggers in the same run do nothing. Timeline: objects raised
	/// for 0.3 s, lowered, wait until 1 s, then save `dist` and call GameOver.
	/// </summary>
	IEnumerator count(){
		if (allowtoplay) {
			float waitTime1 = Time.realtimeSinceStartup + 0.3f;
			float waitTime = Time.realtimeSinceStartup + 1f;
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
			// `dist` is the value from the last FixedUpdate that ran while play was allowed.
			PlayerPrefs.SetInt("tempdist",dist);
			gameMan.GameOver();
		}
	}
	
	/// <summary>
	/// Brief 0.2 s real-time raise of the left and right objects on a fast lane change. It is not
	/// gated by `allowtoplay`.
	/// </summary>
	IEnumerator count1(){
		float waitTime1 = Time.realtimeSinceStartup + 0.2f;
		
		while (Time.realtimeSinceStartup < waitTime1) {
			
			
			
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
			left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
			yield return 0;
		}
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x, -4f, right.transform.localPosition.z);
		left.transform.localPosition = new Vector3 (left.transform.localPosition.x, -4f, left.transform.localPosition.z);
	}
}
