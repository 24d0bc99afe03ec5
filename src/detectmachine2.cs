/*
 * Gives a trafficcar6movement the same debounced signal at horn volume 0.2. A listed-tag touch or
 * a hitsome call runs move.checkEnvironment once, and further signals are then ignored for 0.2 s
 * of real time.
 */
using UnityEngine;
using System.Collections;

public class detectmachine2 : MonoBehaviour {


	public Rigidbody detector;
	public trafficcar6movement move;
	/// <summary>
	/// Set when a signal fires and cleared by count. Every handler tests it first, so two touches
	/// in the same window give one call.
	/// </summary>
	bool touchsomeone;
	AudioSource audiotr;

	public AudioClip[] horn;
	// Use this for initialization
	void Start () {
		audiotr = GetComponent<AudioSource> ();
		audiotr.volume = 0.2f;

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "enemycar1" && touchsomeone == false) {
			
			touchsomeone = true;
			move.checkEnvironment();
			StartCoroutine (count());
		}

		// The cop car and the player's car make it honk; horn needs at least three clips.
		if ((other.tag == "copcar" || other.tag == "car") && touchsomeone == false) {
			
			touchsomeone = true;
			move.checkEnvironment();
			StartCoroutine (count());
			audiotr.PlayOneShot (horn [Random.Range (0, 3)]);
		}
		if (other.tag == "enemycar2" && touchsomeone == false) {
			
			touchsomeone = true;
			move.checkEnvironment();
			StartCoroutine (count());
		}
		if (other.tag == "enemycar3" && touchsomeone == false) {
			
			touchsomeone = true;
			move.checkEnvironment();
			StartCoroutine (count());
		}
		if (other.tag == "enemycar4" && touchsomeone == false) {
			
			touchsomeone = true;
			move.checkEnvironment();
			StartCoroutine (count());
		}

		if (other.tag == "enemytree" && touchsomeone == false) {

			touchsomeone = true;
			move.checkEnvironment();
			StartCoroutine (count());
		}

		if (other.tag == "enemycarfast2" && touchsomeone == false) {
			
			touchsomeone = true;
			move.checkEnvironment();
			StartCoroutine (count());
		}
		if (other.tag == "enemycarfast1" && touchsomeone == false) {
			
			touchsomeone = true;
			move.checkEnvironment();
			StartCoroutine (count());
		}

	}
	/// <summary>
	/// Waits on real time rather than scaled time, so the block lifts even while timeScale is 0.
	/// </summary>
	IEnumerator count()
	{
		float waitTime = Time.realtimeSinceStartup + 0.2f;
		while (Time.realtimeSinceStartup < waitTime) {


			yield return 0;
		}
		touchsomeone = false;

	}
	/// <summary>
	/// Raises the signal from outside the trigger path, with a horn, and is ignored while a block
	/// is running.
	/// </summary>
	public void hitsome()
	{
		if (touchsomeone == false) {

			touchsomeone = true;
			move.checkEnvironment();
			StartCoroutine (count());
			audiotr.PlayOneShot (horn [Random.Range (0, 3)]);
		}

	}
}
