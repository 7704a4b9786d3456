/*
 * Drives the run-up. Each accepted press on either of two power buttons adds fPower to fCurPower.
 * The button just pressed loses its collider and the other one gains it, so presses must
 * alternate. Each frame the power decays at the current tier's rate and the bar slides toward its
 * end marker. A tier from 1 to 5, chosen from fPowerBuld thresholds, sets the decay rate and the
 * run speed fPowerRun, and movePlayer moves the character by that speed. Update runs audio, power,
 * animation and movement in that order, so movement uses this frame's speed.
 */
using UnityEngine;

public class Longjump_Run : MonoBehaviour {

	private int doOnce = 0;

	[Header("Character Animation Manager")]
	public CharacterAnimationManager animationManager;

	[Header("PowerStart")]
	public bool isPower;

	[Header("ButtonPower")]
	bool isPressed;
	bool isPressed2;
	public GameObject [] goPowerButton;
	public tk2dSprite[] tk2dPowerButton;

	[Header("Power")]
	public float fCurPower;
	public float fCurMinusPower;
	[Range(0,100)]
	public float fPower;
	[Range(0,100)]
	public float[] fMinusPower;
	/// <summary>
	/// Current tier, 1–5; it stays 0 until the first press sets isPower.
	/// </summary>
	public int iCurPower;

	[Header("PowerBuildUp")]
	[Range(0,100)]
	public float[] fPowerBuld;
	public float fCurPowerBuild;

	[Header("PowerBar")]
	[Range(0,100)]
	public float[] fLimit;
	private Transform tPowerBar;
	public System.Collections.Generic.List<Transform> tStartEnd;
	float iPercentPowerBar;

	[Header("PowerRun")]
	int iPowerRun;
	public float fPowerRun;
	[Range(100,200)]
	public float[] fCurPowerRun;

	[Header("GuiCamera")]
	private Ray rRay;
	private RaycastHit rHit;
	public Camera cGuiCam;

	[Header("ButtonReady")]
	public bool isFalseStartAnim;
	public bool isEndRunAnim;
	public Longjump_Timer sButtonReady;

	[Header("Audio Bool")]
	public bool playLand;
	int isButtonRun;
	int isButtonRun2;

	[Header("Audio Clips")]
	public AudioClip aButtonRun;
	public AudioClip aButtonRun2;
	public AudioClip audioLand;

	[Header("MobileTouch")]
	Touch tTouch;
	int iTouch;

	[Header("Player")]
	public Transform tPlayer;

	[Header("Component")]
	public Longjump_Run sPower;

	private int onceOnly;

	void Start () {
		// goPowerButton and tk2dPowerButton are filled by index, so the Inspector must already
		// give each of them two slots.
		tStartEnd = new System.Collections.Generic.List<Transform>() { GameObject.Find ("PowerBar_Start").transform, GameObject.Find ("PowerBar_End").transform};
		isPower = false;
		iCurPower = 0;
		goPowerButton [0] = GameObject.FindWithTag ("PowerButton");
		goPowerButton [1] = GameObject.FindWithTag ("PowerButton2");
		tk2dPowerButton[0] = GameObject.FindWithTag ("PowerButton").GetComponent<tk2dSprite> ();
		tk2dPowerButton[1] = GameObject.FindWithTag ("PowerButton2").GetComponent<tk2dSprite> ();
		cGuiCam = GameObject.FindWithTag ("GuiCamera").GetComponent<Camera> ();
		tPowerBar = GameObject.FindWithTag ("PowerBar").transform;
		tPowerBar.position = tStartEnd [0].position;
		sButtonReady = GameObject.FindWithTag ("GameManager").GetComponent<Longjump_Timer> ();
		isFalseStartAnim = false;
		isEndRunAnim = false;
		isPressed = false;
		isPressed2 = false;
		animationManager = GameObject.FindGameObjectWithTag("characterAnimation").GetComponent<CharacterAnimationManager>();
		tPlayer = GameObject.FindWithTag ("Character").transform;
		// movePlayer reads the speed through this reference, which points back at this same
		// component.
		sPower = this;
	}

	void Update () {
		AudioManager ();
		runMechanism ();
		animationUpdate();
		movePlayer();

		// Pressing Space switches input to the mouse path for the rest of the session.
		if(Input.GetKeyDown(KeyCode.Space)){
			PlatformDefines.isPC = true;
		}
	}

