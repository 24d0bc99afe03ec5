/*
 * Advances a traffic car 0.07 along z per physics step, which is 3.5 units a second at a 0.02 s
 * step; a "car" trigger destroys it and leaves the Destro prefab at its position and rotation.
 */
using UnityEngine;

public class trafficcar4movement : MonoBehaviour
{
    public GameObject Destro;
    private bool allow;
    float speed = 0.07f;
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
