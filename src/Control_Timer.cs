/*
 * Runs the start of a sprint. A tap on the Start collider through the GUI camera begins a
 * countdown whose graphics, announcer clips and animation flags fire at set times. After that, a
 * race timer counts and is shown to three decimals. fReadyTimer drives the phases, while the
 * counters iMark, iSet, iGo and iFalse let each coroutine start once and let AudioManager play
 * each clip once. A forward ray from the character watches for the start line. Touching it before
 * Go sets isFalseStart, which cancels the countdown and plays the false-start graphic.
 */
using UnityEngine;
using System.Collections;

public class Control_Timer : MonoBehaviour {
	
	[Header ("AnimationState")]
	public CharacterAnimationManager sAnimationManager;
	public CharacterAnimationManager sAnimationAlienManager;
	
	[Header ("ReadyGame")]
	public bool isGameReady;
	
	public bool isAlienGo;
	
	public bool isButtonReady;
	
	public float fReadyTimer;
	
	/// <summary>
	/// The code below reads indices 0 to 4: mark, set, go, start prompt and false-start graphics,
	/// in that order. The array therefore needs at least five entries.
	/// </summary>
	public Transform[] goReady ;
	
	public Collider pauseButtonCollider;
	
	[Header ("TimerStart")]
	public bool isGameGo;
	
	public float fTimer;
	
	public tk2dTextMesh tk2dTimer;
	
	[Header ("GuiCamera")]
	Ray rRay;
	
	RaycastHit rHit;
	
	public Camera cGuiCam;
	
	[Header ("StartEndGame")]
	public GameObject goStarLine;
	
	public bool isFalseStart;
	
	public bool isEndRun;
	
	[Header ("DetectStartEnd")]
	RaycastHit rHitStartEbd;
	
	[Range(0, 100)]
	public float iRayLine;
	
	/// <summary>
	/// Rebuilt every frame in Update as a mask of every layer except layer 10.
	/// </summary>
	LayerMask lmIgnoreLayer;
	
	int iIgnoreLayer;

	public bool isPlayerEnd;

	[Header ("Player")]
	public Transform tCharacter;
		
	[Header ("Audio")]
	int iMark;
	
	int iSet;
	
	int iGo;
	
	int iFalse;
	
	public AudioClip aOnMark;
	
	public AudioClip aGetSet;
	
	public AudioClip aGo;
	
	public AudioClip aFalse;

    [Header("Medal Count Holder")]
    public Transform medalHolder;
    public Transform medalHolderEndPos;
    /// <summary>
    /// Set true at Go. Nothing in this class clears it, so the bar keeps easing toward its end
    /// position.
    /// </summary>
    public bool moveMedalBar = false;
    Vector3 holderStartPos;


	// Use this for initialization
	void Start () {
		iMark = 0;
		iSet = 0;
		iGo = 0;
		sAnimationManager = GameObject.FindWithTag("characterAnimation").GetComponent<CharacterAnimationManager>();
		sAnimationAlienManager = GameObject.FindWithTag("characterAlien").GetComponent<CharacterAnimationManager>();
		isGameReady = false;
		// The pause button cannot be clicked until the Start tap.
		pauseButtonCollider.enabled = false;
		isAlienGo = false;
		isButtonReady = false;
		isGameGo = false;
		fReadyTimer = 0f;
		fTimer = 0f;
		
		goReady[3].gameObject.SetActive(true);
		
		cGuiCam = GameObject.FindWithTag("GuiCamera").GetComponent<Camera>();
		
		tk2dTimer = GameObject.FindWithTag("TextTimer").GetComponent<tk2dTextMesh>();
		
		goStarLine = GameObject.FindWithTag("StartLine");
		
		isFalseStart = false;
		
		isEndRun = false;
		
		tCharacter = GameObject.FindWithTag("Character").transform;
	}
	