	void runMechanism(){
		// The bar and the tiers both use half of fCurPower. For example, with fixedDeltaTime at
		// 0.02 and fCurPower at 100, the lerp factor is 50 × 0.02 = 1 and the bar sits at its end;
		// Lerp clamps larger factors.
		iPercentPowerBar = fCurPower /2;
		tPowerBar.position = Vector3.Lerp (tStartEnd [0].position, tStartEnd [1].position, iPercentPowerBar * Time.fixedDeltaTime);

		if(isPower){

			if(fCurPower >= fLimit [1]){
				fCurPower = fLimit [1];
			}
			if(fCurPower <= fLimit [0]){
				fCurPower = fLimit [0];
			}

			// The checks run in order, so at a shared boundary the higher tier wins, and
			// fPowerBuld must ascend. Tier 5 keeps the last decay rate.
			if(iPercentPowerBar <= fPowerBuld [0]){
				fCurPowerBuild = fPowerBuld [0];
				fCurMinusPower = fMinusPower [0];
				iCurPower = 1;
			}

			if(iPercentPowerBar >= fPowerBuld [0] && iPercentPowerBar <= fPowerBuld [1]){
				fCurPowerBuild = fPowerBuld [1];
				fCurMinusPower = fMinusPower [1];
				iCurPower = 2;
			}

			if(iPercentPowerBar >= fPowerBuld [1] && iPercentPowerBar <= fPowerBuld [2]){
				fCurPowerBuild = fPowerBuld [2];
				fCurMinusPower = fMinusPower [2];
				iCurPower = 3;
			}

			if(iPercentPowerBar >= fPowerBuld [2] && iPercentPowerBar <= fPowerBuld [3]){
				fCurPowerBuild = fPowerBuld [3];
				fCurMinusPower = fMinusPower [3];
				iCurPower = 4;
			}

			if(iPercentPowerBar >= fPowerBuld [3]){
				fCurPowerBuild = fPowerBuld [4];
				iCurPower = 5;
			}
		}

		else{
			// These flags are only ever set here, never cleared, so the animation state keeps them
			// for the rest of the run.
			if(sButtonReady.isFalseStart){
				isFalseStartAnim = true;
			}

			if(sButtonReady.isEndRun){
				isEndRunAnim = true;
			}
				
		}

		rRay = cGuiCam.ScreenPointToRay(Input.mousePosition);

		// Leaving the ready state, or any false start or ended run, turns isPower off, which stops
		// both clamping and tier selection.
		if(sButtonReady.isButtonReady && !sButtonReady.isFalseStart && !sButtonReady.isEndRun){
			if(!PlatformDefines.isPC){ 
				touchInput();
			}
			else{ 
				mouseInput(); 
			}
		}
		else
		{
			isPower = false;
		}

		// Decay keeps running even when isPower is false, with no floor, so fCurPower can drop
		// below fLimit[0].
		if (!GetComponent<Longjump_Timer>().jumpingPosition) {
			fCurPower -= fCurMinusPower * Time.deltaTime;
			iPowerRun = iCurPower;
		}

		// Before any press iPowerRun is 0 and the speed is 0; fCurPowerRun needs five entries, one
		// per tier.
		switch (iPowerRun)
		{
		case 1:
			fPowerRun = fCurPowerRun [0];
			break;
		case 2:
			fPowerRun = fCurPowerRun [1];
			break;
		case 3:
			fPowerRun = fCurPowerRun [2];
			break;
		case 4:
			fPowerRun = fCurPowerRun [3];
			break;
		case 5:
			fPowerRun = fCurPowerRun [4];
			break;
		default:
			fPowerRun = 0;
			break;
		}
	}

	void AudioManager(){
		// A press raises the counter to 1, and this plays the clip once and moves it to 2, so held
		// input does not replay the clip until the counter is reset to 0.
		if(isButtonRun == 1){
			SoundManager.instance.PlaySingle(aButtonRun);
			isButtonRun += 1;
		}

		if(isButtonRun2 == 1){
			SoundManager.instance.PlaySingle(aButtonRun2);
			isButtonRun2 += 1;
		}

		// A one-shot request set from outside and cleared here before it plays.
		if(playLand){
			playLand = false;
			SoundManager.instance.PlaySingle(audioLand);
		}
	}

