/*
 * Moves a traffic car along z by 0.05 each physics step, which is 2.5 units a second at the
 * default 0.02 s step; a "car" trigger removes it and spawns Destro.
 */
using UnityEngine;

public class trafficCarfrontMovement : MonoBehaviour
{
    public GameObject Destro;
    private bool allow;
    float speed = 0.05f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void FixedUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + speed);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "car")
        {
            // Destroy waits until the end of the frame, so the lines below still run.
            Destroy(gameObject);
            if (allow != true)
            {
                Instantiate(Destro, transform.position, transform.rotation);
                allow = true;
            }
            speed = 0f;
        }
    }
}
