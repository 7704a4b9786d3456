/*
 * Drives the shot cameras once the bow reports an arrow shot. On each frame of the shot it hides
 * the bow view, moves the character to a fixed spot, starts the release animation once, and turns
 * on one randomly chosen camera. Camera transforms are found by tag in Awake, and all of them
 * start inactive. While the arrow clone exists, its camera anchors and trigger component are
 * looked up; the trigger's hit and miss flags then swap to the bullseye or miss camera.
 * Control_ResetBow clears isCameraType, iCameraType and iDoOnceRelease so the next shot picks
 * again.
 */
using UnityEngine;

public class Control_CameraRelease : MonoBehaviour 
{
	[Header("Control_Arrow")]
	public Control_Arrow sControlArrow;

	[Header("AnimationState")]
	public CharacterAnimationManager sAnimationManager;

	public int iDoOnceRelease = 0;
	public int iDoOnceIdle = 0;

	public GameObject goHideArrow;


	[Header("TrackArrow")]
	public Transform tArrow;
	public Transform tArrow2;

	[Header("Player")]
	public GameObject goCharacter;

	[Header("RandomCamera")]
	public int iCameraType;
	public bool isCameraType;

	[Header("CameraType")]
	public Transform tCameraFront;
	public Transform tCameraBull;
	public Transform tCameraBullFront;
	public Transform tCameraBullFron2;
	public Transform tCameraArrow;
	public Transform tCameraArrow2;
	public Transform tCameraMiss;

	[Header("CameraFollowLastPosition")]
	private Vector3 vCamFollowLastPos;
	private Vector3 vCamFollowLastPos2;

	[Header("ControlBowComponent")]
	public Control_Bow sControlBow;

	// Use this for initialization
	void Awake () 
	{
		tCameraFront = GameObject.FindGameObjectWithTag("CameraFront").transform;
		tCameraBull = GameObject.FindGameObjectWithTag("CameraBullseye").transform;
		tCameraBullFront = GameObject.FindGameObjectWithTag("CameraBullseyeFront").transform;
		tCameraBullFron2 = GameObject.FindGameObjectWithTag("CameraBullseyeFront2").transform;
		tCameraArrow = GameObject.FindGameObjectWithTag("CameraFollowArrow").transform;
		tCameraArrow2 = GameObject.FindGameObjectWithTag("CameraFollowArrow2").transform;
		tCameraMiss = GameObject.FindGameObjectWithTag("CameraMiss").transform;

		tCameraFront.gameObject.SetActive(false);
		tCameraBull.gameObject.SetActive(false);
		tCameraBullFront.gameObject.SetActive(false);
		tCameraBullFron2.gameObject.SetActive(false);
		tCameraArrow.gameObject.SetActive(false);
		tCameraArrow2.gameObject.SetActive(false);
		tCameraMiss.gameObject.SetActive(false);
		
	}

	void Start()
	{
		goHideArrow = GameObject.Find("arrow");

		sControlBow = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_Bow>();
		sAnimationManager = GameObject.FindWithTag ("characterAnimation").GetComponent<CharacterAnimationManager> ();
	}

	private void Update () 
	{
		// isArrowShoot stays true until Control_ResetBow clears it, so everything in this block
		// repeats every frame of the shot.
		if (sControlBow.isArrowShoot == true)
		{
			if (GameObject.Find ("GO_Arrow(Clone)") != null)
			{
				tArrow = GameObject.FindGameObjectWithTag ("CameraArrowPos").transform;
				tArrow2 = GameObject.FindGameObjectWithTag ("CameraArrowPos2").transform;
				sControlArrow = GameObject.FindGameObjectWithTag ("TriggerArrow").GetComponent<Control_Arrow> ();
			}
			else
			{
				// Once the arrow clone is gone, both follow cameras are unparented and put back
				// where they were at the end of the previous frame, and the arrow references are
				// dropped.
				tCameraArrow.parent = null;
				tCameraArrow.position = vCamFollowLastPos;
				tArrow = null;
				tCameraArrow2.parent = null;
				tCameraArrow2.position = vCamFollowLastPos2;
				tArrow2 = null;
				sControlArrow = null;
			}

			sControlBow.tBow.gameObject.SetActive(false);
			sControlBow.cCamera.gameObject.SetActive(false);
			sControlBow.goTouchMove.SetActive(false);

			goCharacter.transform.position = new Vector3 (-0.7f, -5.3f, -22.99f);

			// The counter goes from 0 to 1 here, then to 2 inside the branch, and only climbs
			// after that. So the arrow hiding and release animation happen on the first shot frame
			// only.
			iDoOnceRelease++;
			if (iDoOnceRelease == 1)
			{
				iDoOnceRelease++;
				goHideArrow.SetActive (false);

				sAnimationManager.release = true;
				
			}

			if (isCameraType == false)
			{
				// Integer Random.Range excludes its upper bound, so the pick is 1 to 5 and every
				// case below can be hit. isCameraType keeps that pick for the rest of the shot.
				iCameraType = Random.Range(1,6);

				switch (iCameraType)
				{
				case 1:
					tCameraFront.gameObject.SetActive(true);
					break;
				case 2:
					tCameraBullFront.gameObject.SetActive(true);
					break;
				case 3:
					tCameraBullFron2.gameObject.SetActive(true);
					break;
				case 4:
					// Parenting to the arrow anchor makes this camera ride along with the arrow.
					tCameraArrow.parent = tArrow;
					tCameraArrow.position = tArrow.position;
					tCameraArrow.gameObject.SetActive(true);
					break;
				case 5:
					tCameraArrow2.parent = tArrow2;
					tCameraArrow2.position = tArrow2.position;
					tCameraArrow2.gameObject.SetActive(true);
					break;
				}
				
				isCameraType = true;
			}

			if (sControlArrow != null)
			{
				// The hit check runs before the miss check, so if both flags are set on the same
				// frame, the miss camera is the one left active.
				if (sControlArrow.isHitCameraDistanceTrigger == true)
				{
					tCameraBull.gameObject.SetActive(true);
					tCameraFront.gameObject.SetActive(false);
					tCameraBullFront.gameObject.SetActive(false);
					tCameraBullFron2.gameObject.SetActive(false);
					tCameraArrow.gameObject.SetActive(false);
					tCameraArrow2.gameObject.SetActive(false);
				}

				if (sControlArrow.isNotHitCameraTrigger == true)
				{
					tCameraMiss.gameObject.SetActive(true);

					tCameraBull.gameObject.SetActive(false);
					tCameraFront.gameObject.SetActive(false);
					tCameraBullFront.gameObject.SetActive(false);
					tCameraBullFron2.gameObject.SetActive(false);
					tCameraArrow.gameObject.SetActive(false);
					tCameraArrow2.gameObject.SetActive(false);
				}
			}
		}
		
		// These aims sit outside the shot block, so the chosen front camera keeps turning toward
		// the arrow anchor every frame while iCameraType holds 1 or 2.
		if (iCameraType == 2)
		{
			tCameraBullFront.LookAt (tArrow);
		}
		
		if (iCameraType == 1)
		{
			tCameraFront.LookAt (tArrow);
		}

		// Recorded every frame so the detach branch above has the last follow-camera positions.
		vCamFollowLastPos = tCameraArrow.position;
		vCamFollowLastPos2 = tCameraArrow2.position;
		
	}
}
