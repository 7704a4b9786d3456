/*
 * Drives the long-jump take-off using flags from the Longjump_Timer on the same object. While the
 * timer reports slow motion it swaps the power buttons for the jump button, and while it reports
 * the jumping position it sweeps an angle pointer back and forth and listens for a click on the
 * jump button. The first qualifying click starts the jump animation, hides the shadow, freezes the
 * pointer, records the angle and player position, sets calculateLandingPos and classes the jump as
 * good or bad. Start must find every tagged object first, since Update uses them without checks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Longjump_Input : MonoBehaviour {
	[Header ("Character Animation Manager")]
	public CharacterAnimationManager animationManager;
	//play once
	int doOnce;

	[Header("Jumping Variables")] 
	public bool angleSelected;
	public bool calculateLandingPos;
	/// <summary>
	/// The pointer moves 1.5 degrees every frame, not scaled by time, so its sweep speed follows
	/// the frame rate.
	/// </summary>
	private float minAngle = 10f;
	private float maxAngle = 88f;
	private float moveBy = 1.5f;
	public float pointingAt; 
	public float selectedAngle;
	public float powerAccumulated;
	[Header("State Variables")] 
	public bool stopRunning;
	public bool jumped;
	public Vector3 jumpPosition;
	public bool fault;
	GameObject player;
	GameObject jumpButton;
	GameObject jumpVisual;

	GameObject powerButton1;
	GameObject powerButton2;

	[Header("Jump Visuals")]
	public GameObject anglePointer;
	public tk2dTextMesh degreeText;
	string action;
	int onlyOnce; 


	[Header("GUI")] 
	public Camera cGuiCam;
	Ray rRay;
	RaycastHit rHit;

	[Header("Audio")]
	public AudioClip[] audiojumpComment;
	bool playGoodjump = false;
	bool playBadjump = false;

	[Header("Shadow Blob")]
	GameObject shadowBlob;




	// Use this for initialization
	void Start () {
		animationManager = GameObject.FindGameObjectWithTag ("characterAnimation").GetComponent<CharacterAnimationManager> ();
		angleSelected = false;
		powerAccumulated = 0.0f;
		// action starts as "naik", the branch that increases the angle.
		action = "naik"; 
		onlyOnce = 0;

		jumpButton = GameObject.FindGameObjectWithTag ("ThrowButton");
		powerButton1 = GameObject.FindGameObjectWithTag ("PowerButton");
		powerButton2 = GameObject.FindGameObjectWithTag ("PowerButton2");
		jumpVisual = GameObject.FindGameObjectWithTag ("angleVisuals");
		anglePointer = GameObject.FindGameObjectWithTag ("throwVisual");
		degreeText = GameObject.FindGameObjectWithTag ("degreeText").GetComponent<tk2dTextMesh> ();
		cGuiCam = GameObject.FindWithTag ("GuiCamera").GetComponent <Camera> ();
		player = GameObject.FindGameObjectWithTag ("Character");
		shadowBlob = GameObject.Find ("goBlobShadow");

		// The jump button and angle visuals stay hidden with the collider off until slow motion
		// begins.
		jumpButton.SetActive (false);
		jumpVisual.SetActive (false);
		jumpButton.GetComponent<BoxCollider> ().enabled = false;
		calculateLandingPos = false;
		stopRunning = false;
		fault = false;
		jumped = false;
	}

	void Update(){
		if (GetComponent<Longjump_Timer> ().slowMoStart) {
			showHideButtons();
		}
		if (GetComponent<Longjump_Timer> ().jumpingPosition) {
			if (!angleSelected) {
				angleVisuals ();
			}
			getAngleSelectionInput ();
		}
	}

	void showHideButtons() {
		// stopRunning is set through Longjump_InitJump.stopRunning; once true, the jump button and
		// angle visuals are hidden again.
		if (!stopRunning) {
			jumpButton.SetActive (true);
			jumpButton.GetComponent<BoxCollider> ().enabled = true;
			jumpVisual.SetActive (true);

			powerButton1.SetActive (false);
			powerButton2.SetActive (false);

		} else {
			jumpButton.SetActive (false);
			jumpVisual.SetActive (false);
		}
	}

	void angleVisuals(){
		// Direction flips only at the bounds and after the step, so the value can overshoot, e.g.
		// 87 rises to 88.5, then the next frame switches to "turun" and drops to 87.
		if (pointingAt <= minAngle) {
			action = "naik";
		}
		
		if (pointingAt >= maxAngle) {
			action = "turun";
		}

		switch (action) {
			case "naik" :
				pointingAt += moveBy;
				// The drawn rotation adds a small deltaTime term, so it differs slightly from the
				// stored pointingAt.
				anglePointer.transform.rotation = Quaternion.AngleAxis (pointingAt + Time.deltaTime * moveBy, Vector3.forward);
				break;

			case "turun" :
				pointingAt -= moveBy;
				anglePointer.transform.rotation = Quaternion.AngleAxis (pointingAt + Time.deltaTime * -moveBy, Vector3.forward);
				break;
		}
		// The format pads to two digits, e.g. 3 shows as "03".
		degreeText.text = string.Format ("{0:00}", pointingAt);
		degreeText.Commit ();
		
	}

	void getAngleSelectionInput(){
		rRay = cGuiCam.ScreenPointToRay (Input.mousePosition);
		// The first physics hit under the mouse must be the ThrowButton collider in the frame the
		// button goes down, and no fault may be flagged.
		if (Physics.Raycast (rRay, out rHit, 100.0f) && Input.GetMouseButtonDown(0) 
		    && rHit.collider.tag == "ThrowButton" && fault == false) {
			// doOnce starts at 0, so the jump animation and shadow hiding are triggered only once.
			if(doOnce < 1){
				//Change states
				animationManager.jump = true;
				shadowBlob.SetActive(false);
				doOnce ++;
			}
			// These flags are set on every qualifying click; angleSelected stops angleVisuals,
			// freezing the pointer.
			jumped = true;
			angleSelected = true;
			animationManager.lj_slowMo = false;
			// Only the first click records the angle and take-off position, so later clicks cannot
			// change the result.
			if (onlyOnce < 1) {
				onlyOnce++;
				selectedAngle = pointingAt;
				jumpPosition = player.transform.position;
				calculateLandingPos = true;

				// Both bounds are strict: 45 degrees with power 85 is good, while 50 degrees or
				// power exactly 80 is bad.
				if (selectedAngle > 40f && selectedAngle < 50f && powerAccumulated > 80f) {
					playGoodjump = true;
				} else {
					playBadjump = true;
				}
			}
		}
	}
}
