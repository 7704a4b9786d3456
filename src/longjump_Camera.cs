/*
 * Holds the camera still until the character comes within a set horizontal distance of it, then
 * tracks the character's x position every frame. Awake finds the character, camera and
 * distance-marker objects by tag and resets the threshold to 3 and the smoothing time to 0,
 * overriding inspector values. Once isCameraDistance turns true nothing here resets it, so
 * following continues for the rest of the scene.
 */
using UnityEngine;

public class Longjump_Camera : MonoBehaviour {
	[Header("MoveVelocity")]
	Vector2 vVelocity;
	[Range(0, 1)]
	public float fSmoothTimeX;
	float fXVelocity;
	float fYVelocity;

	[Header("ObjectComponent")]
	public Transform tCharacter;
	public Transform tCamera;

	[Header("CameraDistance")]
	public float fCameraDistance;
	public Transform tCameraDistance;
	[Range(0, 100)]
	public float iCameraDistance;
	public bool isCameraDistance;


	///////////////////////////////////////////

	// Use this for initialization
	void Awake () {
		fSmoothTimeX = 0;
		iCameraDistance = 3;
		tCharacter = GameObject.FindWithTag ("Character").transform;
		tCamera = GameObject.FindWithTag ("MainCamera").transform;
		tCameraDistance = GameObject.FindWithTag ("CameraDistance").transform;
		isCameraDistance = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isCameraDistance == true) {
			// SmoothDamp eases camera x toward character x, carrying its velocity in vVelocity.x
			// between frames; y and z are left as they are.
			fXVelocity = Mathf.SmoothDamp (tCamera.position.x, tCharacter.position.x, ref vVelocity.x, fSmoothTimeX);
			tCamera.position = new Vector3 (fXVelocity, tCamera.position.y, tCamera.position.z);
		} else {
			//Distance between the Character & Camera
			fCameraDistance = Vector3.Distance (new Vector3(tCharacter.position.x, 0, 0), new Vector3(tCamera.position.x, 0, 0));

			//Distance between the Character & Camera
			if (fCameraDistance < iCameraDistance) {
				// Only x is compared, so e.g. a gap of 2.5 under the threshold of 3 starts
				// following regardless of height.
				isCameraDistance = true;
			}
		}
	}
}
