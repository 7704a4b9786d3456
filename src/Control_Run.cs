/*
 * Turns alternating presses on two power buttons into run speed. Each press adds fPower to
 * fCurPower, each frame drains fCurMinusPower per second, and the bar sprite is placed between the
 * PowerBar_Start and PowerBar_End markers from that value. The bar level picks a tier from 1 to 5,
 * which sets the drain rate, the speed fPowerRun that Control_Player reads, and animation flags.
 * On a false start or at the end of the run, a heavy drain empties the bar, and a coroutine later
 * raises isFalseStartAnim or isEndRunAnim for Control_ResetGame.
 */
using UnityEngine;
using System.Collections;

public class Control_Run : MonoBehaviour {
	[Header("AnimationState")]
	public CharacterAnimationManager sAnimationManager;
	public float fAnimationLenght;
	public bool isHitHurdle;
	[Header("PowerStart")]
	public bool isPower;
	[Header("ButtonPower")]
	bool isPressed;
	bool isPressed2;
	/// <summary>
	/// Start fills slots 0 and 1 of this array and of tk2dPowerButton, so both arrays need a length
	/// of at least two.
	/// </summary>
	public GameObject[] goPowerButton;
	public tk2dSprite[] tk2dPowerButton;
	[Header("Power")]
	public float fCurPower;
	public float fCurMinusPower;
	[Range(0, 100)] public float fPower;
	/// <summary>
	/// The tier and speed code reads fMinusPower[0..3], fPowerBuld[0..4], fLimit[0..1] and
	/// fCurPowerRun[0..4], so these arrays must be at least that long.
	/// </summary>
	[Range(0, 100)] public float[] fMinusPower;
	public int iCurPower;
	[Header("PowerBuildUp")]
	[Range(0, 50)] public float[] fPowerBuld;
	public float fCurPowerBuild;
	[Header("PowerBar")]
	[Range(0, 100)] public float[] fLimit;
	Transform tPowerBar;
	public System.Collections.Generic.List<Transform> tStartEnd;
	float iPercentPowerBar;
	[Header("PowerRun")]
	int iPowerRun;
	public float fPowerRun;
	[Range(50, 200)] public float[] fCurPowerRun;
	[Header("GuiCamera")]
	Ray rRay;
	RaycastHit rHit;
	public Camera cGuiCam;
	[Header("ButtonReady")]
	public bool isFalseStartAnim;
	public bool isEndRunAnim;
	public Control_Timer sButtonReady;
	[Header("HitHurdleComponent")]
	public bool isHurdle;
	public Transform tCharacter;
	Vector3 vOffset;
	[Range(0, 10)] public float iDetectLine;
	[Range(0, 100)] public float iRayLine;
	RaycastHit rHitGravity;
	LayerMask lmIgnoreLayer;
	int iIgnoreLayer;
	[Header("Audio")]
	int iFalseStart;
	int iHitHurdle;
	int isButtonRun;
	int isButtonRun2;
	public AudioClip aFalseStart;
	public AudioClip aHitHurdle;
	public AudioClip aButtonRun;
	public AudioClip aButtonRun2;
	[Header("EndGame")]
	bool isEndGame;
	[Header("MobileTouch")]
	Touch tTouch;
	int iTouch;

	void Start () {

		iFalseStart = 0;
		iHitHurdle = 0;

		tStartEnd = new System.Collections.Generic.List<Transform>{
			GameObject.Find("PowerBar_Start").transform,
			GameObject.Find("PowerBar_End").transform
		};

		sAnimationManager = GameObject.FindWithTag("characterAnimation").GetComponent<CharacterAnimationManager>();
		
		isPower = false;
		iCurPower = 0;
		
		goPowerButton[0] = GameObject.FindWithTag("PowerButton");
		goPowerButton[1] = GameObject.FindWithTag("PowerButton2");
		tk2dPowerButton[0] = GameObject.FindWithTag("PowerButton").GetComponent<tk2dSprite>();
		tk2dPowerButton[1] = GameObject.FindWithTag("PowerButton2").GetComponent<tk2dSprite>();

		cGuiCam = GameObject.FindWithTag("GuiCamera").GetComponent<Camera>();
		
		tPowerBar = GameObject.FindGameObjectWithTag("PowerBar").transform;
		tPowerBar.position = tStartEnd[0].position;
		
		sButtonReady = GameObject.FindWithTag("GameManager").GetComponent<Control_Timer>();
		isFalseStartAnim = false;
		isEndRunAnim = false;
		tCharacter = GameObject.FindWithTag("Character").transform;

		isPressed = false;
		isPressed2 = false;

	}
	