	void animationUpdate(){
		// Each flag set adds to doOnce, and the run branch stops once doOnce reaches 2, so at most
		// two sets happen. A power of exactly 20 matches neither branch.
		if(fCurPower > 0 && fCurPower < 20){
			if(doOnce < 1){
				animationManager.lj_jog = true;
				doOnce += 1;
			}
		}
		else if(fCurPower > 20 && doOnce < 2){
			animationManager.lj_run = true;
			doOnce +=1;
		}
	}

	void movePlayer(){	
		if(!GetComponent<Longjump_Input>().stopRunning){
			// Slow motion runs at a quarter of the normal speed; for example, fPowerRun 160 moves
			// 40 units per second instead of 160.
			if(GetComponent<Longjump_Timer>().slowMoStart){
				tPlayer.Translate(new Vector3 (sPower.fPowerRun /4 *Time.deltaTime,0,0));
			}
			else{
				tPlayer.Translate(new Vector3 (sPower.fPowerRun * Time.deltaTime,0,0));
			}
		}
	}

	void touchInput(){
		int iTouchAmmount = Input.touchCount;
		for (int i = 0; i < iTouchAmmount; i++) 
		{
			// With exactly one touch, a finger sliding onto a button counts (Moved phase); the
			// block below counts new touches (Began phase) for one or two fingers. isPressed and
			// isPressed2 block pressing the same button twice in a row.
			if (Input.touchCount == 1) 
			{
				tTouch = Input.GetTouch (i);
				iTouch = tTouch.fingerId;
				rRay = cGuiCam.ScreenPointToRay (tTouch.position);
				if (Physics.Raycast(rRay, out rHit, Mathf.Infinity))
				{
					if (rHit.collider.tag == "PowerButton" && tTouch.fingerId == iTouch && !isPressed && tTouch.phase == TouchPhase.Moved && tTouch.fingerId == iTouch )
					{
						isButtonRun2 = 0;
						isButtonRun += 1;
						isPower = true;
						fCurPower += fPower;
						// The pressed button's collider is switched off and the other one's on,
						// which forces the presses to alternate.
						goPowerButton [0].GetComponent<BoxCollider> ().enabled = false;
						goPowerButton [1].GetComponent<BoxCollider> ().enabled = true;
						isPressed = true;
						isPressed2 = false;
						// The pressed button dims to half alpha and shrinks to 0.6, while the
						// other becomes opaque at 0.8 to mark it as the next target.
						tk2dPowerButton[0].color = new Color (1, 1, 1, 0.5f);
						tk2dPowerButton[1].color = new Color (1, 1, 1, 1);
						tk2dPowerButton[0].scale = new Vector3 (0.6f, 0.6f, 0.6f);
						tk2dPowerButton[1].scale = new Vector3 (0.8f, 0.8f, 0.8f);
						if(onceOnly < 1){
							GetComponent<Longjump_Scoreboard>().moveMedalBar = true;
						}
					}

					if (rHit.collider.tag == "PowerButton2" && tTouch.fingerId == iTouch && !isPressed2 && tTouch.phase == TouchPhase.Moved && tTouch.fingerId == iTouch)
					{
						isButtonRun = 0;
						isButtonRun2 += 1;
						isPower = true;
						fCurPower += fPower;
						goPowerButton [0].GetComponent<BoxCollider> ().enabled = true;
						goPowerButton [1].GetComponent<BoxCollider> ().enabled = false;
						isPressed = false;
						isPressed2 = true;
						tk2dPowerButton[0].color = new Color (1, 1, 1, 1);
						tk2dPowerButton[1].color = new Color (1, 1, 1, 0.5f);
						tk2dPowerButton[0].scale = new Vector3 (0.8f, 0.8f, 0.8f);
						tk2dPowerButton[1].scale = new Vector3 (0.6f, 0.6f, 0.6f);
						if(onceOnly < 1){
							GetComponent<Longjump_Scoreboard>().moveMedalBar = true;
						}
					}
				}
			}

			if (Input.touchCount > 0 && Input.touchCount < 3) 
			{
				tTouch = Input.GetTouch (i);
				iTouch = tTouch.fingerId;
				rRay = cGuiCam.ScreenPointToRay (tTouch.position);
				if (Physics.Raycast(rRay, out rHit, Mathf.Infinity))
				{
					if (rHit.collider.tag == "PowerButton" && tTouch.fingerId == iTouch && !isPressed && tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch )
					{
						isButtonRun2 = 0;
						isButtonRun += 1;
						isPower = true;
						fCurPower += fPower;
						goPowerButton [0].GetComponent<BoxCollider> ().enabled = false;
						goPowerButton [1].GetComponent<BoxCollider> ().enabled = true;
						isPressed = true;
						isPressed2 = false;
						tk2dPowerButton[0].color = new Color (1, 1, 1, 0.5f);
						tk2dPowerButton[1].color = new Color (1, 1, 1, 1);
						tk2dPowerButton[0].scale = new Vector3 (0.6f, 0.6f, 0.6f);
						tk2dPowerButton[1].scale = new Vector3 (0.8f, 0.8f, 0.8f);
						if(onceOnly < 1){
							GetComponent<Longjump_Scoreboard>().moveMedalBar = true;
						}
					}

					if (rHit.collider.tag == "PowerButton2" && tTouch.fingerId == iTouch && !isPressed2 && tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch)
					{
						isButtonRun = 0;
						isButtonRun2 += 1;
						isPower = true;
						fCurPower += fPower;
						goPowerButton [0].GetComponent<BoxCollider> ().enabled = true;
						goPowerButton [1].GetComponent<BoxCollider> ().enabled = false;
						isPressed = false;
						isPressed2 = true;
						tk2dPowerButton[0].color = new Color (1, 1, 1, 1);
						tk2dPowerButton[1].color = new Color (1, 1, 1, 0.5f);
						tk2dPowerButton[0].scale = new Vector3 (0.8f, 0.8f, 0.8f);
						tk2dPowerButton[1].scale = new Vector3 (0.6f, 0.6f, 0.6f);
						if(onceOnly < 1){
							GetComponent<Longjump_Scoreboard>().moveMedalBar = true;
						}
					}
				}
			}
		}
	}