	// Update is called once per frame
	void Update () {

		// AudioManager runs before the phase checks. A counter set to 1 in one frame is therefore
		// played and raised to 2 early in the next frame, before its phase adds 1 again.
		medalBarTransition();
        AudioManager();		
		rRay = cGuiCam.ScreenPointToRay(Input.mousePosition);
		
		// The ray goes up to 100 units from the GUI camera through the cursor. Only a left-button
		// press on a collider tagged Start begins the countdown.
		if (Physics.Raycast(rRay, out rHit, 100)) 
		{
			if (Input.GetMouseButtonDown(0)) 
			{
				if (rHit.collider.tag == "Start")
				{
					isGameReady = true;									
					goReady[3].gameObject.SetActive(false);	
					pauseButtonCollider.enabled = true;
				}				
			}
		}
		
		if (isFalseStart == false)
		{
			if (isGameReady == true){
				
				fReadyTimer += Time.deltaTime;
						
				// The windows meet at 3 and 5, so on a frame landing exactly on 3 both the mark
				// and set steps run. Each step starts its coroutine on its first frame.
				if ( fReadyTimer >= 1 && fReadyTimer <= 3) 
				{
					if (iMark == 0) StartCoroutine(OnYourMark(0));
					sAnimationManager.onYourMark = true;
					sAnimationAlienManager.aOnMark = true;
					iMark += 1;
					
				}
				if (fReadyTimer >= 3 && fReadyTimer <= 5) 
				{
					if (iSet == 0) StartCoroutine(GetSet(0));
					goReady[0].gameObject.SetActive(false);
					isButtonReady = true;
					sAnimationManager.getSetDash = true;
					sAnimationAlienManager.aGetSet = true;
					iSet += 1;
				}
				if (fReadyTimer >= 5 && fReadyTimer <= 5.5f)
				{                   
					moveMedalBar = true;
					if (iGo == 0) StartCoroutine(Go(0));
					goReady[1].gameObject.SetActive(false);
					isGameGo = true;
					isAlienGo = true;
					// Deactivating the start line also takes its collider out of the start-line
					// ray below, so a false start can only be detected before Go.
					goStarLine.SetActive(false);
					iGo += 1;
				}
				// No step runs between 5.5 and 5.6. Clearing isGameReady makes the else branch
				// reset fReadyTimer to 0 on later frames, which ends the countdown while isGameGo
				// stays true. Because the counters are not reset, no phase repeats.
				if (fReadyTimer >= 5.6f)
				{                  
					goReady[2].gameObject.SetActive(false);
					isGameReady = false;
				}
			}
			else
			{
				fReadyTimer = 0;
			}
		}
		else
		{
			// A false start is never cleared here, so this branch runs every frame. It hides all
			// countdown graphics; the false-start animation starts on the first frame only.
			fReadyTimer = 0;
			iFalse += 1;
			if (iFalse == 1) StartCoroutine(FalseStart(0));
			goReady[0].gameObject.SetActive(false);
			goReady[1].gameObject.SetActive(false);
			goReady[2].gameObject.SetActive(false);
			goReady[3].gameObject.SetActive(false);
		}
		
		if (isGameGo == true)
		{
			// Counts from the Go frame and goes back to 0 only if isGameGo becomes false.
			fTimer += Time.deltaTime;
		}
		else
		{
			fTimer = 0f;
		}
		
		if (isGameGo == true && isEndRun == false)
		{
			// Example: 12.3456 seconds shows as "12.346s". Once isEndRun is true the text stops
			// updating, while fTimer keeps counting.
			tk2dTimer.text = string.Format("{0:0.000}s", fTimer);
			
			tk2dTimer.Commit();
		}
		
		// Points along the character's local right axis, scaled by iRayLine so the debug ray drawn
		// below is as long as the cast.
		Vector3 fwd = tCharacter.TransformDirection(Vector3.right * iRayLine);
		
		 // 1 << 10 is the bit for layer 10, and its complement selects every other layer.
		 iIgnoreLayer = 1 << 10;
        lmIgnoreLayer = ~iIgnoreLayer;
		
		if (Physics.Raycast(tCharacter.position, fwd, out rHitStartEbd, iRayLine, lmIgnoreLayer))
		{
			if (rHitStartEbd.collider.tag == "StartLine")
			{				
				// Set at the end of Update, so the false-start branch above takes over from the
				// next frame and stays in control.
				isFalseStart = true;
				
				isButtonReady = false;
			}
		}	
		
		
		Debug.DrawRay(tCharacter.position, fwd, Color.green);
		
		 
	}
	
