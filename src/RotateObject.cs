/*
 * Dragging spins the object about its own up axis; two seconds after release it eases back toward
 * its starting rotation.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

	public float rotationSpeed;		//Speed at which dragging rotates the object
	private float rotationX;
	private Quaternion originalRotationValue;
	private float timer;
	private bool startTimer;

	private void Start() {
		originalRotationValue = transform.rotation;
	}
		
	void Update () {
		if (startTimer) {
			timer += Time.deltaTime;
		} else {
			timer = 0;

		}
		if (timer > 2) {
			ResetCharacterPosition ();
		}

	}



	void OnMouseDrag () 
	{
		// The Mouse X delta times rotationSpeed is scaled by Deg2Rad and passed to Rotate as
		// degrees. With speed 100 and a delta of 1, that turns about 1.75 degrees.
		rotationX = Input.GetAxis ("Mouse X")*rotationSpeed*Mathf.Deg2Rad;
		transform.Rotate (Vector3.up, -rotationX, Space.Self);
		startTimer = false;
	}


	void OnMouseUp () 
	{
		startTimer = true;
	}
		
	void ResetCharacterPosition() 
	{
		// Slerp by 3*deltaTime each frame closes part of the gap, and keeps running until the next
		// drag resets the timer.
		transform.rotation = Quaternion.Slerp(transform.rotation, originalRotationValue, Time.deltaTime * 3);
	}

}
