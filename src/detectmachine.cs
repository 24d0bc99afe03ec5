/*
 * Gives a trafficcar5movement a debounced obstacle signal. A trigger touch from a listed tag, or a
 * hitsome call, runs move.checkEnvironment once and then blocks further signals for 0.2 s of real
 * time. Touches by copcar or car, and hitsome calls, also honk with one of the first three horn
 * clips, so horn needs at least three.
 */
using UnityEngine;
using System.Collections;

public class detectmachine : MonoBehaviour {

	public Rigidbody detector;
	public trafficcar5movement move;
	/// <summary>
	/// True while the 0.2 s block runs. Every handler checks it first, so only the first matching
	/// touch in that window counts.
	/// </summary>
	bool touchsomeone;
	AudioSource audiotr;

	public AudioClip[] horn;
	// Use this for initialization
	void Start () {
		audiotr = GetComponent<AudioSource> ();
		audiotr.volume = 0.5f;
		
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


		if (other.tag == "copcar" && touchsomeone == false) {
			
			touchsomeone = true;
			move.checkEnvironment();
			StartCoroutine (count());
			audiotr.PlayOneShot (horn [Random.Range (0, 3)]);
		}
		if (other.tag == "car" && touchsomeone == false) {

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
	/// Clears the block after 0.2 s of realtimeSinceStartup, so it still runs when timeScale is 0.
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
	/// Lets other code raise the same signal. It respects the block and honks whenever it is not
	/// blocked.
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
