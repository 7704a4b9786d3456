/*
 * Lets the player dial a three-digit weight with plus and minus buttons, then starts the lift.
 * While Weightlifting_StatesManager reports the select-weight phase, Update reads taps by
 * raycasting from the GUI camera into the button colliders, wraps each digit between 0 and 9 and
 * redraws it. A confirmed weight adds resistance to PowerMash and swing to Weightlifting_Balance.
 * zoomOut then eases the main and mask cameras to the game view and switches the phase to power
 * mash. Every frame, marqueeText scrolls the board signs and shows the round from
 * Weightlifting_Rounds, and AudioManager plays the sounds flagged by the input code.
 */
using UnityEngine;

public class Weightlifting_SelectWeight : MonoBehaviour {


	[Header ("GuiCamera")]
	public RaycastHit hit;
	public Camera guiCamera;

	[Header ("Number Displays")]
	public tk2dTextMesh[] numText = new tk2dTextMesh [3];
    /// <summary>
    /// The three fields hold the hundreds, tens and units digits; num2 starts at 5, so the default
    /// display reads 050.
    /// </summary>
    private int num1;
    private int num2 = 5;
    private int num3;

    [Header ("Plus Buttons")]
	public GameObject [] plusButtons = new GameObject [3];

	[Header ("Minus Buttons")]
	public GameObject [] minusButtons = new GameObject [3];

	[Header ("Confirm Button")]
	public GameObject confirmWeightButton;

	[Header ("Colliders")]
	private Collider [] plusButtonColliders = new Collider[3];
	private Collider [] minusButtonColliders = new Collider[3];
	private Collider confirmWeightCollider;

	[Header ("Zoom Out Variables")]
	public Camera inputCam;
	public Camera defaultMaskCam;
    public GameObject tutorial;
    private Transform gameCameraPosition;
	private bool zoomOutNow;

	[Header ("Weight")]
	public int weight;
    public float totalResistance;

	[Header ("Board Title Text")]
	public GameObject attemptSign;
	public GameObject selectWeightSign;
	public GameObject moreWeightSign;
	private Transform marqueeLeft;
	private Transform marqueeMid;
	private Transform marqueeRight;
	private Transform attemptSignScenePos;
	private bool marqueeNow;
	public bool lastMarquee;

	[Header ("Audio Bool")]
	public bool playPlus;
	public bool playMinus;

	[Header ("Audio Clips")]
	public AudioClip audioPlus;
	public AudioClip audioMinus;

	private Color pressedCol;
	private Color releaseCol;
	/// <summary>
	/// Counts zoomOut's one-time steps: going from 0 to 1 hides the digit buttons, and going from 1
	/// to 2 hands off to the power mash phase.
	/// </summary>
	private int doOnce;
	/// <summary>
	/// Set to 1 when the opening delay ends, so the marquee is started a single time.
	/// </summary>
	private int marqueeOnce;
	private float marqueeTimer;


	void Awake ()
	{
		// Cameras, digit displays and buttons are looked up by tag or scene name; the numbered
		// names Num1..3, Plus1..3 and Minus1..3 fill slots 0..2.
		guiCamera = GameObject.FindGameObjectWithTag ("GuiCamera").GetComponent <Camera> ();
		inputCam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <Camera> ();
		defaultMaskCam = GameObject.Find ("DefaultMask Cam").GetComponent <Camera> ();
        gameCameraPosition = GameObject.Find("GameCameraPosition").GetComponent<Transform>();

        for (int i = 0; i < numText.Length; i++) {
			numText [i] = GameObject.Find ("Num" + (i + 1)).GetComponent <tk2dTextMesh> ();
		}

		for (int i = 0; i < plusButtons.Length; i++) {
			plusButtons [i] = GameObject.Find ("Plus" + (i + 1));
			plusButtonColliders [i] = plusButtons[i].GetComponent <Collider> ();
		}

		for (int i = 0; i < minusButtons.Length; i++) {
			minusButtons [i] = GameObject.Find ("Minus" + (i + 1));
			minusButtonColliders [i] = minusButtons[i].GetComponent <Collider> ();
		}

		confirmWeightButton = GameObject.Find ("Confirm Weight Button");
        tutorial = GameObject.Find("TUTORIAL");
    }