	void Update () {

		AudioManager();

		// With fCurPower 80 and a fixedDeltaTime of 0.02, the bar sits 40 × 0.02 = 0.8 of the way
		// to the end marker; Lerp clamps anything past 1.
		iPercentPowerBar = fCurPower * 0.5f;
		tPowerBar.position = Vector3.Lerp(tStartEnd[0].position, tStartEnd[1].position, iPercentPowerBar * Time.fixedDeltaTime);
		// The upper clamp runs even when isPower is false, but the lower clamp does not. Outside a
		// powered run the drain can therefore take fCurPower to zero or below, which is what the
		// false-start and end checks wait for.
		if (fCurPower >= fLimit[1]) {
			fCurPower = fLimit[1];
		}
		
		if (isPower) {
			if (fCurPower >= fLimit[1]) {
				fCurPower = fLimit[1];
			}
			if (fCurPower <= fLimit[0]) {
				fCurPower = fLimit[0];
			}
			// These are separate ifs, not else-if, so at a shared boundary the later tier wins;
			// the top tier, from fPowerBuld[3] up, keeps the previous drain rate.
			if(iPercentPowerBar <= fPowerBuld[0]) {
				fCurPowerBuild = fPowerBuld[0];
				fCurMinusPower = fMinusPower[0];
				iCurPower = 1;
			} if (iPercentPowerBar >= fPowerBuld[0] && iPercentPowerBar <= fPowerBuld[1]) {
				fCurPowerBuild = fPowerBuld[1];
				fCurMinusPower = fMinusPower[1];
				iCurPower = 2;
			} if (iPercentPowerBar >= fPowerBuld[1] && iPercentPowerBar <= fPowerBuld[2]) {
				fCurPowerBuild = fPowerBuld[2];
				fCurMinusPower = fMinusPower[2];
				iCurPower = 3;
			} if (iPercentPowerBar >= fPowerBuld[2] && iPercentPowerBar <= fPowerBuld[3]) {
				fCurPowerBuild = fPowerBuld[3];
				fCurMinusPower = fMinusPower[3];
				iCurPower = 4;
			} if (iPercentPowerBar >= fPowerBuld[3]) {
				fCurPowerBuild = fPowerBuld[4];
				iCurPower = 5;
			}
		} else { 
			
			// iFalseStart keeps rising while the flag holds, but its announcer plays only at 1. A
			// drain of 80 empties the bar, and only once it is empty is the tier cleared and the
			// delayed coroutine started.
			if (sButtonReady.isFalseStart) {
				
				iFalseStart ++;
				fCurMinusPower = 80;
				if (iPercentPowerBar <= 0) {
					iCurPower = 0;
					sAnimationManager.falseStart = true;
					StartCoroutine (AnimFalseStart(fAnimationLenght));
				}
			}		
			
			if (sButtonReady.isEndRun) {
				
				// A drain of 700 per second empties a full bar of 100 in about 0.14 s.
				fCurMinusPower = 700;
				if (iPercentPowerBar <= 0) {
					iCurPower = 0;
					sAnimationManager.crossFinish = true;
					SoundManager.instance.StopSingle();
					StartCoroutine (AnimEndRun(fAnimationLenght));
				}
			}
		}
		
		rRay = cGuiCam.ScreenPointToRay(Input.mousePosition);
		
		if (sButtonReady.isButtonReady && !sButtonReady.isFalseStart && !sButtonReady.isEndRun) {

			if(!PlatformDefines.isPC){
				touchInput();
			}else{
				mouseInput();
			}

		} else { 
			// Outside the ready window isPower is cleared, so the false-start and end handling
			// above runs instead of the tier block.
			isPower = false; 
		}

		// With Control_Jump's halfResistance set on this object, the drain is a quarter, so 80 per
		// second becomes 20.
		if (isHurdle && GetComponent<Control_Jump>().halfResistance) {
			fCurPower -= (fCurMinusPower * 0.25f) * Time.deltaTime;
		} else {
			fCurPower -= fCurMinusPower * Time.deltaTime;
		}

		iPowerRun = iCurPower;
		// Tier 0, set after a false start or the end of the run, falls to the default case and
		// stops forward movement.
		switch (iPowerRun) {
			
		case 1:
			fPowerRun = fCurPowerRun[0];
			sAnimationManager.jogDash = true;
			break;
			
		case 2:
			fPowerRun = fCurPowerRun[1];
			sAnimationManager.runDash = true;
			break;
			
		case 3:
			fPowerRun = fCurPowerRun[2];
			break;
			
		case 4:
			fPowerRun = fCurPowerRun[3];
			sAnimationManager.runDash2 = true;
			break;
			
		case 5:
			fPowerRun = fCurPowerRun[4];
			sAnimationManager.runDash = true;
			break;
			
		default:
			fPowerRun = 0;
			break;
		}

		if (isHurdle) {

			// Two rays of length iRayLine point along the character's right: one starts at its
			// position and one is lowered by iDetectLine. If neither ray hits anything, the hurdle
			// state is left as it was.
			Vector3 vRight = tCharacter.TransformDirection(Vector3.right * iRayLine);
			vOffset = Vector3.up;
			if (Physics.Raycast(tCharacter.position, vRight, out rHitGravity, iRayLine) || Physics.Raycast(tCharacter.position + vOffset * -iDetectLine, vRight, out rHitGravity, iRayLine)) {
				if (rHitGravity.collider.tag == "Hurdle") {
					// A hurdle contact sets the speed to 5 every frame, but isHitHurdle lets the
					// hit animation and the sound counter fire only once per contact. Hitting any
					// other collider resets both, so the next hurdle counts again.
					fPowerRun = 5f;
					if (!isHitHurdle) {
						isHitHurdle = true;
						iHitHurdle++;
						sAnimationManager.hurdleHit = true;
					}
				} else {
					iHitHurdle = 0;
					isHitHurdle = false;
				}
			}
			Debug.DrawRay(tCharacter.position, vRight, Color.blue);
			Debug.DrawRay(tCharacter.position + vOffset * -iDetectLine, vRight, Color.blue);
		}
	}

