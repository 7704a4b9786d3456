/*
 * Runs the two-step throw aim. While the timer's slowMoStart is on, an angle pointer sweeps until
 * the okay button is clicked; while throwingPosition is on, a phi pointer sweeps until the throw
 * button is clicked. The throw click stores a scaled phi and the release position, swaps in the
 * flying hammer, starts the throw simulation and grades the throw. The shared counters doOnce and
 * onlyOnce gate the one-time steps, so the okay click must come before the throw click.
 */
using UnityEngine;

public class HammerThrow_Input : MonoBehaviour {

	[Header("Character Animation Manager")]

	public CharacterAnimationManager animationManager;
	/// <summary>
	/// It is 0 before the okay click, 1 after it and 2 after the throw click; each click handler
	/// checks its own threshold.
	/// </summary>
	private int doOnce;


	[Header("Jumping Variables")]
	//checkpoints;
	public bool angleSelected;
	public bool phiSelected;
	public bool calculateLandingPos;

	//storing variables
	public float pointingAt;
	public float phiPointingAt;

	/// <summary>
	/// Checked before each 2-degree step, so from 0 the pointer climbs 2, 4 … 88, then falls back
	/// to 10.
	/// </summary>
	private float minAngle = 10f;
	private float maxAngle = 88f;
	/// <summary>
	/// Phi steps by 2.5, so rising from 0 it reaches 45 after 18 frames.
	/// </summary>
	private float minPhi = -45f;
	private float maxPhi = 45f;

	public float selectedAngle;
	public float selectedPhi;

	public float powerAccumulated;

	[Header("State Variables")]
	public bool stopRunning = false;
	public bool thrown;
	//declaring throwPosition vector3
	public Vector3 throwPosition;
	public bool fault;

	//gameobjects
	private GameObject player;

	//jump visual related
	private GameObject okayButton;
	private GameObject okayEffect;
	private GameObject jumpButton;
	private GameObject jumpVisual;
	private GameObject spinnerButton;


	[Header("Jump Visuals")]	
	public GameObject anglePointer;

	public tk2dTextMesh degreeText;
	public GameObject phiAngleBar;
	public GameObject phiPointer;

	/// <summary>
	/// Sweep direction shared by both visuals, so the phi sweep starts in whichever direction the
	/// angle sweep last had.
	/// </summary>
	private string action;
	/// <summary>
	/// Below 1 it lets the okay click store selectedAngle; below 2 it lets the throw click store
	/// phi and start the simulation.
	/// </summary>
	private int onlyOnce;

	//rotation values
	private float moveBy = 2f;
	private float phiMove = 2.5f;
	private float swingIntensity = 5f;
	//for selecting the buttons
	[Header("GUI")]	
	public Camera cGuiCam;
	private Ray rRay;
	private RaycastHit rHit;

	[Header("Audio")]
	public AudioClip[] audiojumpComment;

	[Header("Hammer Renderer")]
	public GameObject FlyingHammer;
	public SkinnedMeshRenderer animatedHammer;




	private bool playGoodjump;
	private bool playBadjump;

	// Use this for initialization
	void Start () {

		animationManager = GameObject.FindGameObjectWithTag ("characterAnimation").GetComponent<CharacterAnimationManager>();
		FlyingHammer = GameObject.FindGameObjectWithTag ("Hammer");
		animatedHammer = GameObject.FindGameObjectWithTag ("skinnedMeshRenderer").GetComponent<SkinnedMeshRenderer>();
		angleSelected = false;
		powerAccumulated = 0;
		action = "naik";
		onlyOnce = 0;

		okayButton = GameObject.Find ("GO_OkayButton");
		okayEffect = GameObject.Find ("okayEffect");
		jumpButton = GameObject.FindGameObjectWithTag ("ThrowButton");
		spinnerButton = GameObject.Find ("PowerButtonHolder");
		jumpVisual = GameObject.FindGameObjectWithTag ("angleVisuals");
		anglePointer = GameObject.FindGameObjectWithTag ("throwVisual");
		degreeText = GameObject.FindGameObjectWithTag ("degreeText").GetComponent<tk2dTextMesh> (); // assign text component watch out for object naming
		phiAngleBar = GameObject.Find ("phiAngleVisualizer");
		phiPointer = GameObject.Find ("phiPointer");

		cGuiCam = GameObject.FindWithTag("GuiCamera").GetComponent<Camera>();

		player = GameObject.FindGameObjectWithTag ("Character");


		//initialize buttons
		okayButton.SetActive (false);
		okayEffect.SetActive (false);
		jumpButton.SetActive (false);
		jumpVisual.SetActive (false);
		phiAngleBar.SetActive (false);
		// Colliders start off; showHideButtons enables the okay collider and phiVisuals the throw
		// collider when each becomes usable.
		jumpButton.GetComponent<BoxCollider> ().enabled = false;
		okayButton.GetComponent<BoxCollider> ().enabled = false;

		calculateLandingPos = false;

		stopRunning = false;
		fault = false;
		thrown = false;
	}

	// Update is called once per frame
	void Update () {
		
		if (GetComponent<HammerThrow_Timer> ().slowMoStart == true) {
			showHideButtons ();

			//logic for the visual appearance
			if (angleSelected == false) {
				angleVisuals ();
			}
		
			//logic for input
			getAngleSelectionInput ();
		}

		// Input keeps polling after phiSelected, but onlyOnce stops repeat clicks from storing phi
		// again or restarting the simulation.
		if (GetComponent<HammerThrow_Timer> ().throwingPosition == true) {
			//logic for the visual appearance
			if (phiSelected == false) {
				phiVisuals ();
			}

			getPhiSelectionInput ();
		}
	}