	/// <summary>
	/// Plays each clip once, on the frame after its counter reaches 1, and then raises the counter
	/// past 1 so the clip does not repeat. The false-start clip goes through PlaySingle rather than
	/// PlaySingleAnnouncer.
	/// </summary>
	void AudioManager()
	{
		if (iMark == 1)
		{	
			SoundManager.instance.PlaySingleAnnouncer(aOnMark);
			iMark += 1;
		}
		
		if (iSet == 1)
		{
			SoundManager.instance.PlaySingleAnnouncer(aGetSet);
			iSet += 1;
		}
		
		if (iGo == 1)
		{
			SoundManager.instance.PlaySingleAnnouncer(aGo);
			iGo += 1;
		}	
		
		if (iFalse == 1)
		{
			SoundManager.instance.PlaySingle(aFalse);
			iFalse += 1;
		}
	}

    /// <summary>
    /// Changes only the y position, covering deltaTime of the remaining gap each frame. At 60
    /// frames per second that is about 1/60 of the gap, so the bar slows as it nears the end
    /// position.
    /// </summary>
    void medalBarTransition(){
        
         if (moveMedalBar)
        {
            medalHolder.position = new Vector3(
             medalHolder.position.x,
             Mathf.Lerp(medalHolder.position.y, medalHolderEndPos.position.y, 1.0f * Time.deltaTime),
             medalHolder.position.z
         );         
         
        }
    }
	
	 /// <summary>
	 /// Pops the on-your-mark graphic from zero to full size in 0.2 s, then starts the settle
	 /// animation.
	 /// </summary>
	 IEnumerator OnYourMark(float fTime)
	{
		bool isOnMark = false; 
	
		if (isOnMark == false){		
			float fScaleDuration = 0.2f; 
			Vector3 vActualRotation = new Vector3(0f, 0f, 0f);
			Vector3 vTargetAngle = new Vector3(0, 0, -10f);
			Vector3 vActualSize = new Vector3(0f, 0f, 0f);
			Vector3 vTargetScale = new Vector3(1f, 1f, 1f);
			
			float t = 0.0f;
			 // t gains deltaTime/0.2 per frame, so at 60 fps about 12 frames pass before t reaches
			 // 1. The last pose written has t just below 1, and OnYourMark2 then starts from the
			 // exact full-size, -10 degree pose.
			 while (t < 1.0f)
	        {
				goReady[0].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[0].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
	            yield return null;
				isOnMark = true; 
	        	 
				t += Time.deltaTime / fScaleDuration;
	        }
			StartCoroutine(OnYourMark2 (0f));
		}
	}
	
	/// <summary>
	/// Settles the mark graphic over 5 seconds, from -10 degrees and full size to upright and half
	/// size.
	/// </summary>
	IEnumerator OnYourMark2(float fTime)
	{
		bool isOnMark2 = false; 
		
		if (isOnMark2 == false){
			float fScaleDuration = 5f; 
			Vector3 vActualRotation = new Vector3(0f, 0f, -10f);
			Vector3 vTargetAngle = new Vector3(0, 0, 0f);
			Vector3 vActualSize = new Vector3(1, 1, 1f);
			Vector3 vTargetScale = new Vector3(0.5f, 0.5f, 0.5f);
			
			float t = 0.0f;
			 while (t < 1.0f)
	        {
				goReady[0].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[0].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
	            yield return null;
				isOnMark2 = true;
	        	 
				t += Time.deltaTime / fScaleDuration;
	        }
		}
	}
	
	/// <summary>
	/// Does the same pop as OnYourMark but on goReady[1], tilting to +10 degrees, and then starts
	/// GetSet2.
	/// </summary>
	IEnumerator GetSet(float fTime)
	{
		bool isGetSet = false; 
		
		if (isGetSet == false){
			float fScaleDuration = 0.2f; 
			Vector3 vActualRotation = new Vector3(0f, 0f, 0f);
			Vector3 vTargetAngle = new Vector3(0, 0, 10f);
			Vector3 vActualSize = new Vector3(0f, 0f, 0f);
			Vector3 vTargetScale = new Vector3(1f, 1f, 1f);
			
			float t = 0.0f;
			 while (t < 1.0f)
	        {
				goReady[1].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[1].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
	            yield return null;
				isGetSet = true; 
	        	 
				t += Time.deltaTime / fScaleDuration;
	        }
			StartCoroutine(GetSet2 (0f));
		}
	}
	
