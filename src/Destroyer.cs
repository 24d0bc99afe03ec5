using UnityEngine;

/// <summary>
/// Sweeps the road behind the car: it moves along z at speedme, which the car's movement script
/// sets each physics step, and destroys whatever it touches except the car itself.
/// </summary>
public class Destroyer : MonoBehaviour {

	public float speedme;

	void FixedUpdate () {
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + speedme * Time.fixedDeltaTime);
	}

	void OnTriggerEnter (Collider other) {
		if (other.tag != "car") {
			Destroy (other.gameObject);
		}
	}
}
