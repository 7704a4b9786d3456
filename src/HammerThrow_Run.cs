/*
 * Drives the run-up power of the hammer throw: taps or clicks on four power buttons add power,
 * power decays each frame at a rate set by its tier, and the tier picks the run value fPowerRun.
 * Start finds the scene objects by name and tag. Update then calls runMechanism, animationUpdate
 * and movePlayer in that order, so input and decay are applied before the player moves. Each press
 * switches off its own button and one other, so power only keeps growing when the player
 * alternates between buttons. Input is accepted only while the timer reports ready and there is no
 * false start or end of run.
 */
using System.Collections.Generic;
using UnityEngine;

public class HammerThrow_Run : MonoBehaviour {
	// character animation class object
	[Header("Character Animation Manager")]
	public CharacterAnimationManager animationManager;

	private int doOnce = 0;

	[Header("PowerStart")]
	public bool isPower = false;

	[Header("ButtonPower")]
	public GameObject[] goPowerButton;

	private bool isPressed  = false;
	private bool isPressed2 = false;
	private bool isPressed3 = false;
	private bool isPressed4 = false;
	private bool isPressed5 = false;
	private bool isPressed6 = false;
	private bool isPressed7 = false;
	private bool isPressed8 = false;

	[Header("Spinner GUI")]
	public Transform spinner;

	[Header("Power")]
	public float fCurPower = 0f;
	public float fCurMinusPower = 0f;

	[Range(0f, 100f)]
	public float fPower = 0f;

	[Range(0f, 100f)]
	public float[] fMinusPower;
	public int iCurPower = 0;

	[Header("PowerBuildUp")]
	[Range(0f, 100f)]
	public float[] fPowerBuld;
	public float fCurPowerBuild = 0f;

	[Header("PowerBar")]
	[Range(0f, 100f)]
	public float[] fLimit;

	private Transform tPowerBar;
	public List<Transform> tStartEnd;
	/// <summary>
	/// Half of fCurPower, recomputed every frame; the tier bounds are compared against this value,
	/// not against fCurPower.
	/// </summary>
	private float iPercentPowerBar = 0;

	[Header("PowerRun")]
	public float fPowerRun = 0f;
	/// <summary>
	/// Copied from iCurPower only on frames where power decays, so it stays fixed during slow
	/// motion, the throwing position or after an angle is selected.
	/// </summary>
	private int iPowerRun = 0;

	[Range(0f, 100f)]
	public float[] fCurPowerRun;

	[Header("GuiCamera")]
	private Ray rRay;

	private RaycastHit rHit;
	public Camera cGuiCam;

	[Header("ButtonReady")]
	public bool isFalseStartAnim = false;

	public bool isEndRunAnim = false;
	public HammerThrow_Timer sButtonReady;

	[Header("MobileTouch")]
	private Touch tTouch;

	private int iTouch;

	[Header("Player")]
	public Transform tPlayer;

	[Header("Component")]
	public HammerThrow_Run sPower;

	private int onceOnly = 0;

	/// <summary>
	/// Each lookup needs its named or tagged object in the scene, since the result is dereferenced
	/// at once. The power bar also starts at its start marker.
	/// </summary>
	void Start() {
		tStartEnd = new List<Transform> {
			GameObject.Find("PowerBar_Start").transform,
			GameObject.Find("PowerBar_End").transform
		};

		isPower = false;
		iCurPower = 0;

		goPowerButton[0] = GameObject.Find("GO_PowerButton_1");
		goPowerButton[1] = GameObject.Find("GO_PowerButton_2");
		goPowerButton[2] = GameObject.Find("GO_PowerButton_3");
		goPowerButton[3] = GameObject.Find("GO_PowerButton_4");

		spinner = GameObject.Find("Spinner").transform;
		cGuiCam = GameObject.FindWithTag("GuiCamera").GetComponent<Camera>();

		tPowerBar = GameObject.FindWithTag("PowerBar").transform;
		tPowerBar.position = tStartEnd[0].position;

		sButtonReady = GameObject.FindWithTag("GameManager").GetComponent<HammerThrow_Timer>();

		isFalseStartAnim = false;
		isEndRunAnim = false;

		isPressed = false;
		isPressed2 = false;
		isPressed3 = false;
		isPressed4 = false;
		isPressed5 = false;
		isPressed6 = false;
		isPressed7 = false;
		isPressed8 = false;

		// initialize animation manager
		animationManager = GameObject.FindGameObjectWithTag("characterAnimation").GetComponent<CharacterAnimationManager>();
		tPlayer = GameObject.FindWithTag("Character").transform;

		// initialize class object
		sPower = this;
	}

