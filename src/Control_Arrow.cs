/*
 * Flies one arrow each frame, pushed sideways by the current wind, pulled down by gravity and
 * driven forward by its speed. Trigger hits stop it and are reported through public flags. Target
 * hits also clear the bow's isAllowMove and isReleaseToShoot, which lets Control_Bow accept
 * dragging and a new shot again.
 */
using UnityEngine;

public class Control_Arrow : MonoBehaviour {

	[Header("ArrowObject")]
	public Transform goArrow;
	public Transform goArrowRig;
	public bool isHitBullseye, isHitNotBullseye, isHitMissBullseye;

	[Header("Arrow")]
	public float fCurArrowSpeed, fCurArrowRotate;
	float fArrowSpeed, fArrowRotateSpeed;
	public float fArrowGravity, fArrowWind;

	[Header("ControlBowComponent")]
	public Control_Bow sControlBow;

	[Header("ControlWindDirection")]
	public Control_Wind sControlWind;

	[Header("HitCameraDistanceTrigger")]
	public bool isHitCameraDistanceTrigger;

	[Header("HitCameraDistanceTrigger")]
	public bool isNotHitCameraTrigger;

//------------------------------------------------------//

	void Start () {
		isHitBullseye = false;
		isHitNotBullseye = false;
		isHitMissBullseye = false;
		sControlBow = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_Bow>();
		sControlWind = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_Wind>();
		isHitCameraDistanceTrigger = false;
		isNotHitCameraTrigger = false;
	}

	
	void Update () {
		// Neither hit flag is cleared in this class, so once set the arrow stays frozen and both
		// camera flags stay off.
		if(isHitNotBullseye){
			fArrowSpeed = 0;
			fArrowRotateSpeed = 0;
			isHitCameraDistanceTrigger = false;
			isNotHitCameraTrigger = false;
		} //missed bullsEYE

		else if (isHitBullseye){
			fArrowSpeed = 0;
			fArrowRotateSpeed = 0;
			isHitCameraDistanceTrigger = false;
			isNotHitCameraTrigger = false;
		}

		else{
			// The wind is read from Control_Wind every frame, so changes apply to an arrow already
			// in flight.
			fArrowWind = sControlWind.fWindSpeed;
			fArrowSpeed = fCurArrowSpeed;
			fArrowRotateSpeed = fCurArrowRotate;
			// Moves in local space per second. For example, a speed of 50 at a 0.02 s frame moves
			// the arrow 1 unit forward. The rig spins about its z axis at the same time.
			goArrow.Translate(new Vector3(fArrowWind * Time.deltaTime, -fArrowGravity*Time.deltaTime, fArrowSpeed*Time.deltaTime));
			goArrowRig.Rotate(new Vector3(0, 0, fArrowRotateSpeed * Time.deltaTime));
		}
	}

// ------------detection for collider----------------- //

	void OnTriggerEnter(Collider hit){
			if(hit.gameObject.tag == "TriggerArchery"){
				// The bullseye, off-target and camera-distance hits register only when this arrow
				// object is tagged TriggerArrow. A miss registers whatever the tag.
				if (this.gameObject.tag == "TriggerArrow"){
					isHitBullseye = true;
					sControlBow.isAllowMove = false;
					sControlBow.isReleaseToShoot = false;
				}
			}

			if(hit.gameObject.tag == "TriggerArrowOff"){
				if (this.gameObject.tag == "TriggerArrow"){
					isHitNotBullseye = true;
					sControlBow.isAllowMove = false;
					sControlBow.isReleaseToShoot = false;
					isNotHitCameraTrigger = true;
				}
			}

			if(hit.gameObject.tag == "TriggerArrowMiss"){
				isHitMissBullseye = true;
				sControlBow.isAllowMove = false;
				sControlBow.isReleaseToShoot = false;
				isNotHitCameraTrigger = true;
			}

			if (hit.gameObject.tag == "CameraDistanceTrigger"){
				if(this.gameObject.tag == "TriggerArrow"){
					isHitCameraDistanceTrigger = true;
				}
			}

	}
}
