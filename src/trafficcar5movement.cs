/*
 * Drives a traffic car forward through its Rigidbody at a random speed of 7 to 9, while Update
 * eases its x toward a lane target that checkEnvironment shifts. Seven enemy and cop car tags only
 * call hitsome on detectmac's detectmachine. A tree or "car" hit destroys detectmac and this car
 * and spawns Destro. Water spawns a splash beside the car before removing it.
 */
using UnityEngine;

public class trafficcar5movement : MonoBehaviour
{
    public Rigidbody caritself;
    public float speed;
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
    public GameObject Destro;
    private bool allow;
    void Start()
    {
        // Float Random.Range includes both ends, so speed lies in 7..9 units a second and is
        // applied as the velocity on every physics step.
        speed = Random.Range(7f, 9f);
        caritself= GetComponent<Rigidbody>();
        carAnim = GetComponent<Animator>();
        playerpositionX = transform.position.x;
        playerendposX = transform.position.x;
        trailleft = left.GetComponent<TrailRenderer>();
        trailright = right.GetComponent<TrailRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
       
        // SmoothDamp moves x toward playerendposX over about smoothTime seconds, keeping its rate
        // in yVelocity between frames; y and z are left to the Rigidbody.
        playerpositionX = Mathf.SmoothDamp(playerpositionX,playerendposX, ref yVelocity, smoothTime);
        transform.position = new Vector3(playerpositionX, transform.position.y, transform.position.z);
    }
    void FixedUpdate()
    {
        // Because && binds before ||, this tests three separate bands: -1.6 to -1.2, 0.5 to 0.9
        // and 2.6 to 2.9. At x 0.7 the trail objects sit at local y -1.8; at x 0.0 they drop to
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
        caritself.velocity = new Vector3(0, 0f, speed);
        // Beyond x -2.3 or 3, the constraints are freed, speed is zeroed and the car falls at 5;
        // later steps keep this, since speed stays 0 and the check repeats.
        if (transform.position.x < -2.3f || transform.position.x > 3)
        {
            caritself.constraints = RigidbodyConstraints.None;
            speed = 0f;
            caritself.velocity = new Vector3(0, -5f, caritself.velocity.z);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "enemycar1" )
        {
            detectmac.GetComponent<detectmachine>().hitsome();
        }
        if (other.tag == "enemycar2")
        {
            detectmac.GetComponent<detectmachine>().hitsome();
        }
        if (other.tag == "copcar")
        {
            detectmac.GetComponent<detectmachine>().hitsome();
        }
        if (other.tag == "enemycar3")
        {
            detectmac.GetComponent<detectmachine>().hitsome();
        }
        if (other.tag == "enemycar4")
        {
            detectmac.GetComponent<detectmachine>().hitsome();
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
        if (other.tag == "enemycarfast2")
        {
            detectmac.GetComponent<detectmachine>().hitsome();
        }
        if (other.tag == "enemycarfast1")
        {
            detectmac.GetComponent<detectmachine>().hitsome();
        }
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
        if (other.tag == "water")
        {
            Destroy(detectmac);
            // The splash goes 0.6 further out: x -2.5 gives -3.1, and any other x, such as 3.1,
            // gives 3.7.
            if (transform.position.x < -2.3f)
            {
                float xpos = transform.position.x - 0.6f;
                Instantiate(water, new Vector3(xpos, 0f, transform.position.z), Quaternion.AngleAxis(270f,Vector3.right));
                
            }
            else
            {
                float xpos = transform.position.x + 0.6f;
                Instantiate(water, new Vector3(xpos , 0f, transform.position.z), Quaternion.AngleAxis(270f, Vector3.right));
            }
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Adds to the target instead of setting it: left of x -0.6 it moves 0.7 right, elsewhere 0.7
    /// left, and it plays the matching turn animation. From x -1.4, two calls aim at 0.0.
    /// </summary>
    public void checkEnvironment()
    {
        if (transform.position.x < -0.6f)
        {
            playerendposX += 0.7f;
            carAnim.Play("carturnright");
        }
        else
        {
            playerendposX -= 0.7f;
            carAnim.Play("carturnleft");
        }

    }
}