	void Update() {
		// run mechanism
		runMechanism();

		// animation update
		animationUpdate();

		// player movement
		movePlayer();

		// spinner rotation
		if(isPower)
			spinner.Rotate(Vector3.back * fCurPower * 5 * Time.deltaTime);

		// Space switches input to the mouse path, and nothing in this class switches it back.
		if(Input.GetKeyDown(KeyCode.Space))
			PlatformDefines.isPC = true;
	}

	/*******************************
	 *** POWER RUN MECHANISM
	 *******************************/
	private void runMechanism() {
		// Example: fCurPower 60 gives 30, which is then checked against the fPowerBuld bounds.
		iPercentPowerBar = fCurPower / 2;

		// Lerp clamps t to 0..1, so the bar sits at the end marker once half the power times the
		// fixed step reaches 1; with a 0.02 step that happens at fCurPower 100.
		tPowerBar.position = Vector3.Lerp(tStartEnd[0].position, tStartEnd[1].position, iPercentPowerBar * Time.fixedDeltaTime);

		if(isPower) {
			// The clamp runs only while isPower is set; decay further down runs whether or not it
			// is set.
			if(fCurPower >= fLimit[1])
				fCurPower = fLimit[1];

			if(fCurPower <= fLimit[0])
				fCurPower = fLimit[0];

			// power buildup check
			if(iPercentPowerBar <= fPowerBuld[0]) {
				fCurPowerBuild = fPowerBuld[0];
				fCurMinusPower = fMinusPower[0];
				iCurPower = 1;
			}

			if(iPercentPowerBar >= fPowerBuld[0] && iPercentPowerBar <= fPowerBuld[1]) {
				fCurPowerBuild = fPowerBuld[1];
				fCurMinusPower = fMinusPower[1];
				iCurPower = 2;
			}

			if(iPercentPowerBar >= fPowerBuld[1] && iPercentPowerBar <= fPowerBuld[2]) {
				fCurPowerBuild = fPowerBuld[2];
				fCurMinusPower = fMinusPower[2];
				iCurPower = 3;
			}

			if(iPercentPowerBar >= fPowerBuld[2] && iPercentPowerBar <= fPowerBuld[3]) {
				fCurPowerBuild = fPowerBuld[3];
				fCurMinusPower = fMinusPower[3];
				iCurPower = 4;
			}

			// The top tier keeps the previous fCurMinusPower, because fMinusPower has no fifth
			// entry used here.
			if(iPercentPowerBar >= fPowerBuld[3]) {
				fCurPowerBuild = fPowerBuld[4];
				iCurPower = 5;
			}
		} else {
			// false start animation
			if(sButtonReady.isFalseStart)
				isFalseStartAnim = true;

			// end run animation
			if(sButtonReady.isEndRun)
				isEndRunAnim = true;
		}

		// ray from gui camera to mouse position
		rRay = cGuiCam.ScreenPointToRay(Input.mousePosition);

		// if button ready is true, player can start pressing button
		if(sButtonReady.isButtonReady && !sButtonReady.isFalseStart && !sButtonReady.isEndRun) {
			// mobile version - touch screen
			if(!PlatformDefines.isPC) {
				touchInput();
			}

			// window version - mouse click
			else {
				mouseInput();
			}
		} else {
			// set power run to false
			isPower = false;
		}

		/** this function will run if:
		 ** slow motion is not triggered
		 ** throwing position is not triggered
		 ** angle is not selected **/
		if(GetComponent<HammerThrow_Timer>().slowMoStart ||
              GetComponent<HammerThrow_Timer>().throwingPosition) {
		} else if(!GetComponent<HammerThrow_Input>().angleSelected) {
			// Reached only when slow motion and the throwing position are both off and no angle is
			// selected; otherwise power and iPowerRun stay frozen. Example: decay 5 at 60 frames
			// per second removes about 0.083 per frame.
			fCurPower -= fCurMinusPower * Time.deltaTime;

			iPowerRun = iCurPower;
		}

		// Tiers 1 to 5 map to fCurPowerRun[0..4]; before the first decaying frame iPowerRun is 0,
		// which gives fPowerRun 0.
		switch(iPowerRun) {
			case 1:
				fPowerRun = fCurPowerRun[0];
				break;
			case 2:
				fPowerRun = fCurPowerRun[1];
				break;
			case 3:
				fPowerRun = fCurPowerRun[2];
				break;
			case 4:
				fPowerRun = fCurPowerRun[3];
				break;
			case 5:
				fPowerRun = fCurPowerRun[4];
				break;
			default:
				fPowerRun = 0f;
				break;
		}
	}