	void Start ()
	{
		confirmWeightCollider = confirmWeightButton.GetComponent <Collider> ();

		// In round 1, the confirm button is hidden from the start.
		if (PlayerPrefs.GetInt ("wl_currentRound") == 1)
			confirmWeightButton.SetActive (false);

		attemptSign = GameObject.Find ("Attempt_sign");
		selectWeightSign = GameObject.Find ("SelectWeight_sign");
		attemptSignScenePos = GameObject.Find ("AttemptSignScenePos").transform;
		marqueeLeft = GameObject.Find ("marqueeLeft").transform;
		marqueeMid = GameObject.Find ("marqueeMidpoint").transform;
		marqueeRight = GameObject.Find ("marqueeRight").transform;

		if (PlayerPrefs.HasKey ("wl_LastWeightLifted")) {
			int lastLift = PlayerPrefs.GetInt ("wl_LastWeightLifted");
			int presetWeight = 0;
			// The preset is one above the last lift, e.g. 174 gives presetWeight 175, shown as 1, 7,
			// 5. A last lift of 999 or more leaves presetWeight at 0, shown as 0, 0, 0. With no
			// stored lift the preset is 050.
			if (lastLift < 999)
				presetWeight = lastLift + 1;
			
			// Each digit is the difference of two remainders divided down, which isolates the
			// hundreds and the tens; % 1000 keeps only three digits.
			num1 = (((presetWeight % 1000) - (presetWeight % 100)) / 100);		
			num2 = (((presetWeight % 100) - (presetWeight % 10)) / 10);		
			num3 = (presetWeight % 10);
		} else {
			num1 = 0;
			num2 = 5;
			num3 = 0;
		}

		numText [0].text = "" + num1;
		numText [1].text = "" + num2;
		numText [2].text = "" + num3;

		moreWeightSign = GameObject.Find ("More Weight Sign");
		moreWeightSign.SetActive (false);

		pressedCol = new Color (1f, 1f, 1f, .6f);
		releaseCol = new Color (1f, 1f, 1f, 1f);
	}

	void Update ()
	{
		// Input, digit redraw, collider toggling and sounds run only in the select-weight phase.
		// zoomOut and marqueeText run every frame, so the camera move and the signs' exit can
		// finish after the phase has ended.
		if (Weightlifting_StatesManager.instance.inSelectWeightPhase == true) {

			getInput ();
			numText [0].text = "" + num1;
			numText [1].text = "" + num2;
			numText [2].text = "" + num3;

            // While the tutorial object is active, the plus and minus colliders are switched off
            // so taps cannot change digits; both arrays hold three entries, so one loop covers
            // both.
            if (tutorial.activeInHierarchy)
            {
                for (int i = 0; i < plusButtonColliders.Length; i++)
                {
                    plusButtonColliders[i].enabled = false;
                    minusButtonColliders[i].enabled = false;
                }
            }
            else
            {
                for (int i = 0; i < plusButtonColliders.Length; i++)
                {
                    plusButtonColliders[i].enabled = true;
                    minusButtonColliders[i].enabled = true;
                }
            }

            AudioManager ();

		}
		zoomOut ();
		marqueeText ();
	}

	private void getInput()
	{	
		mouseDownInput ();
		mouseUpInput ();
	}

	/// <summary>
	/// A press only tints the button under the pointer; digit changes wait for the release in
	/// mouseUpInput.
	/// </summary>
	private void mouseDownInput()
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			Ray ray = guiCamera.ScreenPointToRay (Input.mousePosition);

			if (plusButtonColliders [0].Raycast (ray, out hit, 100f)) {
				plusButtons [0].GetComponent <tk2dSprite> ().color = pressedCol;
			}
			if (plusButtonColliders [1].Raycast (ray, out hit, 100f)) {
				plusButtons [1].GetComponent <tk2dSprite> ().color = pressedCol;
			}
			if (plusButtonColliders [2].Raycast (ray, out hit, 100f)) {
				plusButtons [2].GetComponent <tk2dSprite> ().color = pressedCol;
			}

