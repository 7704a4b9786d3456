using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Control_Swim : MonoBehaviour {

	//Local Var

	[Header ("AnimationState")]
	public CharacterAnimationManager		sAnimationManager;
	private float							fAnimationLenght;

	[Header ("PowerStart")]
	public bool			isPower;

	//Button Power
	[Header ("ButtonPower")]
	private bool 		isPressed;
	private bool 		isPressed2;
	public GameObject[] goPowerButton;

	//Power system
	[Header ("Power")]
	public float		fCurPower;
	public float		fCurMinusPower;
	[Range (0f, 100f)]
	public float		fPower;
	[Range (0f, 100f)]
	public float[]		fMinusPower;
	public int			iCurPower;

	//Power Build Up Per 1 K/M
	[Header ("PowerBuildUp")]
	[Range (0f, 50f)]
	public float[]		fPowerBuld;
	public float		fCurPowerBuild;

	//Limitation
	[Header ("PowerBar")]
	[Range (0f, 100f)]
	public float[]		fLimit;
	Transform 			tPowerBar;
	public List<Transform> tStartEnd;
	float 				iPercentPowerBar;

	//Check Power Level
	[Header ("PowerRun")]
	private int			iPowerRun;
	public float		fPowerRun;
	[Range (10f, 50f)]
	public float[]		fCurPowerRun;

	//Raycast Button
	[Header ("GuiCamera")]
	Ray 				rRay;
	RaycastHit 			rHit;
	public Camera 		cGuiCam;

	//Button Control Time
	[Header ("ButtonReady")]
	public bool 		isFalseStartAnim;
	public bool 		isEndRunAnim;
	public Control_Timer sButtonReady;

	//Swim Component
	[Header ("SwimComponent")]
	public Transform	tAlien;
	public bool			isReady;									//Check Dive
	public bool			isDive;										//Check Swim
	public bool			isStroke;									//check Swim Phase 2

	//Button for Swim
	public GameObject goButtonSwipe;
	public GameObject goButtonBash;
	public GameObject goButtonDive;

	//Power Dive
	[Range (0f, 10f)]
	public float		fPowerDive;
	public float		fCurPowerDive;
	float				fTime;

	//Audio BGM
	[Header ("Audio")]
	int iFalseStart;
	int iFinish;
	int iSplash;
	int iSwimDive;
	int iSwim2;
	public AudioClip aFalseStart;
	public AudioClip aFinish;
	public AudioClip aSplash;
	public AudioClip aSwimDive;
	public AudioClip aSwim2;

	//Button Swipe animation
	[Header ("ButtonSwipe")]
	public tk2dSprite tk2dButtonSwipe;

	//Mobile Touch Setup
	[Header ("MobileTouch")]
	private Touch 		tTouch;
	int 				iTouch;

	//Built In Function

	void Start () {

		//AudioManager
		iFalseStart = 0;
		iFinish = 0; 
		iSplash = 0; 
		iSwimDive = 0;
		iSwim2 = 0;

		//Limit Setup
		tStartEnd = new List<Transform> ();
		tStartEnd.Add (GameObject.Find ("PowerBar_Start").transform);
		tStartEnd.Add (GameObject.Find ("PowerBar_End").transform);

		//Animation control
		sAnimationManager = GameObject.FindWithTag ("characterAnimation").
		GetComponent<CharacterAnimationManager> ();

		isPower = false;

		//Power
		iCurPower = 0;

		goPowerButton [0] = GameObject.FindWithTag ("PowerButton");
		goPowerButton [1] = GameObject.FindWithTag ("PowerButton2");

		cGuiCam = GameObject.FindWithTag ("GuiCamera").GetComponent<Camera> ();

		tPowerBar = GameObject.FindWithTag ("PowerBar").transform;
		tPowerBar.position = tStartEnd [0].position;

		sButtonReady = GameObject.FindWithTag ("GameManager").GetComponent<Control_Timer> ();
		isFalseStartAnim = false;
		isEndRunAnim = false;

		//Alien
		tAlien = GameObject.FindWithTag ("Character").transform;
		isReady = false;
		isDive = false;
		isStroke = false;
		goButtonSwipe.SetActive (false);
		goButtonBash.SetActive (false);

		isPressed = false;
		isPressed2 = false;

	}


	void Update () {

		//AudioTrigger
		AudioManager ();

		//Checking
		iPercentPowerBar = fCurPower / 2f;
		// Position is recomputed every frame from the fixed endpoints, so the bar jumps straight
		// to a spot rather than easing. The interpolation factor is fCurPower / 2 *
		// fixedDeltaTime; with the default 0.02 fixed step, a power of 100 gives 50 * 0.02 = 1.0,
		// the end marker. Unity clamps the factor to 0..1, so higher power stays at the end.
		tPowerBar.position = Vector3.Lerp (tStartEnd [0].position, 
			tStartEnd [1].position, iPercentPowerBar * Time.fixedDeltaTime);

		//Check is Player Pressing
		if(isPower) {

			//Update Power above Zero
			if (fCurPower >= fLimit [1]) {

				fCurPower = fLimit [1];

			}

			//Update Power if not below Zero
			if (fCurPower <= fLimit [0]) {

				fCurPower = fLimit [0];

			}

			//Checking power level
			if (iPercentPowerBar <= fPowerBuld [0]) {

				fCurPowerBuild = fPowerBuld [0];
				fCurMinusPower = fMinusPower [0];
				iCurPower = 1;

			}

			// The bands share their edges, so a value sitting exactly on a boundary matches two
			// checks, and the later, higher band wins. The top band starts at fPowerBuld[3].
			if (iPercentPowerBar >= fPowerBuld [0] && iPercentPowerBar <= fPowerBuld [1]) {

				fCurPowerBuild = fPowerBuld [1];
				fCurMinusPower = fMinusPower [1];
				iCurPower = 2;

			}

			if (iPercentPowerBar >= fPowerBuld [1] && iPercentPowerBar <= fPowerBuld [2]) {

				fCurPowerBuild = fPowerBuld [2];
				fCurMinusPower = fMinusPower [2];
				iCurPower = 3;

			}

			if (iPercentPowerBar >= fPowerBuld [2] && iPercentPowerBar <= fPowerBuld [3]) {

				fCurPowerBuild = fPowerBuld [3];
				fCurMinusPower = fMinusPower [3];
				iCurPower = 4;

			}

			// The top level keeps whatever drain fCurMinusPower already held, since no fMinusPower
			// entry is read here.
			if (iPercentPowerBar >= fPowerBuld [3]) {

				fCurPowerBuild = fPowerBuld [4];
				iCurPower = 5;

			}

		}

		else {


			//Apply Animation if false Start & Game over
			if (sButtonReady.isFalseStart) {

				// Counting up every frame while the false start is set is harmless to the audio,
				// because AudioManager plays only when a counter equals exactly 1. The coroutine,
				// however, is started again on every frame.
				iFalseStart++;
				sAnimationManager.swimFalseStart = true;

				//Animation for False Start
				StartCoroutine (AnimFalseStart (fAnimationLenght));

			}

			if (sButtonReady.isEndRun) {

				//animation finish
				iFinish++;
				// After the run ends, the drain is forced so high that the power reaches its lower
				// limit within a frame or two, and only then does the finish animation start.
				fCurMinusPower = 1000f;

				// The check is for zero or less, so it holds only if fLimit[0] is zero or less.
				// With a positive lower limit the clamp keeps the power above zero and the finish
				// branch is never entered.
				if (iPercentPowerBar <= 0f) {
					
					iCurPower = 0;

					sAnimationManager.swimCrossFinish = true;

					//Apply Once audio
					SoundManager.instance.StopSingle ();

					//Animation for End Run
					StartCoroutine (AnimEndRun (fAnimationLenght));

				}



			}

		}


		if (sButtonReady.isButtonReady && !sButtonReady.isFalseStart &&
			!sButtonReady.isEndRun) {
			
			if (!PlatformDefines.isPC) {

				touchInput ();

			} 

			else {

				mouseInput ();

			}

		}
			
		else {
			
			isPower = false;

		}


		//Power Minus

		fCurPower -= fCurMinusPower * Time.deltaTime;

		//Power Apply to Run

		iPowerRun = iCurPower;

		// The level 1..5 picks a speed from fCurPowerRun, so that array needs at least five
		// entries. Level 0, set at the finish, stops the swimmer.
		switch (iPowerRun) {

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

		default :
			fPowerRun = 0f;
			break;

		}

		//Show Button Available When Swim 1st Phase 
		if (isStroke) {

			goButtonSwipe.SetActive (true);
			goButtonBash.SetActive (false);

		}

		//Show Button Available When Swim 2nd Phase 
		else if  (isDive) {

			goButtonBash.SetActive (true);
			goButtonDive.SetActive (false);

			//Upper Limit Power Dive
			if (fCurPowerDive > 10f) {

				fCurPowerDive = 10f;

			}

			//Lower Limit Power Dive
			if (fCurPowerDive < 2f) {

				fCurPowerDive = 2f;

			}

		}

		else {

			// During the countdown the dive button is shown so that an early tap can be recorded
			// as a false start.
			if (sButtonReady.isButtonReady && !sButtonReady.isGameGo) {
				
				goButtonDive.SetActive (true);

			}


			goButtonSwipe.SetActive (false);
			goButtonBash.SetActive (false);

		}


		//Player Not Holding Ready Button
		if (isReady && isDive) {

			isPower = true;
			// Set by AnimJump once the dive animation is nearly over. This starts the power system
			// with one free boost, and the flag is cleared so the boost applies only once per
			// jump.
			fCurPower += fPower;
			isReady = false;
		}

	}

	//Custom Function

	//PlayerInput For PC
	void mouseInput () {

		rRay = cGuiCam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (rRay, out rHit, 100f)) {

			//Power Stroke
			if (Input.GetMouseButton (0) && isStroke) {

				//Swipe Button Down
				if (rHit.collider.tag == "PowerButton") {

					// The two swipe colliders take turns being enabled, so power is gained only by
					// alternating between them. Dragging back and forth over a single collider
					// adds nothing.
					if (!isPressed) {

						//Button Swipe Animation
						tk2dButtonSwipe.scale = new Vector3 (0.9f, 0.9f, 0.9f);
						tk2dButtonSwipe.color = new Color (1f, 1f, 1f, 0.5f);
						iSwim2 = 0;
						//Power
						isPower = true;
						fCurPower += fPower;


						goPowerButton [0].GetComponent<BoxCollider> ().enabled = false;
						goPowerButton [1].GetComponent<BoxCollider> ().enabled = true;

						isPressed = true;
						isPressed2 = false;

					}
				}

				//Swipe Button Up
				if (rHit.collider.tag == "PowerButton2") {

					if (!isPressed2) {

						//Button Swipe Animation
						tk2dButtonSwipe.scale = new Vector3 (0.8f, 0.8f, 0.8f);
						tk2dButtonSwipe.color = new Color (1f, 1f, 1f, 0.3f);
						iSwim2++;
						//Power
						isPower = true;
						fCurPower += fPower;

						goPowerButton [0].GetComponent<BoxCollider> ().enabled = true;
						goPowerButton [1].GetComponent<BoxCollider> ().enabled = false;

						isPressed = false;
						isPressed2 = true;
					}
				}

				//Dive Not Active During Power Hit
				isDive = false;

			}

			//Dive Input (Dive Button Tap).
			if (Input.GetMouseButtonDown (0)) {

				//Input Not Available During Stroke
				if (!isStroke) {

					//Input For Swim 2nd Phase
					if (isDive) {
						
						//Dive Input (Bash Button Tap)
						if (rHit.collider.tag == "BashButton") {

							//Button Animation
							iSwimDive++;
							fCurPowerDive += fPowerDive;
							isPower = true;
							fCurPower += fPower;

							//Button Sprite Animation
							goButtonBash.GetComponent<tk2dSprite> ().SetSprite ("C_2");
							goButtonBash.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.5f);
							goButtonBash.GetComponent<tk2dSprite> ().scale = new Vector3 (0.6f, 0.6f, 0.6f);

						}

					} 

					//Tap Input For Swim 1st Phase Dive
					else {
						
						if (rHit.collider.tag == "DiveButton") {

							// A tap before the start signal counts as a false start, and the
							// Update gate stops all further input after that.
							if (!sButtonReady.isGameGo) {

								sButtonReady.isFalseStart = true;

							} 

							else {
								

								goButtonDive.SetActive (false);

								sAnimationManager.swimStartJump = true;
								StartCoroutine (AnimJump (fAnimationLenght));

							}

						}

					}

				}

			} 

			//Input Release Dive Button
			else {

				if (isDive) {
					
					iSwimDive = 0;
					// While the button is released, the dive power decays by 1 per second, down to
					// the floor of 2 applied in Update.
					fCurPowerDive -= 1f * Time.deltaTime;
					//Button Animation Sprite
					goButtonBash.GetComponent<tk2dSprite> ().SetSprite ("C_1");
					goButtonBash.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
					goButtonBash.GetComponent<tk2dSprite> ().scale = new Vector3 (0.8f, 0.8f, 0.8f);

				}

			}

		}
			
		//Input For Phase 1 In Swim
		else if (isStroke) {

			// When the ray hits nothing and the button is up, the swipe button visual is reset.
			if (!Input.GetMouseButton (0)) {

				tk2dButtonSwipe.scale = new Vector3 (1f, 1f, 1f);
				tk2dButtonSwipe.color = new Color (1f, 1f, 1f, 1f);
				iSwim2 = 0;

			}

		}

	}

	//PlayerInput For Mobile
	void touchInput () {

		//To get all touches & multi touch available
		int touchCount = Input.touchCount;
		for (int i = 0; i < touchCount; i++) {

			// This can only be true inside the loop, so the check has no effect on its own.
			if (Input.touchCount > 0) {

				tTouch = Input.GetTouch (i);
				// iTouch is taken from this same touch, so every fingerId check below is always
				// true.
				iTouch = tTouch.fingerId;
				rRay = cGuiCam.ScreenPointToRay (tTouch.position);
				if (Physics.Raycast (rRay, out rHit, 100f)) {

					//Power Stroke
					if (isStroke && tTouch.phase == TouchPhase.Moved) {

						if (tTouch.fingerId == iTouch) {

							//Swipe Button Down
							if (rHit.collider.tag == "PowerButton" && tTouch.fingerId == iTouch) {

								if (!isPressed) {

									//Button Swipe Animation
									tk2dButtonSwipe.scale = new Vector3 (0.9f, 0.9f, 0.9f);
									tk2dButtonSwipe.color = new Color (1f, 1f, 1f, 0.5f);
									iSwim2 = 0;
									//Power
									isPower = true;
									fCurPower += fPower;

									goPowerButton [0].GetComponent<BoxCollider> ().enabled = false;
									goPowerButton [1].GetComponent<BoxCollider> ().enabled = true;

									isPressed = true;
									isPressed2 = false;

								}
							}

							//Swipe Button Up
							if (rHit.collider.tag == "PowerButton2" && tTouch.fingerId == iTouch) {

								if (!isPressed2) {

									//Button Swipe Animation
									tk2dButtonSwipe.scale = new Vector3 (0.8f, 0.8f, 0.8f);
									tk2dButtonSwipe.color = new Color (1f, 1f, 1f, 0.3f);
									iSwim2++;
									//Power
									isPower = true;
									fCurPower += fPower;

									goPowerButton [0].GetComponent<BoxCollider> ().enabled = true;
									goPowerButton [1].GetComponent<BoxCollider> ().enabled = false;

									isPressed = false;
									isPressed2 = true;
								}
							}

							//Dive Not Active During Power Hit
							isDive = false;

						}

					}

					//Dive Input (Dive Button Tap).
					if (tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch) {

						//Input Not Available During Stroke
						if (!isStroke) {

							//Input For Swim 2nd Phase
							if (isDive) {

								//Dive Input (Bash Button Tap)
								if (rHit.collider.tag == "BashButton" && tTouch.fingerId == iTouch && !isPressed) {

									//Button Animation
									iSwimDive++;
									fCurPowerDive += fPowerDive;
									isPower = true;
									fCurPower += fPower;

									//Button Sprite Animation
									goButtonBash.GetComponent<tk2dSprite> ().SetSprite ("C_2");
									goButtonBash.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.5f);
									goButtonBash.GetComponent<tk2dSprite> ().scale = new Vector3 (0.6f, 0.6f, 0.6f);

								} //BashButton end

							}

							//Tap Input For Swim 1st Phase Dive
							else {

								if (rHit.collider.tag == "DiveButton" && tTouch.fingerId == iTouch && !isPressed) {

									if (!sButtonReady.isGameGo) {

										sButtonReady.isFalseStart = true;

									} 

									else {


										goButtonDive.SetActive (false);

										sAnimationManager.swimStartJump = true;
										StartCoroutine (AnimJump (fAnimationLenght));

									}

								} // Diving end

							}

						} //If isstroke is false

					} 

					//Input Release Dive Button
					else {

						if (isDive) {

							iSwimDive = 0;
							fCurPowerDive -= 1f * Time.deltaTime;
							//Button Animation Sprite
							goButtonBash.GetComponent<tk2dSprite> ().SetSprite ("C_1");
							goButtonBash.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
							goButtonBash.GetComponent<tk2dSprite> ().scale = new Vector3 (0.8f, 0.8f, 0.8f);

						}

					} //if began is false

					
				} //if rcaster is false

			} //tTouch more than 0

			// On a lift in the stroke phase both swipe latches are cleared, so the next swipe may
			// start on either collider. The colliders themselves are left as the last swipe set
			// them.
			if (tTouch.phase == TouchPhase.Ended) {
				
				if (isStroke) { //if and && will trigger interruption.
					
					{
						isPressed = false;
						isPressed2 = false;
						tk2dButtonSwipe.scale = new Vector3 (1f, 1f, 1f);
						tk2dButtonSwipe.color = new Color (1f, 1f, 1f, 1f);
						iSwim2 = 0;

					}
				}

			} //if tTouch End is false

		} //for i end

	} //function end

	//AudioController
	void AudioManager () {

		//False Start
		if (iFalseStart == 1) {

			SoundManager.instance.PlaySingleAnnouncer(aFalseStart);
			iFalseStart++;

		}

		//Finish
		if (iFinish == 1) {

			SoundManager.instance.PlaySingleAnnouncer(aFinish);
			iFinish++;

		}

		//Splash Sound
		if (iSplash == 1) {

			SoundManager.instance.PlaySingle (aSplash);
			iSplash++;

		}

		if (iSwimDive == 1) {

			SoundManager.instance.PlaySingle (aSwimDive);
			iSwimDive++;

		}

		if (iSwim2 == 1) {

			SoundManager.instance.PlaySingle (aSwim2);
			iSwim2++;

		}
	}

	//Check State Animation Game Over
	IEnumerator AnimFalseStart (float fAnimationLenght) {

		// The delays below use the length of whatever animator state is current when the coroutine
		// starts. That state may not yet be the animation just triggered.
		Animator aAnimator = GameObject.FindWithTag ("Animator").GetComponent<Animator> ();
		AnimatorStateInfo info = aAnimator.GetCurrentAnimatorStateInfo (0); //Get Current Animator Lenght
		fAnimationLenght = info.length; //Animator Length

		yield return new WaitForSeconds (fAnimationLenght + 2f);
		isFalseStartAnim = true;
	}

	//Check State Animation End Run
	IEnumerator AnimEndRun (float fAnimationLenght) {

		Animator aAnimator = GameObject.FindWithTag ("Animator").GetComponent<Animator> ();
		AnimatorStateInfo info = aAnimator.GetCurrentAnimatorStateInfo (0); //Get Current Animator Lenght
		fAnimationLenght = info.length; //Animator Length

		yield return new WaitForSeconds (fAnimationLenght + 2f);
		isEndRunAnim = true;
	}

	//Check State Animation Jump
	IEnumerator AnimJump (float fAnimationLenght) {

		Animator aAnimator = GameObject.FindWithTag ("Animator").GetComponent<Animator> ();
		AnimatorStateInfo info = aAnimator.GetCurrentAnimatorStateInfo (0); //Get Current Animator Lenght
		fAnimationLenght = info.length; //Animator Length

		// The splash sound and the swim state start one second before the jump clip ends. A clip
		// shorter than one second makes this wait zero.
		yield return new WaitForSeconds (fAnimationLenght - 1f);
		iSplash++;
		sAnimationManager.swim = true;
		isReady = true;
	}

}