	private void animationUpdate() {
		// Fires once, on the first frame where power is strictly between 0 and 30, starting the
		// run animation and the opening audio.
		if(fCurPower > 0 && fCurPower < 30 && doOnce < 1) {
			animationManager.ht_start = true;
			GetComponent<HammerThrow_AudioManager>().playInit = true;

			doOnce++;
		}
	}

	private void movePlayer() {
		// Moves along the player's local x axis while power is active and running has not been
		// stopped. Speed is a fixed 10 units per second during slow motion or the throwing
		// position; otherwise it is 20 units per second, and only when power is above 20.
		if(!GetComponent<HammerThrow_Input>().stopRunning && isPower) {
			if(GetComponent<HammerThrow_Timer>().slowMoStart || GetComponent<HammerThrow_Timer>().throwingPosition) {
				tPlayer.Translate(new Vector3(10f * Time.deltaTime, 0, 0));
			} else {
				if(fCurPower > 20)
					tPlayer.Translate(new Vector3(20f * Time.deltaTime, 0, 0));
			}
		}
	}

	private void touchInput() {
		for(int i = 0, ii = Input.touchCount; i < ii; ++i) {
			// Only a single-finger touch is handled, so with two or more fingers down no button
			// reacts. Only the Began phase counts, so each tap adds power once.
			if(Input.touchCount == 1) {
				tTouch = Input.GetTouch(i);
				iTouch = tTouch.fingerId;
				rRay = cGuiCam.ScreenPointToRay(tTouch.position);

				if(Physics.Raycast(rRay, out rHit)) {
					if(rHit.collider.name == "GO_PowerButton_1" && tTouch.fingerId == iTouch && !isPressed &&
                       tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch) {
						isPower = true;

						fCurPower += fPower;

						// After button 1, buttons 2 and 3 can be hit and 1 and 4 cannot. The four
						// cases form a cycle in which each press rules out itself and one
						// neighbour, and the isPressed flags record the last button.
						goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
						goPowerButton[1].GetComponent<BoxCollider>().enabled = true;
						goPowerButton[2].GetComponent<BoxCollider>().enabled = true;
						goPowerButton[3].GetComponent<BoxCollider>().enabled = false;

						isPressed = true;
						isPressed2 = false;
						isPressed3 = false;
						isPressed4 = false;

						// Each accepted press raises the scoreboard's moveMedalBar while onceOnly
						// is below 1.
						if(onceOnly < 1)
							GetComponent<HammerThrow_Scoreboard>().moveMedalBar = true;
					}

					if(rHit.collider.name == "GO_PowerButton_2" && tTouch.fingerId == iTouch && !isPressed2
                       && tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch) {
						isPower = true;

						fCurPower += fPower;

						goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
						goPowerButton[1].GetComponent<BoxCollider>().enabled = false;
						goPowerButton[2].GetComponent<BoxCollider>().enabled = true;
						goPowerButton[3].GetComponent<BoxCollider>().enabled = true;

						isPressed = false;
						isPressed2 = true;
						isPressed3 = false;
						isPressed4 = false;

						if(onceOnly < 1)
							GetComponent<HammerThrow_Scoreboard>().moveMedalBar = true;
					}

					if(rHit.collider.name == "GO_PowerButton_3" && tTouch.fingerId == iTouch && !isPressed3
                       && tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch) {
						isPower = true;

						fCurPower += fPower;

						goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
						goPowerButton[1].GetComponent<BoxCollider>().enabled = false;
						goPowerButton[2].GetComponent<BoxCollider>().enabled = false;
						goPowerButton[3].GetComponent<BoxCollider>().enabled = true;

						isPressed = false;
						isPressed2 = false;
						isPressed3 = true;
						isPressed4 = false;

						if(onceOnly < 1)
							GetComponent<HammerThrow_Scoreboard>().moveMedalBar = true;
					}

					if(rHit.collider.name == "GO_PowerButton_4" && tTouch.fingerId == iTouch && !isPressed4
                       && tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch) {
						isPower = true;

						fCurPower += fPower;

						goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
						goPowerButton[1].GetComponent<BoxCollider>().enabled = true;
						goPowerButton[2].GetComponent<BoxCollider>().enabled = false;
						goPowerButton[3].GetComponent<BoxCollider>().enabled = false;

						isPressed = false;
						isPressed2 = false;
						isPressed3 = false;
						isPressed4 = true;

						if(onceOnly < 1)
							GetComponent<HammerThrow_Scoreboard>().moveMedalBar = true;
					}
				}
			}
		}
	}