	void AudioManager () {
		
		if (iFalseStart == 1) {
			SoundManager.instance.PlaySingleAnnouncer(aFalseStart);
			iFalseStart ++;
		}
		if (iHitHurdle == 1) {
			SoundManager.instance.PlaySingle(aHitHurdle);
			iHitHurdle ++;
		}
		if (isButtonRun == 1) {
			SoundManager.instance.PlaySingle(aButtonRun);
			isButtonRun ++;
		}
		if (isButtonRun2 == 1) {
			SoundManager.instance.PlaySingle(aButtonRun2);
			isButtonRun2 ++;
		}

	}

	/// <summary>
	/// Waits for the length of the current layer-0 state of the "Animator"-tagged Animator plus 2
	/// s, then sets the flag that starts Control_ResetGame's transition.
	/// </summary>
	IEnumerator AnimFalseStart (float fAnimationLenght) {
		
		Animator aAnimator = GameObject.FindWithTag("Animator").GetComponent<Animator>();
		AnimatorStateInfo info = aAnimator.GetCurrentAnimatorStateInfo(0);
		
		fAnimationLenght = info.length;
		
		yield return new WaitForSeconds(fAnimationLenght + 2);
		
		isFalseStartAnim = true;
		
	}
	
	IEnumerator AnimEndRun (float fAnimationLenght) {
		
		Animator aAnimator = GameObject.FindWithTag("Animator").GetComponent<Animator>();	
		AnimatorStateInfo info = aAnimator.GetCurrentAnimatorStateInfo(0);

		fAnimationLenght = info.length;
		
		yield return new WaitForSeconds(fAnimationLenght + 2);
		
		isEndRunAnim = true;

	}

