/*
 * Moves a traffic car along z by 0.07 each physics step, which is 3.5 units a second at the
 * default 0.02 s step; hitting a "car" collider removes it and spawns Destro once.
 */
using UnityEngine;

public class trafficcar2drontmovement : MonoBehaviour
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
       
        
        transform.position = new Vector3(transform.position.x , transform.position.y,transform.position.z + speed);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "car")
        {
            Destroy(gameObject);
            // allow limits Destro to one spawn if triggers repeat before removal.
            if (allow != true)
            {
                Instantiate(Destro, transform.position, transform.rotation);
                allow = true;
            }
            speed = 0f;
        }
    }

}
