using UnityEngine;

/// <summary>
/// Spins the object a little each physics step.
/// </summary>
public class revolve : MonoBehaviour {
	float angle;
	void Start()
	{
	}
	void FixedUpdate()
	{
		// AngleAxis uses only the axis direction, so this turns about y, 0.5 degrees more a step.
		angle += 0.5f;
		transform.localRotation=Quaternion.AngleAxis(angle,new Vector3(0,angle,0));
	}
}