	/// <summary>
	/// Called only while slowMoStart is on, so the hide branch runs once stopRunning is set.
	/// </summary>
	void showHideButtons(){
		//to display the ok button
		if (stopRunning == false && GetComponent<HammerThrow_Timer> ().slowMoStart == true) {
			okayButton.SetActive (true);
			okayButton.GetComponent<BoxCollider> ().enabled = true;
			jumpVisual.SetActive (true);
			spinnerButton.SetActive (false);

		} else { //turnoffbuttons after stop running
			jumpButton.SetActive (false);
			jumpVisual.SetActive (false);
			okayButton.SetActive (false);
			phiAngleBar.SetActive (false);
		}
	}

	//creates the charge bar movement up and down by rotating the rotating pointer
	void angleVisuals(){
		if (pointingAt <= minAngle) {
			action = "naik";
		}
		//turn around when arrow is almost at max position
		if (pointingAt >= maxAngle) {
			action = "turun";
		}

		switch (action) {
		case "naik":
			pointingAt += moveBy;

			// pointingAt moves a fixed 2 degrees per frame, so sweep speed follows frame rate; the
			// deltaTime term only nudges the drawn rotation.
			anglePointer.transform.rotation = Quaternion.AngleAxis (pointingAt + Time.deltaTime * moveBy, Vector3.forward);

			break;
		case "turun":
			pointingAt -= moveBy;

			anglePointer.transform.rotation = Quaternion.AngleAxis (pointingAt + Time.deltaTime * -moveBy, Vector3.forward);

			break;


		}

		// Shows at least two digits, e.g. 6 shows as "06".
		degreeText.text = pointingAt.ToString ("00");
		degreeText.Commit ();
	}

	void phiVisuals(){
		//hide the angle bar then display the phiAngleBar
		if (jumpVisual.activeInHierarchy == true) {

			okayButton.SetActive (false);
			okayEffect.SetActive (false);
			jumpButton.SetActive (true);
			jumpButton.GetComponent<BoxCollider> ().enabled = true;
			jumpVisual.SetActive (false);
			phiAngleBar.SetActive (true);
		}

		if (phiPointingAt <= minPhi) {
			action = "naik";
		} 

		if (phiPointingAt >= maxPhi) {
			action = "turun";

		} 

		switch (action) {
		case "naik":
			phiPointingAt += phiMove;

			break;
		case "turun":
			phiPointingAt -= phiMove;

			break;
		}
		//rotate the phiPointer to anticlockwise
		phiPointer.transform.rotation = Quaternion.AngleAxis (phiPointingAt + swingIntensity * Time.deltaTime, Vector3.forward);
	}


	void getAngleSelectionInput(){
		rRay = cGuiCam.ScreenPointToRay (Input.mousePosition);

		// Needs a ray hit within 100 units on the frame the left button goes down.
		if (Physics.Raycast (rRay, out rHit, 100f) && Input.GetMouseButtonDown(0)) {
			if (rHit.collider.name == "GO_OkayButton" && fault == false){

				if (doOnce < 1) {
					okayEffect.SetActive (true);

					okayButton.GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.5f); //set color
					okayButton.GetComponent<tk2dSprite> ().scale = new Vector3 (0.4f, 0.4f, 0.4f); //set scales

					doOnce++;
				}
				angleSelected = true;
				if (onlyOnce < 1) {
					onlyOnce++;
					selectedAngle = pointingAt; //store final position to calculate landing position later
				}
				// Ends the angle phase: Update stops running the angle visuals and input.
				GetComponent<HammerThrow_Timer> ().slowMoStart = false;
				Debug.Log ("Angle selected!");
			}
		}
	}

	void getPhiSelectionInput(){
		rRay = cGuiCam.ScreenPointToRay (Input.mousePosition);

		if (Physics.Raycast (rRay, out rHit, 100f) && Input.GetMouseButtonDown(0)) {
			if (rHit.collider.tag == "ThrowButton" && fault == false) {
				if (doOnce < 2) {
					animationManager.ht_release = true;

					phiAngleBar.SetActive (false);
					jumpButton.SetActive (false);

					GetComponent<HammerThrow_AudioManager> ().playRelease = true;

					doOnce++;
				}

				thrown = true;
				stopRunning = true;

				phiSelected = true;
				animationManager.slowMo = false;

				if (onlyOnce < 2) {
					onlyOnce++;
					// Maps the -45..45 sweep to about -15..15; e.g. 30 becomes 10.
					selectedPhi = phiPointingAt / 3f; //store final position to calculate landing position later
					Debug.Log ("Selected = " + selectedPhi + "\nphiPointingAt = " + phiPointingAt);

					throwPosition = player.transform.position; //store jumpposition before calculating it
					calculateLandingPos = true;

					// hide mesh renderer of animated hammer
					animatedHammer.enabled = false;
					// The animated hammer's renderer was just disabled, so only the flying hammer
					// shows from release on.
					FlyingHammer.SetActive(true);
					Debug.Log("Skinned Mesh Renderer OFF & ON DONE!");

					// perform throw simulation
					GetComponent<HammerThrow_ThrowSimulation> ().simulateNow = true;

			
					// good throw if conditions are met
					if (selectedAngle > 40.0f && selectedAngle < 50.0f && powerAccumulated > 80.0f && selectedPhi > -10.0f && selectedPhi < 10.0f)
					{
						// Good only when the angle is strictly between 40 and 50, power is above
						// 80 and scaled phi is strictly between -10 and 10, i.e. raw phi between
						// -30 and 30.
						playGoodjump = true;

					}
					// playBadjump if conditions are not met
					else
					{
						playBadjump = true;

					} 

					Debug.Log("Phi selected!");
				}
			}
		}
	}
}
