/*
 * Drives one computer-controlled swimmer. Start picks its stroke speed from a random roll that
 * depends on the player's medal count. Each frame, Update moves the Alien transform along its
 * local x axis and steps through a jump, then a dive, then strokes. Coroutines timed from the
 * current Animator clip length set the flags that move it from one step to the next. A forward
 * raycast that hits an object tagged EndLine freezes the swimmer and reports the finish to
 * Control_Timer and the animation manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AI_Swim : MonoBehaviour {

	[Header("AnimationState")]
		public CharacterAnimationManager sAnimationAlienManager;
		float fAnimationLenght;

	[Header("Component")]		
		public Control_Timer sGameStart;

	[Header("GameEvent")]
		public bool isEndRun;

	[Header("Level Difficutly")]
		public int iLevel;

	[Header("Ai")]
		public Transform tAlien;

	[Header("Movement")]
		public float fCurMoveSpeed;
		float fMoveSpeed;
		float percentage;
	[Header("RayDetector")]
		[Range(0,10)]public float iRayLine;
		RaycastHit rHitGravity;
		LayerMask lmIgnoreLayer;
		int iIgnoreLayer;
		RaycastHit rHitStartEbd;
		LayerMask lmIgnoreLayerEnd;
		int iIgnoreLayerEnd;

	[Header("SwimEvent")]
		public int iDivePosEnd;
		public Transform tDivePosStart;
		public bool isReady, isDive, isStroke;
		bool isJump;
		[Range(0,10)]public float fPowerDive;

	[Header("AIFinishRace")]
		public bool isFinishRace;

	[Header("Audio")]
	int iSplash, iSwimDive, iSwim;
	public AudioClip aSplash, aSwimDive, aSwim;

	void Start () {
			iSplash = 0; 
			iSwimDive = 0;
			iSwim = 0;
		sAnimationAlienManager = GameObject.FindWithTag("characterAlien").GetComponent<CharacterAnimationManager>();
		tAlien = GameObject.FindWithTag("Alien").transform;
		sGameStart = GameObject.FindWithTag("GameManager").GetComponent<Control_Timer>();
		// The medal count selects the difficulty band below. Values above 2 all use the last band.
		iLevel = MedalScript.instance.getMedals();
		// The first roll gives the top speed about 10% of the time. Otherwise a second roll
		// decides. For level 0 the odds are 10% for 30, 9% for 28, 18% for 25 and 63% for 22.
		if(iLevel == 0){
			percentage = Random.value;
				if (percentage <= 0.1f){
					Debug.Log("Easy UNEXPECTED - Fastest for Easy");
					fMoveSpeed = 30;
				}else if(percentage > 0.1f){
					percentage = Random.value;
					if (percentage <= 0.1f){
						Debug.Log("Easy EXPECTED - Slightly Faster");
						fMoveSpeed = 28;
					} else if (percentage > 0.1f && percentage <= 0.3f){
						Debug.Log("Easy EXPECTED - VERY Slightly Faster");
						fMoveSpeed = 25;
					}else {
						Debug.Log("Easy EXPECTED - Expected");
						fMoveSpeed = 22;
					}
				}
		}
		if(iLevel == 1){
			percentage = Random.value;
				if (percentage <= 0.1f){
					Debug.Log("Medium UNEXPECTED - Fastest for Medium");
					fMoveSpeed = 40;
				}else if(percentage > 0.1f){
					percentage = Random.value;
						if (percentage <= 0.1f){
						Debug.Log("Medium EXPECTED - Slightly Faster");
						fMoveSpeed = 38;
					} else if (percentage > 0.1f && percentage <= 0.3f){
						Debug.Log("Medium EXPECTED - VERY Slightly Faster");
						fMoveSpeed = 35;
					}else {
						Debug.Log("Medium EXPECTED - Expected");
						fMoveSpeed = 30;
					}
				}
		}
		if(iLevel == 2){
			percentage = Random.value;
				if (percentage <= 0.1f){
					Debug.Log("Hard UNEXPECTED - Fastest for Hard");
					fMoveSpeed = 48;
				}else if(percentage > 0.1f){
					percentage = Random.value;
					if (percentage <= 0.1f){
						Debug.Log("Hard EXPECTED - Slightly Faster");
						fMoveSpeed = 45;
					} else if (percentage > 0.1f && percentage <= 0.3f){
						Debug.Log("Hard EXPECTED - VERY Slightly Faster");
						fMoveSpeed = 40;
					}else {
						Debug.Log("Hard EXPECTED - Expected");
						fMoveSpeed = 37;
					}
				}
		}
		// In this band the rare first-roll result (38) is slower than the common result (42).
		if(iLevel >= 3){
			percentage = Random.value;
				if (percentage <= 0.1f){
					Debug.Log("Very Hard UNEXPECTED - Slowest for Very Hard.");
					fMoveSpeed = 38;
				}else if(percentage > 0.1f){
					percentage = Random.value;
					if (percentage <= 0.1f){
						Debug.Log("Very Hard EXPECTED - Slightly Slower");
						fMoveSpeed = 40;
					} else if (percentage > 0.1f && percentage <= 0.3f){
						Debug.Log("Very Hard EXPECTED - VERY Slightly Faster");
						fMoveSpeed = 48;
					}else {
						Debug.Log("Very Hard EXPECTED - Expected");
						fMoveSpeed = 42;
					}
				}
		}
	}
	void Update () {
		
		//Audio
		AudioManager();

		// The ray points along the swimmer's local right and is scaled by iRayLine. Raycast also
		// uses iRayLine as its maximum distance.
		Vector3 fAIRay = tAlien.TransformDirection(Vector3.right * iRayLine);
		// 1 << 10 selects layer 10 and the inversion excludes it, so the ray checks every other
		// layer.
		iIgnoreLayerEnd = 1 << 10;
		lmIgnoreLayerEnd = ~iIgnoreLayerEnd;

	//check ray for end line	
		if (Physics.Raycast (tAlien.position, fAIRay, out rHitGravity, iRayLine, lmIgnoreLayerEnd)){
			if(rHitGravity.collider.tag == "EndLine"){
				isEndRun = true;
			}
		}
		Debug.DrawRay(tAlien.position, fAIRay, Color.green);

		//Run Behavior
		tAlien.Translate(new Vector3 (fCurMoveSpeed * Time.deltaTime, 0, 0));

	//Stroke Animation
		if(isStroke){
			isDive = false;
		}
	//Dive Animation
		else if(isDive){
			if(iSwimDive == 0){
				iSwimDive++;
				StartCoroutine(AnimSwimDive(fAnimationLenght));
			}
			tAlien.Translate(new Vector3(0, fPowerDive * Time.deltaTime, 0));
			// The swimmer rises by fPowerDive per second until its y, rounded to thousandths,
			// reaches -iDivePosEnd. For example, with iDivePosEnd 2 strokes begin at y ≥ -2.000.
			if(Mathf.Round(tAlien.position.y*1000.0f)/1000.0f >= -iDivePosEnd){
				isStroke = true;
			}
		}
	//Jump Animation
		else if (sGameStart.isAlienGo && !isJump){
			isJump = true;
			sAnimationAlienManager.aSwimStartJump = true;
			StartCoroutine(AnimJump(fAnimationLenght));
		}
		
	//Speed From Animation Notification
		if (isReady){
			if (isStroke){
				if(iSwim == 0){
					iSwim++;
					StartCoroutine(AnimSwim(fAnimationLenght));
				}
				fCurMoveSpeed = fMoveSpeed;
			}else {
				fCurMoveSpeed = 10;
			}
		}

	//If End Position
		if(isEndRun){
			StopAllCoroutines();
			sAnimationAlienManager.aSwimCrossFinish = true;
			isFinishRace = true;
			sGameStart.isAlienGo = false;
			fCurMoveSpeed = 0;
			if(fCurMoveSpeed < 0){
				fCurMoveSpeed = 0;
			}
		}
	}
	void AudioManager(){
		if(iSplash == 1){ 
			SoundManager.instance.PlaySingleEffectAlien(aSplash); 
        	iSplash++;
		}
		if(iSwimDive == 1){
			SoundManager.instance.PlaySingleEffectAlien(aSwimDive); 
        	iSwimDive++;
		}
		if(iSwim == 1){
			SoundManager.instance.PlaySingleEffectAlien(aSwim); 
        	iSwim++;
		}
	}
	//JUMP
	IEnumerator AnimJump(float fAnimationLenght){
		// Waits 0.6 s less than the current layer-0 clip length, for example 1.4 s for a 2 s clip.
		// It then places the swimmer at the dive start and sets isReady and isDive for Update.
		Animator aAnimator = GameObject.FindWithTag("AnimatorAlien").GetComponent<Animator>();
		AnimatorStateInfo info = aAnimator.GetCurrentAnimatorStateInfo(0);
		fAnimationLenght = info.length;
		yield return new WaitForSeconds(fAnimationLenght-0.6f);
		iSplash++;
		tAlien.position = tDivePosStart.position;
		sAnimationAlienManager.aSwim = true;
			isReady = true;
			isDive = true;
	}
	//DIVE
	IEnumerator AnimSwimDive(float fAnimationLenght){
		// Resetting iSwimDive after the wait lets Update start this coroutine again and replay the
		// dive sound while the dive continues.
		Animator aAnimator = GameObject.FindWithTag("AnimatorAlien").GetComponent<Animator>();
		AnimatorStateInfo info = aAnimator.GetCurrentAnimatorStateInfo(0);
		fAnimationLenght = info.length;
		yield return new WaitForSeconds(fAnimationLenght-1.45f);
		iSwimDive = 0;
	}
	//STROKE
	IEnumerator AnimSwim(float fAnimationLenght){
		Animator aAnimator = GameObject.FindWithTag("AnimatorAlien").GetComponent<Animator>();
		AnimatorStateInfo info = aAnimator.GetCurrentAnimatorStateInfo(0);
		fAnimationLenght = info.length;
		// Resetting iSwim lets the stroke sound and this timer repeat for as long as isStroke
		// holds.
		yield return new WaitForSeconds(fAnimationLenght-1.45f);
		iSwim = 0;
	}
}