			if (minusButtonColliders [0].Raycast (ray, out hit, 100f)) {
				minusButtons [0].GetComponent <tk2dSprite> ().color = pressedCol;
			}
			if (minusButtonColliders [1].Raycast (ray, out hit, 100f)) {
				minusButtons [1].GetComponent <tk2dSprite> ().color = pressedCol;
			}
			if (minusButtonColliders [2].Raycast (ray, out hit, 100f)) {
				minusButtons [2].GetComponent <tk2dSprite> ().color = pressedCol;
			}
		}
	}

	private void mouseUpInput()
	{
		// A button acts only if the pointer is over it on release, and its tint is restored only
		// then, so a press dragged off a button keeps the pressed tint.
		if (Input.GetMouseButtonUp (0)) 
		{
			Ray ray = guiCamera.ScreenPointToRay (Input.mousePosition);
		
			if (confirmWeightCollider.Raycast (ray, out hit, 100f)) {
				// The weight is rebuilt from the shown digits, e.g. 0, 7 and 5 give 75.
				weight = int.Parse (numText [0].text + numText [1].text + numText [2].text);
				// && binds tighter than ||, so the weight is refused when it is below 50, or when
				// it is not above the last stored lift unless it is 999. With a last lift of 174,
				// a weight of 174 is refused and 175 is accepted; 999 passes even after a lift of
				// 999. A refusal only shows the more-weight sign.
				if (weight < 50 || weight <= PlayerPrefs.GetInt("wl_LastWeightLifted") && weight != 999) {
					if (!moreWeightSign.activeInHierarchy)
						moreWeightSign.SetActive (true);
				} else {
					// Confirming hides the button, starts the camera move and the signs' exit, and
					// fixes resistance and swing for this lift.
					zoomOutNow = true;
					confirmWeightButton.SetActive (false);
					lastMarquee = true;
					setResistance ();
					setSwingIntensity ();
				}
			}

			if (plusButtonColliders [0].Raycast (ray, out hit, 100f)) {
				// Any digit change clears the more-weight warning.
				if (moreWeightSign.activeInHierarchy)
					moreWeightSign.SetActive (false);
				
				// Digits wrap, so plus on 9 gives 0.
				if (num1 < 9) {
					num1++;
				} else
					num1 = 0;
				playPlus = true;
                plusButtons[0].GetComponent <tk2dSprite> ().color = releaseCol;
			}

			if (plusButtonColliders [1].Raycast (ray, out hit, 100f)) {
				if (moreWeightSign.activeInHierarchy)
					moreWeightSign.SetActive (false);
				
				if (num2 < 9) {
					num2++;
				} else
					num2 = 0;
				playPlus = true;
                plusButtons[1].GetComponent <tk2dSprite> ().color = releaseCol;
            }

			if (plusButtonColliders [2].Raycast (ray, out hit, 100f)) {
				if (moreWeightSign.activeInHierarchy)
					moreWeightSign.SetActive (false);
				
				if (num3 < 9) {
					num3++;
				} else
					num3 = 0;
				playPlus = true;
                plusButtons[2].GetComponent <tk2dSprite> ().color = releaseCol;
            }



			if (minusButtonColliders [0].Raycast (ray, out hit, 100f)) {
				if (moreWeightSign.activeInHierarchy)
					moreWeightSign.SetActive (false);
				
				// Minus on 0 wraps to 9.
				if (num1 > 0) {
					num1--;
				} else
					num1 = 9;
				playMinus = true;
                minusButtons[0].GetComponent <tk2dSprite> ().color = releaseCol;
            }

			if (minusButtonColliders [1].Raycast (ray, out hit, 100f)) {
				if (moreWeightSign.activeInHierarchy)
					moreWeightSign.SetActive (false);
				
				if (num2 > 0) {
					num2--;
				} else
					num2 = 9;
				playMinus = true;
                minusButtons[1].GetComponent <tk2dSprite> ().color = releaseCol;
            }

			if (minusButtonColliders [2].Raycast (ray, out hit, 100f)) {
				if (moreWeightSign.activeInHierarchy)
					moreWeightSign.SetActive (false);
				
				if (num3 > 0) {
					num3--;
				} else
					num3 = 9;
				playMinus = true;
                minusButtons[2].GetComponent <tk2dSprite> ().color = releaseCol;
            }
		}	
	}

	private void zoomOut()
	{
		if (zoomOutNow) {

			if (doOnce < 1) {
				doOnce++;
				for (int i = 0; i < plusButtons.Length; i++) {
					plusButtons [i].SetActive (false);
					minusButtons [i].SetActive (false);
				}
			}

			// Each axis moves a deltaTime*2 share of the remaining gap, so the camera slows as it
			// nears the target; at 60 fps that is about 3% per frame.
			inputCam.transform.position = new Vector3 (Mathf.Lerp (inputCam.transform.position.x, gameCameraPosition.position.x, Time.deltaTime * 2.0f),
				Mathf.Lerp (inputCam.transform.position.y, gameCameraPosition.position.y, Time.deltaTime * 2.0f),
				Mathf.Lerp (inputCam.transform.position.z, gameCameraPosition.position.z, Time.deltaTime * 2.0f));

			// The rotation eases toward the game camera's in the same way.
			inputCam.transform.rotation = Quaternion.Slerp (inputCam.transform.rotation, gameCameraPosition.rotation, Time.deltaTime * 2.0f);

			// The mask camera copies the main camera's pose each frame, so both render from the
			// same view.
			defaultMaskCam.transform.position = inputCam.transform.position;
			defaultMaskCam.transform.rotation = inputCam.transform.rotation;

			// Only the height gap ends the move: the zoom stops once the camera is within 0.5
			// above the target, or anywhere below it.
			if ((inputCam.transform.position.y - gameCameraPosition.position.y) <= .5f)
			{
				zoomOutNow = false;
                
				// The doOnce < 2 check makes the phase switch, the HUD bars and the ready timer
				// happen one time only.
				if (doOnce < 2) {
					doOnce++;
					Weightlifting_StatesManager.instance.inPowerMashPhase = true;
					Weightlifting_StatesManager.instance.inSelectWeightPhase = false;

                    Weightlifting_StatesManager.instance.showMedalBar = true;
                    Weightlifting_StatesManager.instance.showTimerBar = true;
                    Weightlifting_StatesManager.instance.showPowerBar = true;
                    Weightlifting_StatesManager.instance.showPowerButtons = true;

					Weightlifting_Timer.instance.startReadyTimer = true;
				}
			}
		}
	}

	private void setResistanceOLD()
	{
        int firstDigit = 0;
        int secondDigit = 0;

        switch (int.Parse (numText [0].text)) {
		case 0:
			firstDigit = 0;
			break;
		case 1:
			firstDigit = 1;
			break;
		case 2:
			firstDigit = 2;
			break;
		case 3:
			firstDigit = 3;
			break;
		case 4:
			firstDigit = 4;
			break;
		case 5:
			firstDigit = 5;
			break;
		case 6:
			firstDigit = 6;
			break;
		case 7:
			firstDigit = 7;
			break;
		case 8:
			firstDigit = 8;
			break;
		case 9:
			firstDigit = 9;
			break;
		}

		int headBarCurrDigit = firstDigit * 4;

        int secondDigitModifier = 0;
		if (int.Parse (numText [1].text) >= 5)
			secondDigitModifier = firstDigit * 2;
		else
			secondDigitModifier = (firstDigit - 1) * 2;

		switch (int.Parse (numText [2].text)) {
		case 0:
			secondDigit = 0;
			break;
		case 1:
			secondDigit = 1;
			break;
		case 2:
			secondDigit = 2;
			break;
		case 3:
			secondDigit = 3;
			break;
		case 4:
			secondDigit = 4;
			break;
		case 5:
			secondDigit = 5;
			break;
		case 6:
			secondDigit = 6;
			break;
		case 7:
			secondDigit = 7;
			break;
		case 8:
			secondDigit = 8;
			break;
		case 9:
			secondDigit = 9;
			break;
		}

		int finBarCurrDigit = secondDigit;

		totalResistance = headBarCurrDigit + secondDigitModifier + finBarCurrDigit;

		for (int i = 0; i < GetComponent<PowerMash> ().fMinusPower.Length; i++) {
			GetComponent<PowerMash> ().fMinusPower [i] += totalResistance;
		}

		Debug.Log ("Total Resistance = " + totalResistance);
	}

	private void setResistance()
	{
		// weight / 50 is integer division done before the float assignment: 175 gives 3 steps, and
		// 3 * 4 = 12 is added to every fMinusPower entry; 999 gives 19 steps and 76.
		float weightSteps = weight / 50;
		int resistancePerStep = 4;
		totalResistance = weightSteps * resistancePerStep;
		for (int i = 0; i < GetComponent<PowerMash>().fMinusPower.Length; i++) 
			GetComponent<PowerMash>().fMinusPower[i] += totalResistance;
	}

	private void setSwingIntensity()
	{
		float addSwing = .0005f;
		int weightSteps = weight / 50;
		// Weights from 50 to 99 (one step) get the base swing, the same as zero steps. For
		// example, 175 gives 3 steps and small, medium and large values of 0.0115, 0.0215 and
		// 0.0315.
		if (weightSteps == 1)
			weightSteps = 0;
		GetComponent<Weightlifting_Balance> ().moveBySmall = .01f + (weightSteps * addSwing);
		GetComponent<Weightlifting_Balance> ().moveByMedium = .02f + (weightSteps * addSwing);
		GetComponent<Weightlifting_Balance> ().moveByLarge = .03f + (weightSteps * addSwing);
	}

	private void marqueeText()
	{
		// The timer grows by a tenth per second, so scrolling starts about one second after load.
		if (marqueeOnce < 1) {
			if (marqueeTimer < .1f)
				marqueeTimer += 1f * .1f * Time.deltaTime;
			else {
				marqueeOnce++;
				marqueeNow = true;
			}
		}
				
		// The round number is refreshed every frame from Weightlifting_Rounds.currentRound.
		attemptSign.GetComponent<tk2dTextMesh> ().text = "ATTEMPT " + GetComponent <Weightlifting_Rounds>().currentRound;

		// Signs move 0.2 units left per frame, so their speed depends on the frame rate.
		if (marqueeNow) {
			selectWeightSign.transform.position = new Vector3 (selectWeightSign.transform.position.x - .2f,
				selectWeightSign.transform.position.y, selectWeightSign.transform.position.z);
			attemptSign.transform.position = new Vector3 (attemptSign.transform.position.x - .2f,
				attemptSign.transform.position.y, attemptSign.transform.position.z);
		}

		// Before confirm, a sign that passes the left anchor jumps back to the right anchor, which
		// loops the marquee.
		if (selectWeightSign.transform.position.x < marqueeLeft.position.x) {
			if (!lastMarquee)
				selectWeightSign.transform.position = marqueeRight.position;
		}
		if (attemptSign.transform.position.x < marqueeLeft.position.x) {
			if (!lastMarquee)
				attemptSign.transform.position = marqueeRight.position;
		}


		// After confirm the loop stops. The select sign keeps going left at 0.3 per frame and is
		// hidden once past the left anchor. The attempt sign jumps to the right anchor if it has
		// passed the left one, then slides back until it sits within 0.4 of the midpoint, where it
		// stays.
		if (lastMarquee) {
			marqueeNow = false;
			if (marqueeMid.position.x - selectWeightSign.transform.position.x > 0f) {
				if (selectWeightSign.transform.position.x > marqueeLeft.position.x)
					selectWeightSign.transform.position = new Vector3 (selectWeightSign.transform.position.x - .3f,
						selectWeightSign.transform.position.y, selectWeightSign.transform.position.z);
				else
					selectWeightSign.SetActive (false);
			} else {
				if (selectWeightSign.transform.position.x > marqueeLeft.position.x)
					selectWeightSign.transform.position = new Vector3 (selectWeightSign.transform.position.x - .3f,
						selectWeightSign.transform.position.y, selectWeightSign.transform.position.z);
			}

			if (marqueeMid.position.x - attemptSign.transform.position.x > 0f) {
				if (attemptSign.transform.position.x > marqueeLeft.position.x)
					attemptSign.transform.position = new Vector3 (attemptSign.transform.position.x - .3f,
						attemptSign.transform.position.y, attemptSign.transform.position.z);
				else if (attemptSign.transform.position.x < marqueeLeft.position.x)
					attemptSign.transform.position = marqueeRight.position;
			} else if (marqueeMid.position.x - attemptSign.transform.position.x > -.4f && marqueeMid.position.x - attemptSign.transform.position.x < .4f) {
				//do nothing
			} else
				attemptSign.transform.position = new Vector3 (attemptSign.transform.position.x - .3f,
					attemptSign.transform.position.y, attemptSign.transform.position.z);
		
		}
	}

	/// <summary>
	/// Each flag set by the input code plays its clip once and is then cleared, so one tap gives
	/// one sound.
	/// </summary>
	private void AudioManager()
	{
		if (playPlus) {
			playPlus = false;
			SoundManager.instance.PlaySingleAnnouncer (audioPlus);
		}
		if (playMinus) {
			playMinus = false;
			SoundManager.instance.PlaySingleAnnouncer (audioMinus);
		}
	}
}