	/// <summary>
	/// Each touch is raycast from the GUI camera. A Began or Moved touch on the enabled button
	/// counts, so sliding a finger onto it also registers.
	/// </summary>
	void touchInput () {

		int iNumberTouch = Input.touchCount;

		for (int iCounter = 0; iCounter < iNumberTouch; iCounter ++) {

			if (Input.touchCount > 0) {
				
				tTouch = Input.GetTouch(iCounter);
				iTouch = tTouch.fingerId;
				rRay = cGuiCam.ScreenPointToRay(tTouch.position);

				if (Physics.Raycast(rRay, out rHit, Mathf.Infinity)) {
				

					// A press disables its own collider, enables the other one, and isPressed
					// blocks repeats, so power grows only by alternating. The pressed button is
					// dimmed to half alpha and 0.6 scale.
					if (rHit.collider.tag == "PowerButton" && tTouch.fingerId == iTouch && !isPressed) {
						if (tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch ||
							tTouch.phase == TouchPhase.Moved && tTouch.fingerId == iTouch) {

							// Clearing the other counter lets each alternating press play its
							// sound once.
							isButtonRun2 = 0;
							isButtonRun ++;

							isPower = true;
							fCurPower += fPower;
							goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
							goPowerButton[1].GetComponent<BoxCollider>().enabled = true;

							isPressed = true;
							isPressed2 = false;
							tk2dPowerButton[0].color = new Color (1f, 1f, 1f, 0.5f);
							tk2dPowerButton[1].color = new Color (1f, 1f, 1f, 1f);
							tk2dPowerButton[0].scale = new Vector3 (0.6f, 0.6f, 0.6f);
							tk2dPowerButton[1].scale = new Vector3 (0.8f, 0.8f, 0.8f);

						}
					}

					if (rHit.collider.tag == "PowerButton2" && tTouch.fingerId == iTouch && !isPressed2) {
						if (tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch ||
							tTouch.phase == TouchPhase.Moved && tTouch.fingerId == iTouch) {
							
							isButtonRun = 0;
							isButtonRun2 ++;
							
							isPower = true;
							fCurPower += fPower;
							goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
							goPowerButton[1].GetComponent<BoxCollider>().enabled = false;

							isPressed = false;
							isPressed2 = true;
							tk2dPowerButton[0].color = new Color (1f, 1f, 1f, 1f);
							tk2dPowerButton[1].color = new Color (1f, 1f, 1f, 0.5f);
							tk2dPowerButton[0].scale = new Vector3 (0.8f, 0.8f, 0.8f);
							tk2dPowerButton[1].scale = new Vector3 (0.6f, 0.6f, 0.6f);
							
						}
					}
				
				}	
			
			}

		}

	}

	/// <summary>
	/// While the left mouse button is held over the enabled button, the same alternation applies,
	/// with the ray limited to 100 units.
	/// </summary>
	void mouseInput () {

		if (Physics.Raycast(rRay, out rHit, 100)) {

			if (Input.GetMouseButton(0)) {

				if (rHit.collider.tag == "PowerButton" && !isPressed) {
			
						isButtonRun ++;
			
						isPower = true;
						fCurPower += fPower;
						goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
						goPowerButton[1].GetComponent<BoxCollider>().enabled = true;
			
						isPressed = true;
						isPressed2 = false;
						tk2dPowerButton[0].color = new Color (1f, 1f, 1f, 0.5f);
						tk2dPowerButton[1].color = new Color (1f, 1f, 1f, 1f);
						tk2dPowerButton[0].scale = new Vector3 (0.6f, 0.6f, 0.6f);
						tk2dPowerButton[1].scale = new Vector3 (0.8f, 0.8f, 0.8f);
				}
			
				if (rHit.collider.tag == "PowerButton2" && !isPressed2) {

						isButtonRun2 ++;
			
						isPower = true;
						fCurPower += fPower;
						goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
						goPowerButton[1].GetComponent<BoxCollider>().enabled = false;
			
						isPressed = false;
						isPressed2 = true;
						tk2dPowerButton[0].color = new Color (1f, 1f, 1f, 1f);
						tk2dPowerButton[1].color = new Color (1f, 1f, 1f, 0.5f);
						tk2dPowerButton[0].scale = new Vector3 (0.8f, 0.8f, 0.8f);
						tk2dPowerButton[1].scale = new Vector3 (0.6f, 0.6f, 0.6f);
				
				}
			
			}
		
		} else {
			// The mouse counters reset only when the ray hits no collider. So pressing button one,
			// then two, then one again plays no third sound unless the cursor left every collider
			// in between.
			isButtonRun = 0;
			isButtonRun2 = 0;
		}

	}

}
