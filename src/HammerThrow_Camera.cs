using UnityEngine;

/// <summary>
/// Follows the hammer once it comes within iCameraDistance on X of the CameraDistance marker. After
/// landing, it jumps to a fixed end pose.
/// </summary>
public class HammerThrow_Camera : MonoBehaviour {
	[Header ("MoveVelocity")]
	Vector2 vVelocity;									// Camera Velocity
	[Range(0.0f, 100.0f)]								// Min Max For fSmoothTimeX 
	public float fSmoothTimeX;							// Delay Time For Camera X
	private float fXVelocity;							// Camera Calculated Velocity For X
	private float fYVelocity;							// Camera Calculated Velocity For Y

	[Header("ObjectComponent")]
	public Transform tCharacter;						// Character
	public Transform tCamera;							// Main Camera	

	[Header("CameraDistance")]
	public float fCameraDistance;
	public Transform tCameraDistance;
	[Range(0f,100f)]
	public float iCameraDistance;
	public bool isCameraDistance = false;

	private float flyingYPos;
	private Transform cameraEndPos;
	private float timer;

	void Awake() {
		fSmoothTimeX = 0f;
		iCameraDistance = 20f;
		tCharacter = GameObject.FindWithTag ("Hammer").transform;
		tCamera = GameObject.FindWithTag ("MainCamera").transform;
		tCameraDistance = GameObject.FindWithTag ("CameraDistance").transform;
		flyingYPos = 134f;
		cameraEndPos = GameObject.Find ("Camera End Position").transform;
	}

	void Start () {
		isCameraDistance = false;
	}

	void Update () {
		
		// Only X is compared, so height and depth never delay the start of following.
		fCameraDistance = Vector3.Distance (new Vector3(tCharacter.position.x,0,0), new Vector3(tCameraDistance.position.x,0,0)); // Get Distance Between 2 object

		// This latches. Once following starts, it never turns off, even if the hammer moves away
		// again.
		if (fCameraDistance <= iCameraDistance) {
			isCameraDistance = true;
		}

		if (isCameraDistance == true) {
			// fSmoothTimeX is forced to 0 in Awake, so SmoothDamp follows almost instantly. The
			// target stays 60 units behind the hammer on X.
			fXVelocity = Mathf.SmoothDamp (tCamera.position.x, tCharacter.position.x-60, ref vVelocity.x, fSmoothTimeX);		// Calculate Velocity For X
			fYVelocity = Mathf.SmoothDamp (tCamera.position.y, tCharacter.position.y+40, ref vVelocity.y, fSmoothTimeX);		// Calculate Velocity For Y

			if (GetComponent<HammerThrow_ThrowSimulation> ().landed == true) {
				timer += Time.deltaTime;

				// Waits one second after landing before cutting to the end pose. Until then the
				// camera stays where the last flying frame left it.
				if (timer >= 1.0f) {
					tCamera.transform.position = cameraEndPos.transform.position;
					tCamera.transform.rotation = cameraEndPos.transform.rotation;
				}
					
			} else {
				// Height is pinned to flyingYPos (134), so the hammer's height does not move the
				// camera while it flies.
				tCamera.position = new Vector3 (fXVelocity, flyingYPos, tCharacter.position.z); // Add In Each Value To Camera
				tCamera.rotation = Quaternion.Euler(new Vector3(45f, 90f, tCamera.rotation.eulerAngles.z));
			}
		}
	}
}
