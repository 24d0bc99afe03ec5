/*
 * Drives the player car for a lane-based runner. Update burns fuel and reads one touch swipe: a
 * sideways swipe shifts the target lane by 0.7 units, and a vertical swipe changes gear and speed.
 * FixedUpdate pushes that speed into the rigidbody, updates the speedometer and distance, shows or
 * hides the side trail objects, and stops the car if it leaves the road. OnTriggerEnter handles
 * coin and petrol pickups and collisions, where the first traffic hit only slows the car and the
 * next one crashes it. Every end-of-run path goes through the count coroutine, which calls
 * gameMan.GameOver after one second of real time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement4 : MonoBehaviour
{
    /// <summary>
    /// Minimum swipe lengths per axis, compared against touch positions, which Unity reports in
    /// screen pixels.
    /// </summary>
    public float minSwipeDistX = 20.0f;
    public float minSwipeDistY = 20.0f;
    public WorldGenrator worldGeneratorScript;
    public Rigidbody caritself;
    /// <summary>
    /// Forward speed in units per second, written to the rigidbody's z velocity each physics step;
    /// its exact value also encodes the gear, because the swipe code picks the next gear by testing
    /// which band speed falls in.
    /// </summary>
    public float speed = 0;
    /// <summary>
    /// Screen position where the current touch began, kept until the touch ends so the swipe vector
    /// can be measured.
    /// </summary>
    private Vector3 startPos;
    private Vector3 endPos;

    /// <summary>
    /// Lane target x, moved 0.7 per sideways swipe; playerpositionX below is the smoothed x
    /// actually applied to the transform.
    /// </summary>
    private float playerendposX;
    private float playerpositionX;
    public float smoothTime = 0.05f;

    /// <summary>
    /// SmoothDamp velocity state: yVelocity belongs to the sideways smoothing and fVelocity to the
    /// speedometer smoothing, so neither may be shared or reset mid-motion.
    /// </summary>
    private float yVelocity = 0.0f;
    private float fVelocity = 0.0f;
    public float fsmoothTime = 0.05f;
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
    /// Smoothed copy of speed used only for the speedometer text, so gear changes read as gradual.
    /// </summary>
    private float fakespeed = 0;

    public Text CoinsText;
    public Text distText;
    public GameObject coinsGameOb;
    /// <summary>
    /// Gates all per-frame work in Update and FixedUpdate and is also checked by count; clearing it
    /// freezes fuel, steering and distance.
    /// </summary>
    public bool allowtoplay = false;
    public GameManager gameMan;
    public mainblast mainB;
    public AudioSource audioCar;
    public AudioSource audioskidsource;
    public AudioClip audioskid;

    /// <summary>
    /// Remaining fuel in seconds of scaled time, refilled to 35 at Start and on each petrol pickup.
    /// </summary>
    public float p = 35;
    public GameObject petrol;
    /// <summary>
    /// Traffic hits taken this run; Start is the only place that resets it, so the single forgiven
    /// hit is spent once per run.
    /// </summary>
    private int dodge = 0;
    private int trafficIndex;
    private int rearCarIndex;
    private int laneIndex;
    public Animator fuelanim;

    /// <summary>
    /// Whole distance units covered, saved as tempdist when the run ends.
    /// </summary>
    private int dist;
    public AudioClip coinscolect;
    public AudioClip petrolpickup;
    private float[] petrolpos = { -0.7f,0,1.4f,2.1f};
    private float[] cartrafficpos = { -0.7f, 0 };
    // Start is called before the first frame update
    void Start()
    {
        dodge = 0;
        allowtoplay = false;
        p = 35;
        // Each lookup needs an object with that tag in the scene; if none exists,
        // FindGameObjectWithTag returns null and GetComponent throws.
        gameMan = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        speed = 0; 
        worldGeneratorScript = GameObject.FindGameObjectWithTag("world").GetComponent<WorldGenrator>();
        dest = GameObject.FindGameObjectWithTag("destroyer").GetComponent<Destroyer>();
        
        caritself = GetComponent<Rigidbody>();
        carAnim = GetComponent<Animator>();

        // Current and target x both start at the spawn x, so the car does not slide sideways on
        // the first frame.
        playerpositionX = transform.position.x;
        playerendposX = transform.position.x;

        speedText = GameObject.FindGameObjectWithTag("speedtext").GetComponent<Text>();
        gearText = GameObject.FindGameObjectWithTag("geartext").GetComponent<Text>();
        distText = GameObject.FindGameObjectWithTag("DistText").GetComponent<Text>();
        CoinsText = GameObject.FindGameObjectWithTag("CoinsText").GetComponent<Text>();

        audioCar = GetComponent<AudioSource>();
        // Pitch 0.1 matches gear 1; each higher gear adds 0.04, up to 0.26 in gear 5.
        audioCar.pitch = 0.1f;
        audioCar.volume = 0.5f;
        audioskidsource.volume = 0.2f;
         
        //preferences coins
        CoinsText.text = "" + PlayerPrefs.GetInt("coins");


        // Random.Range with int arguments excludes the upper bound, so these pick 0 or 1, 2 to 4,
        // and 0 to 3.
        trafficIndex = UnityEngine.Random.Range(0, 2);
        rearCarIndex = UnityEngine.Random.Range(2, 5);
        laneIndex = UnityEngine.Random.Range(0, 4);

        fuelanim = GameObject.FindGameObjectWithTag("petrolmeter").GetComponent<Animator>();
        // Clears the low-fuel warning left over from a previous run.
        fuelanim.SetBool("low", false);
    }

    // Update is called once per frame
    void Update()
    {
        if (allowtoplay)
        {
            
            // Fuel drops by one per second of game time, so a full 35 lasts about 35 seconds.
            p -= Time.deltaTime;

            gameMan.sdpetrol.value = p;


            // The warning stays on until a petrol pickup clears it.
            if (p < 10)
            {
                fuelanim.SetBool("low", true);

            }
            else { }
            // The cast truncates, so this holds while p is in [1, 2). With at least 50 coins the
            // game freezes and offers fuel; since allowtoplay is cleared, p stops draining, and
            // the fuel-out branch below cannot fire while paused.
            if((int)p ==1 && PlayerPrefs.GetInt("coins") >= 50)
            {
                Time.timeScale = 0;
                allowtoplay = false;
                gameMan.pausesystem = true;
                gameMan.petrolbuyAnim.Play("pausepanelcome");
                StartCoroutine(gameMan.adcount1());

            }
            // Truncation toward zero makes this true as soon as p drops below 1; for example, p =
            // 0.98 casts to 0 and ends the run.
            if ((int)p <= 0)
            {
                // StartCoroutine runs count up to its first yield straight away, so count still
                // sees allowtoplay as true; clearing the flag first would make count skip
                // GameOver.
                StartCoroutine(count());
                speed = 0;
                allowtoplay = false;
                gameMan.pausesystem = true;
                // Releasing the constraints lets the forward push tip and roll the car.
                caritself.constraints = RigidbodyConstraints.None;
                audioskidsource.PlayOneShot(audioskid);
                caritself.AddForce(transform.forward * 100f);
            }






            // Eases x toward the lane target over about smoothTime seconds and leaves y and z to
            // physics.
            playerpositionX = Mathf.SmoothDamp(playerpositionX, playerendposX, ref yVelocity, smoothTime);
            transform.position = new Vector3(playerpositionX, transform.position.y, transform.position.z);


            // Only the first touch is read, so extra fingers are ignored.
            if (Input.touchCount > 0)
            {
                Touch touch = Input.touches[0];

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        startPos = touch.position;
                        break;

                    case TouchPhase.Moved:

                        break;

                    case TouchPhase.Ended:
                        // Both are absolute distances; when they are exactly equal, neither branch
                        // below runs and the swipe is dropped.
                        float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
                        float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;

                        if (swipeDistHorizontal > swipeDistVertical)
                        {
                            if (swipeDistHorizontal > minSwipeDistX)
                            {
                                var swipeValue = Mathf.Sign(touch.position.x - startPos.x);

                                // Right adds 0.7 to the target and left subtracts 0.7, with no
                                // clamp, so repeated swipes can carry the car past x −2.3 or 3,
                                // where FixedUpdate drops it off the road.
                                if (swipeValue > 0)
                                {
                                    //Swipe Right
                                    playerendposX = playerendposX + .7f;
                                    // Above speed 9, which means gears 4 and 5, a lane change also
                                    // plays the skid sound and flashes the trails for 0.2 s.
                                    if (speed > 9)
                                    {
                                        audioskidsource.PlayOneShot(audioskid);
                                        StartCoroutine(count1());
                                    }

                                    carAnim.Play("carturnright");

                                }
                                else if (swipeValue < 0)
                                {
                                    //Swipe Left
                                    playerendposX = playerendposX - .7f;
                                    if (speed > 9)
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

                                var swipeValue = Mathf.Sign(touch.position.y - startPos.y);

                                // Upshift bands: 2→5 (gear 2), 5→7 (gear 3), 7→9 (gear 4), 9→10
                                // (gear 5). Speed 0 and speed 10 match no band, so swiping up does
                                // nothing from a standstill or in top gear.
                                if (swipeValue > 0)
                                {
                                    //Swipe Up
                                    if (speed < 3 && speed > 1)
                                    {
                                        speed = 5;
                                        gearText.text = "2";
                                        audioCar.pitch = 0.14f;
                                    }
                                    else if (speed > 4 && speed < 5.5f)
                                    {
                                        speed = 7;
                                        gearText.text = "3";
                                        audioCar.pitch = 0.18f;
                                    }
                                    else if (speed > 6.5f && speed < 7.5f)
                                    {
                                        speed = 9;
                                        gearText.text = "4";
                                        audioCar.pitch = 0.22f;
                                    }
                                    else if (speed > 8 && speed < 9.5f)
                                    {
                                        speed = 10;
                                        gearText.text = "5";
                                        audioCar.pitch = 0.26f;
                                    }

                                }
                                else if (swipeValue < 0)
                                {
                                    //Swipe Down
                                    if (speed > 9.5f && speed < 10.5f)
                                    {
                                        // Downshift follows 10→9 and then 9→7, because 9 falls in
                                        // the next test's 8 to 10 band, then 7→5.
                                        speed = 9;
                                        gearText.text = "4";
                                        audioCar.pitch = 0.22f;
                                    }
                                    else if (speed > 8 && speed < 10f)
                                    {
                                        speed = 7;
                                        gearText.text = "3";
                                        audioCar.pitch = 0.18f;
                                    }
                                    else if (speed > 6.5f && speed < 7.5f)
                                    {
                                        speed = 5;
                                        gearText.text = "2";
                                        audioCar.pitch = 0.14f;
                                    }
                                    else
                                    {
                                        // Every other speed lands here, including 5, 2 and the 0
                                        // set by Start, so a down swipe from a standstill is what
                                        // first puts the car in gear 1 at speed 2.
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
        if (allowtoplay)
        {
            // The displayed figure is speed × 22.3, truncated; for example, speed 9 shows 200 kmp
            // and speed 10 shows 223 kmp.
            fakespeed = Mathf.SmoothDamp(fakespeed, speed, ref fVelocity, fsmoothTime);
            speedText.text = "" + (int)(fakespeed * 22.3f) + " kmp";

            // While x is inside one of these three narrow bands, the left and right objects are
            // raised to local y 0.2; otherwise they are parked at −4 out of view.
            if (transform.position.x < -1.2f && transform.position.x > -1.6f || transform.position.x > 2.6f && transform.position.x < 2.9f || transform.position.x > 0.5f && transform.position.x < 0.9f)
            {
                right.transform.localPosition = new Vector3(right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
                left.transform.localPosition = new Vector3(left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
            }
            else
            {
                right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4f, right.transform.localPosition.z);
                left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4f, left.transform.localPosition.z);
            }


            // Overwrites the whole velocity every physics step, so x and y motion from gravity or
            // collisions is cancelled while play is allowed.
            caritself.velocity = new Vector3(0.0f, 0.0f, speed);
            // Keeps the Destroyer's speedme field in step with the car's speed.
            dest.speedme = speed;

            // Outside x −2.3 to 3 the car is off the road: it loses its constraints and speed and
            // is given a downward velocity.
            if (transform.position.x < -2.3f || transform.position.x > 3f)
            {
                caritself.constraints = RigidbodyConstraints.None;
                speed = 0;
                caritself.velocity = new Vector3(0.0f, -5.0f, caritself.velocity.z); ;
            }

            // Distance is z + 2.5, truncated; for example, z = 97.6 gives 100. The saved best is
            // updated in the same step it is beaten.
            dist = (int)(transform.position.z + 2.5f);
            if (dist > PlayerPrefs.GetInt("highestdist"))
            {
                PlayerPrefs.SetInt("highestdist", dist);
            }
            distText.text = "" + (int)(transform.position.z + 2.5f);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Each coin is saved to PlayerPrefs immediately, so coins picked up before a crash are
        // kept.
        if (other.tag == "coins")
        {

            Destroy(other.gameObject);
            audioskidsource.PlayOneShot(coinscolect);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 1);
            CoinsText.text = "" + PlayerPrefs.GetInt("coins");
        }

        // Refills to the full 35 and clears the warning; no sound or fuel change happens apart
        // from this.
        if (other.tag == "petrol")
        {
            Destroy(other.gameObject);
            p = 35;
            fuelanim.SetBool("low", false);
            audioskidsource.PlayOneShot(petrolpickup);

        }



        // First hit (dodge becomes 1): speed drops to gear 1's 2 and count2 shows the trails. Any
        // later hit, of this or any other traffic tag, crashes the car. The same pattern repeats
        // for each traffic tag below.
        if (other.tag == "enemycar1")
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
        if (other.tag == "copcar")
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
        // A tree crashes the car at once, whatever dodge is; the body matches Accident, pushing
        // the car down and backwards.
        if (other.tag == "enemytree")
        {
            StartCoroutine(count());
            speed = 0;
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;
            audioskidsource.PlayOneShot(audioskid);
            caritself.AddForce(transform.up * -200f);
            caritself.AddForce(transform.forward * -100f);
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
        // Water ends the run with a splash and no skid sound or push.
        if (other.tag == "water")
        {
            StartCoroutine(count());

            // Uses the same −2.3 edge as the off-road check: when x is −2.4, the splash goes to
            // −3.0, and past the right edge it goes 0.6 further right.
            if (transform.position.x < -2.3f)
            {
                float xpos = transform.position.x - 0.6f;
                Instantiate(water, new Vector3(xpos, 0, transform.position.z), Quaternion.AngleAxis(270, Vector3.right));
            }
            else
            {
                float xpos = transform.position.x + 0.6f;
                Instantiate(water, new Vector3(xpos, 0, transform.position.z), Quaternion.AngleAxis(270, Vector3.right));
            }

            speed = 0;
            allowtoplay = false;
            gameMan.pausesystem = true;
            caritself.constraints = RigidbodyConstraints.None;

        }
    }

    /// <summary>
    /// End-of-run sequence. It does nothing if allowtoplay is already false, so callers must start
    /// it before clearing the flag.
    /// </summary>
    IEnumerator count()
    {
        if (allowtoplay)
        {
            // Uses real time, not scaled time, so the waits still run out even when Time.timeScale
            // is 0. Both deadlines are measured from the same start, so the trails show for 0.3 s
            // and GameOver follows at 1 s.
            float waitTime1 = Time.realtimeSinceStartup + 0.3f;
            float waitTime = Time.realtimeSinceStartup + 1f;
            while (Time.realtimeSinceStartup < waitTime1)
            {
                right.transform.localPosition = new Vector3(right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
                left.transform.localPosition = new Vector3(left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
                // Yielding 0 resumes the coroutine on the next frame, after Update. Its trail
                // positions are therefore the ones rendered, even though FixedUpdate also writes
                // them.
                yield return 0;
            ; }
            right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4f, right.transform.localPosition.z);
            left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4f, left.transform.localPosition.z);
            while (Time.realtimeSinceStartup < waitTime)
            { yield return 0;
            ;
            }
            audioCar.volume = 0.1f;
            // Stores this run's distance before GameOver runs.
            PlayerPrefs.SetInt("tempdist", dist);
            gameMan.GameOver();

        }
    }
    /// <summary>
    /// Recovery after the first traffic hit: shows gear 1 with its 0.1 pitch to match the speed of
    /// 2 set by the caller, then flashes the trails for 0.3 s.
    /// </summary>
    IEnumerator count2()
    {
        gearText.text = "1";
        audioCar.pitch = 0.1f;
        float waitTime1 = Time.realtimeSinceStartup + 0.3f;
        float waitTime = Time.realtimeSinceStartup + 1f;
        while (Time.realtimeSinceStartup < waitTime1)
        {
            right.transform.localPosition = new Vector3(right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
            left.transform.localPosition = new Vector3(left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
            yield return 0;
        ;
        }
        right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4f, right.transform.localPosition.z);
        left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4f, left.transform.localPosition.z);
        while (Time.realtimeSinceStartup < waitTime)
        {
            yield return 0;
        ;
        }
    }
    /// <summary>
    /// Shorter 0.2 s trail flash used for fast lane changes; it has no effect on speed or gear.
    /// </summary>
    IEnumerator count1()
    {
        float waitTime1 = Time.realtimeSinceStartup + 0.2f;
        while (Time.realtimeSinceStartup < waitTime1)
        {
            right.transform.localPosition = new Vector3(right.transform.localPosition.x, 0.2f, right.transform.localPosition.z);
            left.transform.localPosition = new Vector3(left.transform.localPosition.x, 0.2f, left.transform.localPosition.z);
            yield return 0;
        ;
        }
        right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4f, right.transform.localPosition.z);
        left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4f, left.transform.localPosition.z);
    }

    /// <summary>
    /// Shared crash for a second traffic hit. Count is started before allowtoplay is cleared so the
    /// run still reaches GameOver, and the constraints are released before the down and backward
    /// forces so the car can tumble.
    /// </summary>
    void Accident()
    {
        StartCoroutine(count());
        speed = 0;
        allowtoplay = false;
        gameMan.pausesystem = true;
        caritself.constraints = RigidbodyConstraints.None;
        audioskidsource.PlayOneShot(audioskid);
        caritself.AddForce(transform.up * -200f);
        caritself.AddForce(transform.forward * -100f);
        mainB.set();
    }
}
