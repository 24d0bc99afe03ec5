using UnityEngine;

/// <summary>
/// Spins the object a little each physics step.
/// </summary>
public class revolve : MonoBehaviour {
	float dir;
	void Start()
	{
	}
	void FixedUpdate()
	{
		// The axis and angle both grow with dir, so the spin is not around a fixed axis.
		dir += 0.5f;
		transform.localRotation=Quaternion.AngleAxis(dir,new Vector3(0,dir,0));
	}
}