	/// <summary>
	/// Settles the set graphic over 5 seconds to upright and half size.
	/// </summary>
	IEnumerator GetSet2(float fTime)
	{
		bool isGetSet2 = false; 
		
		if (isGetSet2 == false){
			float fScaleDuration = 5f; 
			Vector3 vActualRotation = new Vector3(0f, 0f, 10f);
			Vector3 vTargetAngle = new Vector3(0, 0, 0f);
			Vector3 vActualSize = new Vector3(1, 1, 1f);
			Vector3 vTargetScale = new Vector3(0.5f, 0.5f, 0.5f);
			
			float t = 0.0f;
			 while (t < 1.0f)
	        {
				goReady[1].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[1].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
	            yield return null;
				isGetSet2 = true;
	        	 
				t += Time.deltaTime / fScaleDuration;
	        }
		}
	}
	
	/// <summary>
	/// Pops the go graphic to three times full size and 20 degrees in 0.2 s, after which Go2
	/// shrinks it.
	/// </summary>
	IEnumerator Go(float fTime)
	{
		bool isGo = false; 
		
		if (isGo == false){
			float fScaleDuration = 0.2f; 
			Vector3 vActualRotation = new Vector3(0f, 0f, 0f);
			Vector3 vTargetAngle = new Vector3(0, 0, 20f);
			Vector3 vActualSize = new Vector3(0f, 0f, 0f);
			Vector3 vTargetScale = new Vector3(3f, 3f, 3f);
			
			float t = 0.0f;
			 while (t < 1.0f)
	        {
				goReady[2].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[2].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
	            yield return null;
				isGo = true; 
	        	 
				t += Time.deltaTime / fScaleDuration;
	        }
			StartCoroutine(Go2 (0f));
		}
	}
	
	IEnumerator Go2(float fTime)
	{
		bool isGo2 = false; 
		
		if (isGo2 == false){
			float fScaleDuration = 0.1f; 
			Vector3 vActualRotation = new Vector3(0f, 0f, 20f);
			Vector3 vTargetAngle = new Vector3(0, 0, 0f);
			Vector3 vActualSize = new Vector3(3, 3, 3f);
			Vector3 vTargetScale = new Vector3(0.5f, 0.5f, 0.5f);
			
			float t = 0.0f;
			 // With a 0.1 s duration the loop runs about 0.15 s. Lerp clamps t at 1, so from 0.1 s
			 // on the graphic holds upright at half size.
			 while (t < 1.5f)
	        {
				goReady[2].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[2].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
	            yield return null;
				isGo2 = true;
	        	 
				t += Time.deltaTime / fScaleDuration;
	        }
		}
	}
	
	
	/// <summary>
	/// Does the same pop as Go but on goReady[4]. The false-start branch starts it only once, when
	/// iFalse first reaches 1.
	/// </summary>
	IEnumerator FalseStart(float fTime)
	{
		bool FalseStart = false; 
		
		if (FalseStart == false){
			float fScaleDuration = 0.2f; 
			Vector3 vActualRotation = new Vector3(0f, 0f, 0f);
			Vector3 vTargetAngle = new Vector3(0, 0, 20f);
			Vector3 vActualSize = new Vector3(0f, 0f, 0f);
			Vector3 vTargetScale = new Vector3(3f, 3f, 3f);
			
			float t = 0.0f;
			 while (t < 1.0f)
	        {
				goReady[4].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[4].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
	            yield return null;
				FalseStart = true; 
	        	 
				t += Time.deltaTime / fScaleDuration;
	        }
			StartCoroutine(FalseStart2 (0f));
		}
	}
	
	IEnumerator FalseStart2(float fTime)
	{
		bool FalseStart2 = false; 
		
		if (FalseStart2 == false){
			float fScaleDuration = 0.1f; 
			Vector3 vActualRotation = new Vector3(0f, 0f, 20f);
			Vector3 vTargetAngle = new Vector3(0, 0, 0f);
			Vector3 vActualSize = new Vector3(3, 3, 3f);
			Vector3 vTargetScale = new Vector3(1f, 1f, 1f);
			
			float t = 0.0f;
			 // Runs about 0.15 s like Go2, but the graphic settles at full size rather than half.
			 while (t < 1.5f)
	        {
				goReady[4].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[4].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
	            yield return null;
				FalseStart2 = true;
	        	 
				t += Time.deltaTime / fScaleDuration;
	        }
		}
	}
	
	
}
