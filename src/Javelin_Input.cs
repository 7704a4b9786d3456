/*
 * Handles throw input. Once the timer component reports slow motion it shows the throw button, and
 * in throwing position it sweeps an angle pointer back and forth until a click on that button
 * fixes the angle. The click starts the throw animation, records the angle and release position
 * once, and grades the throw as good or bad from angle and power. JavelinRounds reads fault to end
 * a round.
 */
using UnityEngine;

public class Javelin_Input : MonoBehaviour {

	[Header ("Character Animation Manager")]
	public CharacterAnimationManager animationManager;

	private int doOnce;

	float minAngle = 10.0f;
	float maxAngle = 88.0f;

	[Header ("Throwing Variables")]
	public bool angleSelected;
	public bool calculateLandingPos;
	public float pointingAt;
	float moveBy = 2.0f;

	public float selectedAngle;
	public float powerAccumulated;

	[Header ("State Variables")]
	public bool stopRunning;
	public bool thrown;
	public Vector3 releasePosition;
	public bool fault;

	GameObject player;
	GameObject throwButton;
	GameObject throwVisual;
	GameObject powerButton1;
	GameObject powerButton2;

	[Header ("Throw Visuals")]
	public GameObject anglePointer;
	public tk2dTextMesh degreeText;
	string action;
	int onlyOnce;

	[Header ("GUI")]
	public Camera cGuiCam;
	Ray rRay;
	RaycastHit rHit;

	[Header ("Audio")]
	public AudioClip[] audioThrowComment;

	bool playGrunt;
	bool playGoodThrow;
	bool playBadThrow;

	/// <summary>
	/// Every tagged object looked up here must exist in the scene. pointingAt starts at 0, which is
	/// below minAngle, so the first sweep goes upward.
	/// </summary>
	void Start () {
		animationManager = GameObject.FindGameObjectWithTag ("characterAnimation").GetComponent<CharacterAnimationManager> ();
		angleSelected = false;
		powerAccumulated = 0;
		action = "naik";
		onlyOnce = 0;
		throwButton = GameObject.FindGameObjectWithTag ("ThrowButton");
		powerButton1 = GameObject.FindGameObjectWithTag ("PowerButton");
		powerButton2 = GameObject.FindGameObjectWithTag ("PowerButton2");
		throwVisual = GameObject.FindGameObjectWithTag ("angleVisuals");
		anglePointer = GameObject.FindGameObjectWithTag ("throwVisual");
		degreeText = GameObject.FindGameObjectWithTag ("degreeText").GetComponent<tk2dTextMesh> ();

		cGuiCam = GameObject.FindWithTag ("GuiCamera").GetComponent<Camera> ();
		player = GameObject.FindGameObjectWithTag ("Character");


		throwButton.SetActive (false);
		throwVisual.SetActive (false);

		throwButton.GetComponent<BoxCollider> ().enabled = false;
		calculateLandingPos = false;
		stopRunning = false;
		fault = false;
		thrown = false;

	}
		
	void Update () {

		if (GetComponent<Control_JavelinTimerScript> ().slowMoStart) {
			showHideButtons ();
		}

		if (GetComponent<Control_JavelinTimerScript> ().throwingPosition) {
			if (angleSelected == false)
				angleVisuals ();

			getAngleSelectionInput ();
		}
	}

	void showHideButtons(){

		// Once a throw sets stopRunning, the button and the angle visuals hide again, and the
		// power buttons stay hidden.
		if (!stopRunning) {
			throwButton.SetActive (true);
			throwButton.GetComponent<BoxCollider> ().enabled = true;
			throwVisual.SetActive (true);

			powerButton1.SetActive (false);
			powerButton2.SetActive (false);

		} else {
			throwButton.SetActive (false);
			throwVisual.SetActive (false);
		}

	}

	void angleVisuals(){

		// pointingAt moves 2 degrees per frame from an even start, so it turns at 88 and at 10,
		// for example 86 to 88 to 86 and 12 to 10 to 12.
		if (pointingAt <= minAngle) {
			action = "naik";
		}
		if (pointingAt >= maxAngle) {
			action = "turun";
		}

		switch (action) {
		case "naik":
			pointingAt += moveBy;
			anglePointer.transform.rotation = Quaternion.AngleAxis (pointingAt + Time.deltaTime * moveBy, Vector3.forward);
			break;
		case "turun":
			pointingAt -= moveBy;
			anglePointer.transform.rotation = Quaternion.AngleAxis (pointingAt + Time.deltaTime * -moveBy, Vector3.forward);
			break;
		}

		// The two-digit format pads the first frames of the sweep, showing "02", "04" and so on.
		degreeText.text = string.Format("{0:00}", pointingAt);
		degreeText.Commit ();
	}

	void getAngleSelectionInput(){

		rRay = cGuiCam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (rRay, out rHit, 100)) {

			if (Input.GetMouseButtonDown (0)) {
				if (rHit.collider.tag == "ThrowButton" && !fault) {
					// doOnce and onlyOnce let repeated clicks keep the flags set without
					// restarting the animation or overwriting the recorded angle and position.
					if (doOnce < 1) {
						playGrunt = true;
						animationManager.throwJavelin = true;
						doOnce++;
							
					}
					thrown = true;
					stopRunning = true;
					angleSelected = true;
					animationManager.slowMo = false;

					if (onlyOnce < 1) {
						onlyOnce++;
						selectedAngle = pointingAt;
						releasePosition = player.transform.position;

						// Only angles strictly between 40 and 50 with power above 80 count as
						// good. The sweep's even steps make that 42 to 48, so 44 at power 85 is
						// good and 50 is bad.
						if (selectedAngle > 40 && selectedAngle < 50) {
							if (GetComponent<Javelin_Input>().powerAccumulated > 80) {
								playGoodThrow = true;
							} else {
								playBadThrow = true;
							}

						} else {
							playBadThrow = true;
						}
					}

				}
			}
		}
	}

}
