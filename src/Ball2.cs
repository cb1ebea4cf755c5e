/*
 * Starts the rigidbody moving diagonally, rescales its speed each frame into a set range without
 * changing direction, and turns the object around when it hits certain objects.
 */
using UnityEngine;

public class Ball2 : MonoBehaviour {
	public float maxVelocity = 20f;
	public float minVelocity = 15f;

	void Awake () {
		rigidbody.velocity = new Vector3 (1f, 1f, 0f);
	}
	
	void Start () {}
	
	void Update () {
		float v = Vector3.Magnitude (rigidbody.velocity);
		
		// Dividing by v over the limit sets the speed exactly to that limit, so 30 becomes 20.
		if (v > maxVelocity) {
			float f = v / maxVelocity;
			rigidbody.velocity /= f;
		} else if (v < minVelocity) {
			// The starting speed of about 1.41 is raised to 15 on the first frame.
			float f = v / minVelocity;
			rigidbody.velocity /= f;
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.name == "Cube1" || col.gameObject.name == "Cube2" || col.gameObject.tag == "ShootingObject") {
			transform.Rotate (0f, 180f, 0f);
		}
	}
}
