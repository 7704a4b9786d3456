/*
 * Makes the main camera follow the javelin along x once the javelin comes within iCameraDistance
 * of the CameraDistance marker on the x axis. After the throw it also follows in y, at 40 units
 * above the javelin. Update measures the x gap, latches isCameraDistance and smooths the camera,
 * reading the thrown flag from Javelin_Input on the same GameObject.
 */
using UnityEngine;

public class Control_JavelinCamera : MonoBehaviour {
	
	[Header ("MoveVelocity")]
	private Vector2 vVelocity;
	
	[Range(0f, 100f)]
	public float fSmoothTimeX;
	
	float fXVelocity;
	
	float fYVelocity;

	[Header ("ObjectComponent")]
	public Transform tCharacter;
	
	public Transform tCamera;

	[Header ("CameraDistance")]
	public float fCameraDistance;
	
	public Transform tCameraDistance;
	
	[Range(0f, 100f)]
	public float iCameraDistance;
	
	public bool isCameraDistance;

	// Use this for initialization
	void Awake () {
		// Assigned on every scene load, replacing the inspector values, so the threshold is 3 and
		// the smoothing time is 0.
		fSmoothTimeX = 0;
		iCameraDistance = 3;
		tCharacter = GameObject.FindWithTag("javelin").transform;
		tCamera = GameObject.FindWithTag("MainCamera").transform;
		tCameraDistance = GameObject.FindWithTag("CameraDistance").transform;
	}

	void Start(){
		isCameraDistance = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		fCameraDistance = Vector3.Distance(new Vector3(tCharacter.position.x,0,0), new Vector3(tCameraDistance.position.x,0,0));
		
		// Latch: nothing in this class sets the flag back to false after Start, so following
		// continues even if the gap grows again. Example: javelin x 12 and marker x 10 give a gap
		// of 2, which is within 3.
		if (fCameraDistance <= iCameraDistance){
			isCameraDistance = true;
		}
		
		if (isCameraDistance == true) {
			fXVelocity = Mathf.SmoothDamp (tCamera.position.x, tCharacter.position.x, ref vVelocity.x, fSmoothTimeX);
			fYVelocity = Mathf.SmoothDamp (tCamera.position.y, tCharacter.position.y + 40, ref vVelocity.y, fSmoothTimeX);
			
			if (GetComponent<Javelin_Input>().thrown == true){
				tCamera.position = new Vector3 (fXVelocity, fYVelocity, tCamera.position.z);
			}else{
				tCamera.position = new Vector3 (fXVelocity, tCamera.position.y , tCamera.position.z);
			}		
		}			
	}
}
