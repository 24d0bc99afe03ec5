/*
 * Drives a swipe-controlled car along the z axis, handling lane changes, a five-gear speed table,
 * a fuel countdown, pickups and crashes. Update reads the first touch and moves the target x
 * position or changes gear, and FixedUpdate turns the current speed into Rigidbody velocity, the
 * speed and distance text, and a stored best distance. OnTriggerEnter handles coins, petrol,
 * traffic cars, trees and water; a second traffic hit, a tree, water or empty fuel ends the run.
 * Every ending path starts count(), which calls gameMan.GameOver() one real-time second later, but
 * only if allowtoplay was still true when it started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement2 : MonoBehaviour
{
    /// <summary>
    /// Looked up by the "world" tag in Start, so any Inspector value is replaced.
    /// </summary>
    public WorldGenrator worldGeneratorScript;
    public Rigidbody caritself;
    public float speed;
    /// <summary>
    /// Screen position of the touch that began the current swipe, set on TouchPhase.Began and
    /// compared on TouchPhase.Ended.
    /// </summary>
    Vector3 startPos;
    Vector3 endPos;

    /// <summary>
    /// Target x for lane changes: each horizontal swipe shifts it by 0.7, and Update eases
    /// playerpositionX toward it.
    /// </summary>
    float playerendposX;
    float playerpositionX;

    /// <summary>
    /// Minimum swipe lengths in screen pixels; a shorter drag along the dominant axis is ignored.
    /// </summary>
    public float minSwipeDistX = 20f;
    public float minSwipeDistY = 20f;

    /// <summary>
    /// smoothTime damps the sideways lane movement; fsmoothTime damps the displayed speed toward
    /// the real one.
    /// </summary>
    public float smoothTime = 0.2f;
    public float fsmoothTime = 0.2f;
    /// <summary>
    /// Velocity state for the two Mathf.SmoothDamp calls; each must keep its own value across
    /// frames.
    /// </summary>
    float yVelocity;
    float fVelocity;

    public Animator carAnim;
    public GameObject[] car;
    public GameObject[] carwith;
    public Destroyer dest;
    public TrailRenderer trailleft, trailright;
    public GameObject left, right;
    public GameObject water;
    public Text speedText, gearText;
    /// <summary>
    /// Smoothed copy of speed, used only for the speed readout so the number climbs instead of
    /// jumping.
    /// </summary>
    float fakespeed;
    public Text CoinsText,distText;
    public GameObject coinsGameOb;

    float[] petrolpos = new float[] { -0.7f, 0f, 1.4f, 2.1f };
    float[] cartrafficpos = new float[] { -0.7f, 0f };
    /// <summary>
    /// Gates input, fuel use and movement; it starts false, so something outside this class must
    /// set it before the car responds.
    /// </summary>
    public bool allowtoplay;
    public GameManager gameMan;
    public mainblast mainB;
    public AudioSource audioCar;
    public AudioSource audioskidsource;
    public AudioClip audioskid;
    /// <summary>
    /// Remaining fuel in seconds of play: it starts at 35, drops by Time.deltaTime each frame and
    /// is reset to 35 by a petrol pickup.
    /// </summary>
    public float p;
    public GameObject petrol;
    public Animator fuelanim;
    /// <summary>
    /// Count of traffic hits this run; it is only zeroed in Start, so the second hit of any traffic
    /// tag ends the run.
    /// </summary>
    int dodge;
    private void Start()
    {
        dodge = 0;
        allowtoplay = false;
        p = 35f;
        gameMan = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        speed = 0;
        worldGeneratorScript = GameObject.FindGameObjectWithTag("world").GetComponent<WorldGenrator>();
        dest = GameObject.FindGameObjectWithTag("destroyer").GetComponent<Destroyer>();
        caritself = GetComponent<Rigidbody>();
        carAnim = GetComponent<Animator>();
        playerpositionX = transform.position.x;
        playerendposX = transform.position.x;
        speedText = GameObject.FindGameObjectWithTag("speedtext").GetComponent<Text>();
        gearText = GameObject.FindGameObjectWithTag("geartext").GetComponent<Text>();
        distText = GameObject.FindGameObjectWithTag("DistText").GetComponent<Text>();
        CoinsText = GameObject.FindGameObjectWithTag("CoinsText").GetComponent<Text>();
        audioCar = GetComponent<AudioSource>();
        // Gear 1 pitch; each higher gear in Update adds 0.04, from 0.1 up to 0.26 in gear 5.
        audioCar.pitch = 0.1f;
        audioCar.volume = 0.5f;
        audioskidsource.volume = 0.2f;
       
        // Coins persist in PlayerPrefs across runs; the text is only a view of that stored value.
        CoinsText.text = "" + PlayerPrefs.GetInt("coins");
        
        // trafficIndex, rearCarIndex and laneIndex are set here but are not read anywhere in this
        // class.
        trafficIndex = Random.Range(0, 2);
        rearCarIndex = Random.Range(2, 5);
        laneIndex = Random.Range(0, 4);
        fuelanim = GameObject.FindGameObjectWithTag("petrolmeter").GetComponent<Animator>();
        fuelanim.SetBool("low", false);
       
    }

    private void Update()
    {
        if (allowtoplay)
        {
            // Fuel is only spent while playing; once allowtoplay is false, the countdown and the
            // sdpetrol slider stop.
            p -= Time.deltaTime;
            gameMan.sdpetrol.value = p;
            if (p < 10)
            {
                fuelanim.SetBool("low", true);
            }
            // (int)p truncates, so this holds every frame while p is in [1, 2); with 50 or more
            // coins the game freezes via Time.timeScale = 0 and the gameMan pause panel opens.
            // Setting allowtoplay false stops this from firing again.
            if ((int)p == 1)
            {
                if (PlayerPrefs.GetInt("coins") >= 50)
                {
                    Time.timeScale = 0;
                    allowtoplay = false;
                    gameMan.pausesystem = true;
                    gameMan.petrolbuyAnim.Play("pausepanelcome");
                    StartCoroutine(gameMan.adcount1());
                }
            }
            // Truncation toward zero makes this true once p drops below 1, for example p = 0.4
            // gives 0.
            if ((int)p<=0)
            {
                // count() must start before allowtoplay is set false: StartCoroutine runs the body
                // up to its first yield right away, and count() skips everything, including
                // GameOver, if allowtoplay is already false.
                StartCoroutine(count());
                speed = 0;
                allowtoplay = false;
                gameMan.pausesystem = true;
                caritself.constraints = RigidbodyConstraints.None;
                audioskidsource.PlayOneShot(audioskid);
                caritself.AddForce(transform.forward * 100);
            }
            // Eases x toward the lane target over about smoothTime seconds, so a swipe from 0 to
            // 0.7 slides the car rather than snapping it.
            playerpositionX = Mathf.SmoothDamp(this.playerpositionX, playerendposX, ref yVelocity, smoothTime);
            transform.position = new Vector3(this.playerpositionX, transform.position.y, transform.position.z);



            // Only the first touch is read; a swipe is judged once, on its Ended phase, from the
            // start point saved on Began.
            if (Input.touchCount > 0)
            {
                Touch touch = Input.touches[0];

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        //save began touch 2d point
                        startPos = touch.position;
                        break;
                    case TouchPhase.Ended:
                        // Each axis is measured on its own; the larger one picks the swipe
                        // direction, and equal lengths do nothing.
                        float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
                        float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
                        if (swipeDistHorizontal > swipeDistVertical)
                        {
                            if (swipeDistHorizontal > minSwipeDistX)
                            {
                                //Now check if drag direction is negative or positive
                                float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
                                if (swipeValue > 0)//right swipe
                                {
                                    // Lane changes have no bounds here; enough swipes push x past
                                    // -2.3 or 3.0, where FixedUpdate drops the car off the road.
                                    playerendposX = playerendposX + 0.7f;
                                    if (speed > 8)
                                    {
                                        audioskidsource.PlayOneShot(audioskid);
                                        StartCoroutine(count1());
                                    }
                                    carAnim.Play("carturnright");
                                }
                                else if (swipeValue < 0)//left swipe
                                {
                                    playerendposX = playerendposX - 0.7f;
                                    if (speed > 8)
                                    {
                                        audioskidsource.PlayOneShot(audioskid);
                                        StartCoroutine(count1());
                                    }
                                    carAnim.Play("carturnleft");
                                }

                            }
                        }
                        else if (swipeDistHorizontal < swipeDistVertical)
                        {
                            if (swipeDistVertical > minSwipeDistY)
                            {
                                //Now check if drag direction is negative or positive
                                float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
                                if (swipeValue > 0)//up
                                {
                                    // Upshift table keyed on current speed: 2 goes to 4.5, 4.5 to
                                    // 6.5, 6.5 to 7.5 (the 5–7 branch is checked first), and 7.5
                                    // to 9. At 0 or 9 nothing happens, so a first swipe down is
                                    // needed to get moving.
                                    if (speed < 3 && speed > 1)
                                    {
                                        speed = 4.5f;
                                        gearText.text = "2";
                                        audioCar.pitch = 0.14f;
                                    }
                                    else if (speed > 4 && speed < 5)
                                    {
                                        speed = 6.5f;
                                        gearText.text = "3";
                                        audioCar.pitch = 0.18f;
                                    }
                                    else if (speed > 5f && speed < 7)
                                    {
                                        speed = 7.5f;
                                        gearText.text = "4";
                                        audioCar.pitch = 0.22f;
                                    }
                                    else if (speed > 6.5f && speed < 8)
                                    {
                                        speed = 9f;
                                        gearText.text = "5";
                                        audioCar.pitch = 0.26f;
                                    }
                                }
                                else if (swipeValue < 0)//down
                                {
                                    // Downshift table: 9 goes to 7.5, 7.5 to 6.5, 6.5 to 4.5, and
                                    // anything else, including 0 and 4.5, falls through to 2 in
                                    // gear 1.
                                    if (speed > 8 && speed < 9.5f)
                                    {
                                        speed = 7.5f;
                                        gearText.text = "4";
                                        audioCar.pitch = 0.22f;
                                    }
                                    else if (speed > 7 && speed < 8)
                                    {
                                        speed = 6.5f;
                                        gearText.text = "3";
                                        audioCar.pitch = 0.18f;
                                    }
                                    else if (speed > 6f && speed < 7)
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
                        break;
                }

            }//tocuh count closed
        }//allow to play closed
    }

    private void FixedUpdate()
    {
        if (allowtoplay)
        {
            // The displayed speed trails the real speed; at speed 9 it settles at (int)(9 * 22.3)
            // = 200.
            fakespeed=Mathf.SmoothDamp(this.fakespeed, speed, ref fVelocity, fsmoothTime);
            speedText.text = ""+(int)(fakespeed*22.3f)+" kmp";
            // While x lies in one of three bands, (-1.6, -1.2), (0.5, 0.9) or (2.6, 2.9), the left
            // and right objects are raised to local y 0.2; otherwise they are sunk to -4. count1,
            // count2 and count also write these positions.
            if((transform.position.x<-1.2f && transform.position.x>-1.6f) || (transform.position.x>2.6f && transform.position.x<2.9f) || (transform.position.x > 0.5f && transform.position.x < 0.9f))
            {
                right.transform.localPosition = new Vector3(right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
                left.transform.localPosition = new Vector3(left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
            }
            else
            {
                right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4f, right.transform.localPosition.z);
                left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4f, left.transform.localPosition.z);
            }
            // Velocity is overwritten every physics step, so forward motion comes only from speed
            // and sideways motion only from the transform set in Update.
            caritself.velocity = new Vector3(0f, 0f, speed);
            dest.speedme = speed;
            // Outside x in [-2.3, 3.0] the car is freed and given downward velocity; this runs
            // after the line above, so each step it stays out it falls at 5 with no forward
            // motion.
            if (transform.position.x < -2.3f || transform.position.x > 3.0f)
            {
                caritself.constraints = RigidbodyConstraints.None;
                speed = 0;
                caritself.velocity = new Vector3(0f, -5f, caritself.velocity.z);
            }
            // Distance counts from z = -2.5, so z = 97.5 gives 100; the best value is kept in
            // PlayerPrefs "highestdist".
            dist = (int)(transform.position.z + 2.5f);
            if (dist > PlayerPrefs.GetInt("highestdist"))
            {
                PlayerPrefs.SetInt("highestdist", dist);
            }
            distText.text = "" + (int)(transform.position.z + 2.5f);
        }
    }

    /// <summary>
    /// Ends the run: lifts the left and right objects for 0.3 real seconds, sinks them, waits until
    /// 1 second has passed, then stores the distance and calls GameOver.
    /// </summary>
    IEnumerator count()
    {
        // Read once when the coroutine starts, which is why every caller starts it before clearing
        // allowtoplay.
        if (allowtoplay)
        {
            // Uses realtimeSinceStartup rather than scaled time, so the waits still pass if
            // Time.timeScale is 0.
            float waitTime1 = Time.realtimeSinceStartup + 0.3f;
            float waitTime = Time.realtimeSinceStartup + 1f;
            while (Time.realtimeSinceStartup < waitTime1)
            {
                right.transform.localPosition = new Vector3(right.transform.localPosition.x,0.2f, right.transform.localPosition.z);
                left.transform.localPosition = new Vector3(left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
                yield return 0;
            }
            right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4f, right.transform.localPosition.z);
            left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4f, left.transform.localPosition.z);
            while (Time.realtimeSinceStartup < waitTime)
            {
                yield return 0;
            }
            // Quiets the engine before handing over to the game-over screen; "tempdist" holds this
            // run's distance for GameManager.
            audioCar.volume = 0.1f;
            PlayerPrefs.SetInt("tempdist", dist);
            gameMan.GameOver();
        }
    }
    public AudioClip coinscolect, petrolpickup;
    int dist;
    /// <summary>
    /// The tag checks are separate ifs rather than else-ifs, and they also run after allowtoplay is
    /// false, so a car that has already stopped can still pick up coins.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "coins")
        {
            Destroy(other.gameObject);
            audioskidsource.PlayOneShot(coinscolect);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")+1);
            CoinsText.text = "" + PlayerPrefs.GetInt("coins");
        }
        if (other.tag == "petrol")
        {
            Destroy(other.gameObject);
            // Refills the full 35 seconds whatever is left, and clears the low-fuel animation flag
            // set below 10.
            p = 35;
            fuelanim.SetBool("low", false);
            audioskidsource.PlayOneShot(petrolpickup);
        }
        if (other.tag == "enemycar1")
        {
            // First hit: drop to speed 2 and gear 1 with a skid; second hit: Accident. All six
            // traffic tags share this counter.
            dodge++;
            if (dodge > 1)
            {
                Accident();
            }
            else
            {
                StartCoroutine(count2());
                speed = 2;
                audioskidsource.PlayOneShot(audioskid);
            }
        }
        if (other.tag == "enemycar2")
        {
            dodge++;
            if (dodge > 1)
            {
                Accident();
            }
            else
            {
                StartCoroutine(count2());
                speed = 2;
                audioskidsource.PlayOneShot(audioskid);
            }
        }
        if (other.tag == "enemycar3")
        {
            dodge++;
            if (dodge > 1)
            {
                Accident();
            }
            else
            {
                StartCoroutine(count2());
                speed = 2;
                audioskidsource.PlayOneShot(audioskid);
            }
        }

        if (other.tag == "enemycar4")
        {
            dodge++;
            if (dodge > 1)
            {
                Accident();
            }
            else
            {
                StartCoroutine(count2());
                speed = 2;
                audioskidsource.PlayOneShot(audioskid);
            }
        }
        
        if(other.tag=="copcar")
        {
            dodge++;
            if (dodge > 1)
            {
                Accident();
            }
            else
            {
                StartCoroutine(count2());
                speed = 2;
                audioskidsource.PlayOneShot(audioskid);
            }
        }
        // A tree ends the run on the first hit, with the same knock-back as Accident but without
        // touching dodge.
        if (other.tag == "enemytree")
        {
            StartCoroutine(count());
            speed = 0;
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
            dodge++;
            if (dodge > 1)
            {
                Accident();
            }
            else
            {
                StartCoroutine(count2());
                speed = 2;
                audioskidsource.PlayOneShot(audioskid);
            }
        }
        if (other.tag == "enemycarfast2")
        {
            dodge++;
            if (dodge > 1)
            {
                Accident();
            }
            else
            {
                StartCoroutine(count2());
                speed = 2;
                audioskidsource.PlayOneShot(audioskid);
            }
        }
        // Water ends the run without pushing the car: it spawns the water object 0.6 further out
        // from the car's x, on the left if x < -2.3, otherwise on the right, rotated 270 degrees
        // about the x axis.
        if (other.tag == "water")
        {
            StartCoroutine(count());
            if (transform.position.x < -2.3f)
            {
                float pos = transform.position.x - 0.6f;
                Instantiate(water, new Vector3(pos, 0f, transform.position.z), Quaternion.AngleAxis(270, Vector3.right));
            }
            else
            {
                float pos = transform.position.x + 0.6f;
                Instantiate(water, new Vector3(pos, 0f, transform.position.z), Quaternion.AngleAxis(270, Vector3.right));
            }
            speed = 0;
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;
        }
        
    }
    int trafficIndex, rearCarIndex, laneIndex;
    /// <summary>
    /// Collision feedback: shows gear 1 and idle pitch, then lifts the left and right objects for
    /// 0.2 real seconds; the caller sets speed to 2.
    /// </summary>
    IEnumerator count2()
    {
        gearText.text = "1";
        audioCar.pitch = 0.1f;
        float waitTime1 = Time.realtimeSinceStartup + 0.2f;
        while (Time.realtimeSinceStartup < waitTime1)
        {
            right.transform.localPosition = new Vector3(right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
            left.transform.localPosition = new Vector3(left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
            yield return 0;
        }
        right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4f, right.transform.localPosition.z);
        left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4f, left.transform.localPosition.z);
    }
    /// <summary>
    /// Skid feedback for a lane change above speed 8: the same 0.2 second lift as count2 without
    /// changing gear or pitch.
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
        right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4f, right.transform.localPosition.z);
        left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4f, left.transform.localPosition.z);
    }

    /// <summary>
    /// Crash end: count() is started first so it still sees allowtoplay true; then the car stops,
    /// is unfrozen and pushed down and back, and mainB.set() is called.
    /// </summary>
    void Accident()
    {
        StartCoroutine(count());
        speed = 0;
        allowtoplay = false;
        gameMan.pausesystem = true;
        caritself.constraints = RigidbodyConstraints.None;
        audioskidsource.PlayOneShot(audioskid);
        caritself.AddForce(transform.up * -200);
        caritself.AddForce(transform.forward * -100);
        mainB.set();
    }
}
