/*
 * Each NextWay call places a random one of way[0..3] 20 units farther along z than the last,
 * starting at z 40.
 */
using UnityEngine;

public class WorldGenrator : MonoBehaviour {

	public GameObject[] way;
	int distPlayer=20;
	Vector3 intPos = new Vector3 (0, 0, 20);

    void Start()
    {

    }

	void Update () {

	}

	public void NextWay ()
	{
		distPlayer += 20;
		Instantiate (way[Random.Range(0,4)],new Vector3(0,0,distPlayer),Quaternion.identity);
	}
}
