/*
 * Handles the tap that starts a shot and the camera move into the bow view. While the pause menu
 * is closed, each frame raycasts touch or mouse input through the GUI camera. A hit on a collider
 * tagged TapToStart increments the bow trigger in Control_Sound, sets the character's draw flag
 * and sets isTap. StartDraw then eases the main camera's field of view and pitch for 1.5 seconds.
 * When it sets isBowView, ChangeCamera turns on the touch camera, turns off the main camera and
 * moves the character. Control_StartTime and Control_Scoreboard reach into goFullScoreBoard,
 * goTapToStart and the wind transforms held here.
 */
using UnityEngine;

public class Control_StartGame : MonoBehaviour
{
	[Header("PauseMenuManager")]
	public PauseMenuManager sPauseMenuManager;
	
	[Header("AnimationState")]
	public CharacterAnimationManager sAnimationManager;
	
	[Header("ControlSoundComponent")]
	public Control_Sound sControlSound;
	
	[Header("TouchComponent")]
	public GameObject goTouchCamera;
	
	[Header("BowComponent")]
	public GameObject goBow;
	public GameObject goTapToStart;
	
	[Header("MainCameraComponent")]
	public Camera cMainCamera;
	public Transform tMainCamera;
	
	[Header("GuiCameraComponent")]
	public Camera cGuiCamera;
	
	[Header("FieldOdView")]
	public float fTargetCamView;
	/// <summary>
	/// Accumulated Lerp factor for the field of view; it grows by fCurSpeed per second during
	/// StartDraw and returns to 0 when the move ends.
	/// </summary>
	float fSpeed;
	public float fCurSpeed;
	
	[Header("RotateCamera")]
	public float fCurRotSpeed;
	float fRotSpeed;
	Vector3 vRotate;
	
	[Header("ChangeCameraView")]
	public bool isBowView;
	
	[Header("Raycast")]
	RaycastHit rHit;
	Ray rRay;
	
	[Header("MobileTouch")]
	Touch tTouch;
	int iTouch;
	
	[Header("ScreenTap")]
	public bool isTap;
	
	[Header("ControlVersion")]
	public bool isPC;
	
	[Header("StartGame")]
	public Transform tBgPlayerScore;
	public Transform tWindDirection;
	public Transform tWindMph;
	public GameObject goFullScoreBoard;
	float fTime;
	
    public GameObject goCharacter;
 
	void Start ()
	{
		isTap = false;
		isBowView = false;
		cMainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		tMainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		cGuiCamera = GameObject.FindGameObjectWithTag("CameraGui").GetComponent<Camera>();

		// FindGameObjectWithTag finds only active objects, so the prompt must be active when the
		// scene starts; it is hidden here and shown again by Control_StartTime.
		goTapToStart = GameObject.FindGameObjectWithTag("TapToStart");
		goTapToStart.SetActive(false);
		
		sControlSound = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_Sound>();
		sPauseMenuManager = GameObject.Find("PauseMenuManager").GetComponent<PauseMenuManager>();
		sAnimationManager = GameObject.FindWithTag("characterAnimation").GetComponent<CharacterAnimationManager>();
	}

	void Update ()
	{
		if (!sPauseMenuManager.pauseMenuIsOpen) {
			// The static PlatformDefines.isPC chooses the input path; the isPC field of this class
			// is not read here.
			if (!PlatformDefines.isPC) {
				touchInput ();
			} else {
				mouseInput ();
			}
			StartDraw ();
			ChangeCamera ();
		} 
	}
	
	void touchInput()
	{
		// Each touch is raycast from the GUI camera. Only a touch in its Began phase over
		// TapToStart counts, so a held finger does not trigger again on later frames.
		for(int i=Input.touchCount,j=0;j<i;++j)
		{
			if(Input.touchCount > 0)
			{
				tTouch = Input.GetTouch(j);
				iTouch = tTouch.fingerId;
				rRay = cGuiCamera.ScreenPointToRay(tTouch.position);
					
				if(Physics.Raycast(rRay, out rHit) && rHit.collider.tag == "TapToStart" && tTouch.fingerId == iTouch && tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch)
				{
					sControlSound.iBow++;
					sAnimationManager.draw = true;
					isTap = true;
				}
			}
		}
	}
	
	void mouseInput()
	{
		rRay = cGuiCamera.ScreenPointToRay(Input.mousePosition);
		
		// GetMouseButtonDown is true only on the frame of the press, so one click counts once.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(rRay, out rHit) && rHit.collider.gameObject.tag == "TapToStart")
		{
			sControlSound.iBow++;
			sAnimationManager.draw = true;
			isTap = true;
		}
	}
	
	//CAMERA MOVEMENT
	private void StartDraw()
	{
		//smoothly change camera view when player tap on the screen
		if(isTap && !isBowView)
		{
			goFullScoreBoard.SetActive(false);
			goTapToStart.SetActive(false);
			// Mathf.Lerp clamps its factor to 1. With fCurSpeed at 1 the factor reaches 1 after
			// about a second, and from then on the field of view equals fTargetCamView.
			fSpeed += fCurSpeed * Time.deltaTime;
			cMainCamera.fieldOfView = Mathf.Lerp (cMainCamera.fieldOfView,fTargetCamView,fSpeed);
		
			// Pitch heads to 0.5 degrees while yaw and roll stay as they are; Vector3.Lerp blends
			// each Euler component separately.
			vRotate = new Vector3(0.5f,tMainCamera.eulerAngles.y,tMainCamera.eulerAngles.z);
			fRotSpeed += fCurRotSpeed * Time.deltaTime;
			tMainCamera.eulerAngles = Vector3.Lerp(tMainCamera.eulerAngles,vRotate,fRotSpeed);
			
			fTime += Time.deltaTime;
			// After 1.5 seconds of easing, the view switch is handed to ChangeCamera.
			if(fTime > 1.5f)
			{
				fTime = 0;
				fSpeed = 0;
				isBowView = true;
			}
		}
	}
	
	private void ChangeCamera()
	{
		// Runs every frame while isBowView holds; nothing in this class clears it.
		if(isBowView)
		{
			goTouchCamera.SetActive(true);
            tMainCamera.gameObject.SetActive(false);
            goCharacter.transform.position = new Vector3(-0.7f, -5.3f, -900f);
		}
	}
}
