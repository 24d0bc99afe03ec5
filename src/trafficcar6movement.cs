using UnityEngine;

/// <summary>
/// Drives a traffic car forward through its Rigidbody at a random speed of 8 to 10, while Update
/// eases x toward a lane target that checkEnvironment moves. Enemy and cop car triggers call
/// hitsome on detectmac's detectmachine2. A "car" or tree hit destroys detectmac and this car and
/// spawns Destro. Water first spawns a splash beside the car, then removes it.
/// </summary>
public class trafficcar6movement: MonoBehaviour
{
    public GameObject Destro;
    public Rigidbody caritself;
    private Vector3 startPos;
    private Vector3 endPos;
    private float playerendposX;
    private float playerpositionX;
    private float yVelocity;
    public float smoothTime = 0.02F;
    public Animator carAnim;
    public TrailRenderer trailleft;
    public TrailRenderer trailright;
    public GameObject left;
    public GameObject right;
    public GameObject water;
    public GameObject detectmac;
    private bool allow;
    public float speed = 8f;
    void Start()
    {
        // Float Random.Range includes both ends, so the field's initial 8 is always replaced by a
        // value in 8..10.
        speed = Random.Range(8f, 10f);
        caritself = GetComponent<Rigidbody>();
        carAnim = GetComponent<Animator>();
        playerpositionX = transform.position.x;
        playerendposX = transform.position.x;
        trailleft = left.GetComponent<TrailRenderer>();
        trailright = right.GetComponent<TrailRenderer>();
    }

    // Update is called once per frame
    void Update()
    {


        // SmoothDamp eases x toward playerendposX over about smoothTime seconds, storing its rate
        // in yVelocity; only x is written, leaving y and z to the Rigidbody.
        playerpositionX = Mathf.SmoothDamp(playerpositionX, playerendposX, ref yVelocity, smoothTime);
        transform.position = new Vector3(playerpositionX, transform.position.y, transform.position.z);
    }
    void FixedUpdate()
    {
        // These are three separate x bands, since && binds before ||: -1.6 to -1.2, 0.5 to 0.9 and
        // 2.6 to 2.9. Inside one, the trail objects rise to local y -1.8; otherwise they sit at
        // -4.
        if (transform.position.x < -1.2f && transform.position.x > -1.6f || transform.position.x > 2.6f && transform.position.x < 2.9f || transform.position.x > 0.5f && transform.position.x < 0.9f)
        {
            right.transform.localPosition = new Vector3(right.transform.localPosition.x, -1.8f, right.transform.localPosition.z);
            left.transform.localPosition = new Vector3(left.transform.localPosition.x, -1.8f, left.transform.localPosition.z);
        }
        else
        {
            right.transform.localPosition = new Vector3(right.transform.localPosition.x, -4f, right.transform.localPosition.z);
            left.transform.localPosition = new Vector3(left.transform.localPosition.x, -4f, left.transform.localPosition.z);
        }
        // Set every step, so speed alone gives forward motion and any stray x or y velocity is
        // cleared.
        caritself.velocity = new Vector3(0, 0f, speed);
        // Past x -2.3 or 3, the car is unconstrained, stopped and made to fall at 5; this repeats
        // each step because speed stays 0.
        if (transform.position.x < -2.3f || transform.position.x > 3)
        {
            caritself.constraints = RigidbodyConstraints.None;
            speed = 0f;
            caritself.velocity = new Vector3(0, -5f, caritself.velocity.z);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "enemycar1")
        {
            detectmac.GetComponent<detectmachine2>().hitsome();
        }
        if (other.tag == "copcar")
        {
            detectmac.GetComponent<detectmachine2>().hitsome();
        }
        if (other.tag == "enemycar2")
        {
            detectmac.GetComponent<detectmachine2>().hitsome();
        }
        if (other.tag == "enemycar3")
        {
            detectmac.GetComponent<detectmachine2>().hitsome();
        }
        if (other.tag == "enemycar4")
        {
            detectmac.GetComponent<detectmachine2>().hitsome();
        }
       
        // allow keeps Destro to one spawn when several triggers arrive before Destroy takes effect
        // at the end of the frame.
        if (other.tag == "car")
        {
            Destroy(detectmac);
            speed = 0f;
            Destroy(gameObject);
            if (allow != true)
            {
                Instantiate(Destro, transform.position, transform.rotation);
                allow = true;
            }


        }

        if (other.tag == "enemytree")
        {
            Destroy(detectmac);
            speed = 0f;
            Destroy(gameObject);
            if (allow != true)
            {
                Instantiate(Destro, transform.position, transform.rotation);
                allow = true;
            }


        }
        if (other.tag == "enemycarfast1")
        {
            detectmac.GetComponent<detectmachine2>().hitsome();
        }
        if (other.tag == "enemycarfast2")
        {
            detectmac.GetComponent<detectmachine2>().hitsome();
        }
        if (other.tag == "water")
        {
            Destroy(detectmac);

            // The splash lands 0.6 beyond the car's x: -2.5 gives -3.1, and 3.1 gives 3.7.
            if (transform.position.x < -2.3f)
            {
                float xpos = transform.position.x - 0.6f;
                Instantiate(water, new Vector3(xpos, 0f, transform.position.z), Quaternion.AngleAxis(270f, Vector3.right));

            }
            else
            {
                float xpos = transform.position.x + 0.6f;
                Instantiate(water, new Vector3(xpos, 0f, transform.position.z), Quaternion.AngleAxis(270f, Vector3.right));
            }
            Destroy(gameObject);
        }
    }
    public void checkEnvironment()
    {
        // Only a car past x 2 steers left; anywhere else it steers right.
        if (transform.position.x > -0.6f && transform.position.x < 1.5f)
        {
            // From x 0.0 the target becomes 0.7; increments accumulate across calls.
            playerendposX += 0.7f;
            carAnim.Play("carturnright");
        }
        else if (transform.position.x > 2f)
        {
            // From x 2.1 the target drops by 0.7 to 1.4.
            playerendposX -= 0.7f;
            carAnim.Play("carturnleft");
        }
        else
        {
            playerendposX += 0.7f;
            carAnim.Play("carturnright");
        }

    }
}
