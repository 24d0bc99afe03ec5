using UnityEngine;

/// <summary>
/// Blast effect that follows the object tagged car; set() only switches it on.
/// </summary>
public class mainblast : MonoBehaviour {
	GameObject car;
	// Use this for initialization
	void Start () {
		car = GameObject.FindGameObjectWithTag ("car");
	}
	
	// Update is called once per frame
	void Update () {

		// Needs an object tagged car at Start, or this throws each frame.
		transform.position = car.transform.position;
	}

	public void set()
	{
		gameObject.SetActive (true);
	}
}
