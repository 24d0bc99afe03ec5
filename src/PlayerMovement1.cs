/*
 * Runs the player car of a lane-based endless driver. Start finds the scene objects it needs by
 * tag and resets fuel, speed and engine audio. Update drains fuel, eases the car sideways toward a
 * target x, and turns one-finger swipes into lane or gear changes. FixedUpdate turns `speed` into
 * forward velocity and updates the speed and distance text, and OnTriggerEnter handles pickups and
 * crashes. `allowtoplay` gates all per-frame work; Start sets it false and no method here sets it
 * true, and each end-of-run path clears it before `count` ends the game after one real second.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class PlayerMovement1 : MonoBehaviour
{
    public WorldGenrator worldGeneratorScript;
    public Rigidbody caritself;
    /// <summary>
    /// Forward speed in world units per second, set only to fixed gear values by swipes and to zero
    /// on a crash. FixedUpdate copies it into the rigidbody's z velocity.
    /// </summary>
    public float speed;
    Vector3 startPos;
    Vector3 endPos;
    /// <summary>
    /// Target x that Update eases toward; each horizontal swipe moves it 0.7, with no clamp.
    /// </summary>
    float playerendposX;
    /// <summary>
    /// Minimum swipe length in screen pixels, since touch positions are in pixels; shorter swipes
    /// are ignored.
    /// </summary>
    public float minSwipeDistX = 20;
    public float minSwipeDistY = 20;
    /// <summary>
    /// Approximate time SmoothDamp takes to reach the target lane x.
    /// </summary>
    public float smoothTime = 0.1f;
    public float fsmoothTime = 0.1f;
    float playerpositionX;
    /// <summary>
    /// SmoothDamp's velocity state for the sideways easing, carried between frames through `ref`;
    /// `fVelocity` does the same for the displayed speed.
    /// </summary>
    float yVelocity = 0.0f;
    float fVelocity = 0.0f;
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
    /// Smoothed copy of `speed` used only for the speedometer text, so gear jumps show as a ramp.
    /// </summary>
    float fakespeed;
    public Text CoinsText;
    public Text distText;
    public GameObject coinsGameOb;
    /// <summary>
    /// Master switch for input, fuel, movement and UI; once false, every crash and fuel branch
    /// below is skipped, so each end-of-run path fires once.
    /// </summary>
    public bool allowtoplay = false;
    public GameManager gameMan;
    public mainblast mainB;
    public  AudioSource audioCar;
    public AudioSource audioskidsource;
    public AudioClip audioskid;

    /// <summary>
    /// Remaining fuel in seconds of play, counted down by Update and reset to 35 by a petrol
    /// pickup.
    /// </summary>
    public float p;
    public GameObject petrol;

    float[] petrolpos=new float[]
    {
        -0.7f,0f,1.4f,2.1f
    };

    float[] cartrafficpos = new float[]
{
        -0.7f,0f
};
    public Animator fuelanim;
    int trafficIndex;
    int rearCarIndex;
    int laneIndex;
    int dist;
    public AudioClip coinscolect;
    public AudioClip petrolpickup;
    // Start is called before the first frame update
    void Start()
    {
        allowtoplay = false;
        p = 35;
        // FindGameObjectWithTag returns null when no object carries the tag, so each tagged object
        // must exist or the GetComponent call throws here; these lookups replace any inspector
        // value.
        gameMan = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        speed = 0f;

        worldGeneratorScript = GameObject.FindGameObjectWithTag("world").GetComponent<WorldGenrator>();
        dest = GameObject.FindGameObjectWithTag("destroyer").GetComponent<Destroyer>();
        caritself = GetComponent<Rigidbody>();
        carAnim = GetComponent<Animator>();
        playerpositionX = transform.position.x;
        playerendposX = transform.position.x;

        speedText = GameObject.FindGameObjectWithTag("speedtext").GetComponent<Text>();
        gearText = GameObject.FindGameObjectWithTag("geartext").GetComponent<Text>();
        distText = GameObject.FindGameObjectWithTag("DistText").GetComponent<UnityEngine.UI.Text>();
        CoinsText = GameObject.FindGameObjectWithTag("CoinsText").GetComponent<UnityEngine.UI.Text>();

        // Pitch 0.1 matches the gear 1 pitch used by the downshift branch; higher gears raise it
        // by 0.04 each.
        audioCar = GetComponent<AudioSource>();
        audioCar.pitch = 0.1f;
        audioCar.volume = 0.5f;
        // `audioskidsource`, `mainB`, `left`, `right` and `water` are not looked up here and must
        // already be assigned.
        audioskidsource.volume = 0.2f;
        CoinsText.text = "" + PlayerPrefs.GetInt("coins");

        trafficIndex = UnityEngine.Random.Range(0, 2);
        rearCarIndex = UnityEngine.Random.Range(2, 5);
        laneIndex = UnityEngine.Random.Range(0, 4);

        fuelanim = GameObject.FindGameObjectWithTag("petrolmeter").GetComponent<Animator>();
        fuelanim.SetBool("low", false);

        
    }

    void Update()
    {
        if (allowtoplay)
        {
            // At time scale 1, a full tank of 35 lasts about 35 seconds; at `p` under 10 the meter
            // animator gets "low".
            p -= Time.deltaTime;
            gameMan.sdpetrol.value = p;
            if (p < 10)
            {
                fuelanim.SetBool("low", true);

            }
            // `(int)p == 1` holds while `p` is in [1, 2). With at least 50 coins it freezes time,
            // which also stops Time.deltaTime from draining fuel, and hands off to the game
            // manager's purchase panel.
            if ((int)p == 1 && PlayerPrefs.GetInt("coins")>=50)
            {
                Time.timeScale = 0;
                allowtoplay = false;
                gameMan.pausesystem = true;
                gameMan.petrolbuyAnim.Play("pausepanelcome");
                StartCoroutine(gameMan.adcount1());
            }
            // Truncation makes this true once `p` drops below 1, e.g. 0.6 becomes 0. `count` is
            // started before `allowtoplay` is cleared because its allowtoplay check runs at once
            // inside StartCoroutine; reversed, GameOver would never be called.
            if ((int)p <= 0)
            {
                StartCoroutine(count());
                speed = 0f;
              
                allowtoplay = false;
                gameMan.pausesystem = true;
                caritself.constraints = RigidbodyConstraints.None;

                audioskidsource.PlayOneShot(audioskid);
                caritself.AddForce(transform.forward * 100);
            }
            

                // Only x is eased here; y and z stay as physics left them, so sideways motion
                // bypasses the rigidbody velocity set in FixedUpdate.
                playerpositionX = Mathf.SmoothDamp(playerpositionX, playerendposX, ref yVelocity, smoothTime);
                transform.position = new Vector3(playerpositionX, transform.position.y, transform.position.z);
               
            
  
            
            if (Input.touchCount > 0)
            {

                // Only the first touch is read; a swipe counts only when that touch ends, measured
                // from where it began.
                Touch touch = Input.touches[0];

                switch (touch.phase)
                {
                    case TouchPhase.Began:

                     
                        startPos = touch.position;
                        break;


                    case TouchPhase.Ended:

                        float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;

                        float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;

                        // The longer axis decides the swipe kind; equal horizontal and vertical
                        // lengths do nothing.
                        if (swipeDistVertical < swipeDistHorizontal)//swip left ,right
                        {
                            if (swipeDistHorizontal > minSwipeDistX)
                            {
                                float swipeValue = Mathf.Sign(touch.position.x - startPos.x);

                                if (swipeValue > 0)//right
                                {


                               

                                    // Moves the target one lane step; leaving the road past x -2.3
                                    // or 3 is handled in FixedUpdate.
                                    playerendposX += 0.7f;
                                    // A turn above speed 8, which in practice means gear 5 at 9.3,
                                    // also plays a skid and raises the `left`/`right` objects
                                    // briefly.
                                    if (speed > 8)
                                    {
                                        audioskidsource.PlayOneShot(audioskid);
                                            StartCoroutine(count1());
                                    }
                                   carAnim.Play("carturnright");
                                }
                                else if (swipeValue < 0)//left
                                {
                                  

                                    playerendposX -= 0.7f;

                                        if (speed > 8)
                                        {
                                            audioskidsource.PlayOneShot(audioskid);
                                       StartCoroutine(count1());
                                   }
                                    carAnim.Play("carturnleft");
                                  

                                }
                            }
                        }
                        else if (swipeDistVertical > swipeDistHorizontal)//swip top//bot
                        {
                            if (swipeDistVertical > minSwipeDistY)
                            {


                                float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
                                if (swipeValue > 0)//up
                                {

                                    // Upshift table, tried in order: 2→4.5, 4.5→6.5, 6.5→7.5,
                                    // 7.5→9.3. At 6.5 the (5,7) branch matches before (6.5,8),
                                    // giving 7.5. Speeds 0 and 9.3 match none, so an upward swipe
                                    // from a standstill does nothing.
                                    if (speed < 3 && speed > 1)
                                    {
                                        speed = 4.5f;
                                        gearText.text = "2";
                                        audioCar.pitch = 0.14f;
                                    }
                                    else if (speed > 4 && speed < 5)
                                    {
                                        speed = 6.5f;
                                        gearText.text = "3"; audioCar.pitch = 0.18f;
                                    }
                                    else if (speed > 5 && speed < 7)
                                    {
                                        speed = 7.5f;
                                        gearText.text = "4"; audioCar.pitch = 0.22f;
                                    }
                                    else if (speed > 6.5 && speed < 8)
                                    {
                                        speed = 9.3f;
                                        gearText.text = "5"; audioCar.pitch = 0.26f;
                                    }
                                }
                                else if (swipeValue < 0)//down
                                {
                                   
                                        // Downshift table: 9.3→7.5, 7.5→6.5, 6.5→4.5, and anything
                                        // else, including 0 at the start, goes to 2 in gear 1. A
                                        // downward swipe is therefore what gets the car moving.
                                        if (speed > 8 && speed < 9.5f)
                                        {
                                            speed = 7.5f;
                                            gearText.text = "4"; audioCar.pitch = 0.22f;
                                        }
                                        else if (speed > 7 && speed < 8)
                                        {
                                            speed = 6.5f;
                                            gearText.text = "3"; audioCar.pitch = 0.18f;
                                        }
                                        else if (speed > 6 && speed < 7)
                                        {
                                            speed = 4.5f;
                                            gearText.text = "2"; audioCar.pitch = 0.14f;
                                        }
                                        else
                                        {
                                            speed = 2;
                                            gearText.text = "1"; audioCar.pitch = 0.1f;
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
            // Eases the displayed speed toward the real one in fixed steps. Example: at 9.3 the
            // text settles on (int)(9.3 × 22.3) = 207.
            fakespeed = Mathf.SmoothDamp(fakespeed, speed, ref fVelocity, fsmoothTime);

            speedText.text = "" + (int)(fakespeed * 22.3f) + " kmp";


            // Within the x bands (-1.6,-1.2), (0.5,0.9) and (2.6,2.9), the `left` and `right`
            // objects are raised to local y 0.2; elsewhere they drop to -4. This rewrite runs
            // every physics step, so it can override what `count1` sets.
            if ((transform.position.x < -1.2f && transform.position.x > -1.6f) || (transform.position.x > 2.6f && transform.position.x < 2.9f) || (transform.position.x > 0.5f && transform.position.x < 0.9f))
            {
                right.transform.localPosition = new Vector3(right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
                left.transform.localPosition = new Vector3(left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
            }
            else
            {
                right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4.0f, right.transform.localPosition.z);
                left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4.0f, left.transform.localPosition.z);
            }

            // Velocity is forward only: x is driven by Update's transform writes, and y is zeroed
            // every step while play continues.
            caritself.velocity = new Vector3(0, 0, speed);
           

           

            dest.speedme = speed;

            // Off the road, the car is freed from its constraints and stopped. Because
            // `allowtoplay` stays set, each later step first zeroes the velocity at the line
            // above, then this branch reapplies the -5 y fall.
            if (transform.position.x < -2.3f || transform.position.x > 3f)
            {
                caritself.constraints = RigidbodyConstraints.None;
                speed = 0;
                caritself.velocity = new Vector3(0, -5f, caritself.velocity.z);
            }
            // Distance is z plus 2.5, truncated; e.g. z 10.7 gives 13. The best value is kept in
            // PlayerPrefs "highestdist".
            dist = (int)(transform.position.z + 2.5f);
         
            if(dist > PlayerPrefs.GetInt("highestdist"))
            {
                PlayerPrefs.SetInt("highestdist", dist);
            }
            distText.text = "" + (int)(transform.position.z + 2.5f);
        }
    }

























    void OnTriggerEnter(Collider other)
    {

   

        // Each coin adds one to the PlayerPrefs "coins" total, which the fuel-purchase check in
        // Update reads; the object is destroyed so it cannot trigger again.
        if (other.tag == "coins")
        {

            Destroy(other.gameObject);
            audioskidsource.PlayOneShot(coinscolect);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 1);
            CoinsText.text = "" + PlayerPrefs.GetInt("coins");

        }
        if (other.tag == "petrol")
        {

            Destroy(other.gameObject);
            // Refuels to the starting 35 and clears the low-fuel animation.
            p = 35f;
            fuelanim.SetBool("low", false);
            audioskidsource.PlayOneShot(petrolpickup);
        }

        // All eight obstacle tags get identical handling: start `count` while `allowtoplay` is
        // still true, stop input, free the rigidbody, then push it down and backward and call
        // `mainB.set()`. A later hit finds `allowtoplay` false, so `count` does nothing.
        if (other.tag == "enemycar1")
        {
            StartCoroutine(count());
            speed = 0f;
           
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;

            audioskidsource.PlayOneShot(audioskid);
            caritself.AddForce(transform.up * -200);

            caritself.AddForce(transform.forward * -100);
            mainB.set();
        }
        if (other.tag == "enemycar2")
        {
            StartCoroutine(count());
            speed = 0f;
           
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;

            audioskidsource.PlayOneShot(audioskid);
            caritself.AddForce(transform.up * -200);

            caritself.AddForce(transform.forward * -100);
            mainB.set();
        }
        if (other.tag == "enemycar3")
        {
            StartCoroutine(count());
            speed = 0f;
          
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;

            audioskidsource.PlayOneShot(audioskid);
            caritself.AddForce(transform.up * -200);

            caritself.AddForce(transform.forward * -100);
            mainB.set();
        }
        if (other.tag == "enemycar4")
        {
            StartCoroutine(count());
            speed = 0f;
         
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;

            audioskidsource.PlayOneShot(audioskid);
            caritself.AddForce(transform.up * -200);

            caritself.AddForce(transform.forward * -100);
            mainB.set();
        }
        if (other.tag == "copcar")
        {
            StartCoroutine(count());
            speed = 0f;
           
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;

            audioskidsource.PlayOneShot(audioskid);
            caritself.AddForce(transform.up * -200);

            caritself.AddForce(transform.forward * -100);
            mainB.set();
        }
      

        if (other.tag == "enemytree")
        {
            StartCoroutine(count());
            speed = 0f;
           
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;

            audioskidsource.PlayOneShot(audioskid);
            caritself.AddForce(transform.up * -200);

            caritself.AddForce(transform.forward * -100);
            mainB.set();
        }
      
        if (other.tag == "enemycarfast1")
        {
            StartCoroutine(count());
            speed = 0f;
           
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;

            audioskidsource.PlayOneShot(audioskid);
            caritself.AddForce(transform.up * -200);

            caritself.AddForce(transform.forward * -100);
            mainB.set();
        }
        if (other.tag == "enemycarfast2")
        {
            StartCoroutine(count());
            speed = 0f;
           
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;

            audioskidsource.PlayOneShot(audioskid);
            caritself.AddForce(transform.up * -200);

            caritself.AddForce(transform.forward * -100);
            mainB.set();
        }
      

        if (other.tag == "water")
        {
            StartCoroutine(count());
            // The splash object is spawned 0.6 beyond the car on the side it left the road, x <
            // -2.3 for the left and otherwise the right. It sits at y 0, rotated 270° about the x
            // axis; no forces are applied here.
            if (transform.position.x < -2.3f)
            {
                float posx = (transform.position.x) - 0.6f;
                Instantiate(water, new Vector3(posx, 0f, transform.position.z), Quaternion.AngleAxis(270f, Vector3.right));
            }
            else
            {
                float posx = (transform.position.x) + 0.6f;
                Instantiate(water, new Vector3(posx, 0f, transform.position.z), Quaternion.AngleAxis(270f, Vector3.right));
            }

            speed = 0f;
          
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;
        }


    }
    /// <summary>
    /// Ends a run. The allowtoplay check happens once, synchronously inside StartCoroutine, so
    /// callers must start this before clearing the flag. Waits use realtimeSinceStartup, so they
    /// keep counting even with Time.timeScale at 0.
    /// </summary>
    IEnumerator count()
    {
        if (allowtoplay)
        {
            float waitTime1 = Time.realtimeSinceStartup + 0.3f;
            float waitTime = Time.realtimeSinceStartup + 1f;
            // For 0.3 real seconds the `left`/`right` objects are held at local y 0.2, reasserted
            // every frame by `yield return 0`, then dropped to -4.
            while (Time.realtimeSinceStartup < waitTime1)
            {
                right.transform.localPosition = new Vector3(right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
                left.transform.localPosition = new Vector3(left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
                yield return 0;
            }
            right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4.0f, right.transform.localPosition.z);
            left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4.0f, left.transform.localPosition.z);
            // Idles until one real second after the start, then quiets the engine.
            while (Time.realtimeSinceStartup < waitTime)
            {
                yield return 0;
            }
            audioCar.volume = 0.1f;
            // Saves this run's distance as PlayerPrefs "tempdist" before handing control to the
            // game manager.
            PlayerPrefs.SetInt("tempdist", dist);
            gameMan.GameOver();
        }
    }

    /// <summary>
    /// The skid version of the first half of `count`: it raises `left`/`right` for 0.2 real
    /// seconds, then lowers them. With no allowtoplay check and no game over, it can run alongside
    /// other calls.
    /// </summary>
    IEnumerator count1()
    {
        
            float waitTime1 = Time.realtimeSinceStartup + 0.2f;
      
            while (Time.realtimeSinceStartup < waitTime1)
            {
                right.transform.localPosition = new Vector3(right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
                left.transform.localPosition = new Vector3(left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
                yield return 0;
            }
            right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4.0f, right.transform.localPosition.z);
            left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4.0f, left.transform.localPosition.z);

    }

}