	private void mouseInput() {
		// GetMouseButton is true on every held frame, but the hit button's collider is switched
		// off at once. Holding therefore adds fPower once per enabled button the pointer crosses.
		// The ray comes from runMechanism and reaches 100 units, and unlike touch this path leaves
		// the isPressed flags alone.
		if(Physics.Raycast(rRay, out rHit, 100f) && Input.GetMouseButton(0)) {
			if(rHit.collider.name == "GO_PowerButton_1") {
				isPower = true;

				fCurPower += fPower;

				goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
				goPowerButton[1].GetComponent<BoxCollider>().enabled = true;
				goPowerButton[2].GetComponent<BoxCollider>().enabled = true;
				goPowerButton[3].GetComponent<BoxCollider>().enabled = false;

				if(onceOnly < 1)
					GetComponent<HammerThrow_Scoreboard>().moveMedalBar = true;
			}

			if(rHit.collider.name == "GO_PowerButton_2") {
				isPower = true;

				fCurPower += fPower;

				goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
				goPowerButton[1].GetComponent<BoxCollider>().enabled = false;
				goPowerButton[2].GetComponent<BoxCollider>().enabled = true;
				goPowerButton[3].GetComponent<BoxCollider>().enabled = true;

				if(onceOnly < 1)
					GetComponent<HammerThrow_Scoreboard>().moveMedalBar = true;
			}

			if(rHit.collider.name == "GO_PowerButton_3") {
				isPower = true;

				fCurPower += fPower;

				goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
				goPowerButton[1].GetComponent<BoxCollider>().enabled = false;
				goPowerButton[2].GetComponent<BoxCollider>().enabled = false;
				goPowerButton[3].GetComponent<BoxCollider>().enabled = true;

				if(onceOnly < 1)
					GetComponent<HammerThrow_Scoreboard>().moveMedalBar = true;
			}

			if(rHit.collider.name == "GO_PowerButton_4") {
				isPower = true;

				fCurPower += fPower;

				goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
				goPowerButton[1].GetComponent<BoxCollider>().enabled = true;
				goPowerButton[2].GetComponent<BoxCollider>().enabled = false;
				goPowerButton[3].GetComponent<BoxCollider>().enabled = false;

				if(onceOnly < 1)
					GetComponent<HammerThrow_Scoreboard>().moveMedalBar = true;
			}
		}
	}
}