	void mouseInput()
	{
		// Uses the ray cast from the mouse position in runMechanism. GetMouseButton holds over
		// frames, but the pressed button's collider is off on the next frame, so the player has to
		// move to the other button.
		if(Physics.Raycast (rRay, out rHit, 100))
		{
			if (Input.GetMouseButton(0))
			{
				if (rHit.collider.tag == "PowerButton")
				{
					isButtonRun += 1;
					isPower = true;
					fCurPower += fPower;
					goPowerButton [0].GetComponent<BoxCollider> ().enabled = false;
					goPowerButton [1].GetComponent<BoxCollider> ().enabled = true;
					tk2dPowerButton[0].color = new Color (1, 1, 1, 0.5f);
					tk2dPowerButton[1].color = new Color (1, 1, 1, 1);
					tk2dPowerButton[0].scale = new Vector3 (0.6f, 0.6f, 0.6f);
					tk2dPowerButton[1].scale = new Vector3 (0.7f, 0.7f, 0.7f);
					if(onceOnly < 1){
						GetComponent<Longjump_Scoreboard>().moveMedalBar = true;
					}
				}

				if (rHit.collider.tag == "PowerButton2")
				{
					isButtonRun2 += 1;
					isPower = true;
					fCurPower += fPower;
					goPowerButton [0].GetComponent<BoxCollider> ().enabled = true;
					goPowerButton [1].GetComponent<BoxCollider> ().enabled = false;
					tk2dPowerButton[0].color = new Color (1, 1, 1, 1);
					tk2dPowerButton[1].color = new Color (1, 1, 1, 0.5f);
					tk2dPowerButton[0].scale = new Vector3 (0.7f, 0.7f, 0.7f);
					tk2dPowerButton[1].scale = new Vector3 (0.6f, 0.6f, 0.6f);
					if(onceOnly < 1){
						GetComponent<Longjump_Scoreboard>().moveMedalBar = true;
					}
				}
			}
		}
		else
		{
			// A ray that misses everything resets both audio counters, so the next press plays its
			// clip again.
			isButtonRun = 0;
			isButtonRun2 = 0;
		}
	}
}
