/*
 * Runs the long-jump start sequence and watches the track ahead of the runner. A click on a GUI
 * collider tagged "Start" sets isGameReady. Update then accumulates fReadyTimer and steps through
 * three stages: a ready stage, a go stage that enables the pause button and sets isGameGo and
 * isButtonReady, and a cleanup stage. The ready and go stages each pop a goReady sign through a
 * pair of chained coroutines. Every frame a ray cast from the player looks for tagged track
 * markers and turns hits into flags here and on the sibling Longjump_Input component. Sounds are
 * requested through flags that AudioManager consumes at the top of the next Update.
 */
using UnityEngine;
using System.Collections;

public class Longjump_Timer : MonoBehaviour
{
	[Header ("Character Animation Manager")]
	public  CharacterAnimationManager animationManager;
	/// <summary>
	/// Counts how many countdown stages have fired: 0 before the ready stage, 1 after it, 2 after
	/// go. It is never reset, so each stage's sound, animation flag and coroutine fire once per
	/// component lifetime.
	/// </summary>
	private int doOnce=0;
	/// <summary>
	/// Limits the false-start animation flag and its coroutine to the first frame the ray meets a
	/// fault line.
	/// </summary>
	private int faultOnce=0;

	[Header ("ReadyGame")]
	public  bool                    isGameReady         = false;
	public  bool                    isButtonReady       = false;
	public  float                   fReadyTimer         = 0f;
	/// <summary>
	/// Needs at least four entries. Index 0 is animated by Ready and Ready2, index 1 by Go and Go2,
	/// index 2 is hidden when the start collider is clicked, and index 3 is animated by FalseStart
	/// and FalseStart2.
	/// </summary>
	public 	Transform[]		        goReady;


	public  Collider                pauseButtonCollider;

	[Header ("TimerStart")]
	public  bool                    isGameGo          = false;
	public 	tk2dTextMesh            tk2dTimer;

	[Header ("GuiCamera")]
	private Ray             		rRay;
	private RaycastHit      		rHit;
	public  Camera                  cGuiCam;

	[Header ("StartEndGame")]
	public  GameObject              goStartLine       = null;
	public  bool                    isFalseStart      = false;
	public 	bool                    isEndRun          = false;

	[Header ("JavelinMode")]
	public  bool                    jumpingPosition   = false;
	public  bool                    slowMoStart       = false;

	[Header ("DetectStartEnd")]
	private RaycastHit     			rHitStartEbd;
	[Range (0,100)]
	public  float                   iRayLine;
	private LayerMask               lmIgnoreLayer;
	private int                     iIgnoreLayer;

	[Header ("Player")]
	public  Transform               tPlayer;

	[Header ("Audio")]
	public AudioClip audioReady;
	public AudioClip audioGo;
	public AudioClip audioFalse;

	private bool					playReady;
	private bool					playGo;
	/// <summary>
	/// Counts frames spent on a fault line. AudioManager plays the fault sound only when it reads
	/// exactly 1 and then bumps it to 2. Later increments in Update carry it past 1, so the sound
	/// never repeats.
	/// </summary>
	private int					playFalse;


	// Use this for initialization
	void Start ()
	{
		isButtonReady     			= false;
		isGameGo          			= false;

		// The pause button stays unclickable until the go stage enables it.
		pauseButtonCollider.enabled = false;
		fReadyTimer                 = 0f;

		cGuiCam 					= GameObject.FindWithTag                ("GuiCamera").GetComponent<Camera>();
		tk2dTimer                   = GameObject.FindWithTag                ("textDistance").GetComponent<tk2dTextMesh>();
		goStartLine                 = GameObject.FindWithTag                ("StartLine");

		isFalseStart                = false;
		isEndRun                    = false;

		tPlayer 					= GameObject.FindWithTag                ("Character").transform;

		jumpingPosition             = false;
		slowMoStart                 = false;

		animationManager 		 	= GameObject.FindGameObjectWithTag ("characterAnimation").GetComponent<CharacterAnimationManager> ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		//audio
		AudioManager();
		//GUI
		rRay = cGuiCam.ScreenPointToRay (Input.mousePosition);

		// Only counts on the frame the left button goes down, and the ray must hit a collider
		// tagged "Start" within 100 units.
		if(Physics.Raycast (rRay, out rHit, 100) && Input.GetMouseButtonDown (0) && rHit.collider.tag == "Start")
		{
			isGameReady   = true;
			goReady[2].gameObject.SetActive(false);
		}

		//Start Animation
		if(isFalseStart == false)
		{
			if(isGameReady == true)
			{
				fReadyTimer += Time.deltaTime;

				// Timing from the click: the ready stage runs from 0.5 s, the go stage anywhere in
				// 2.2–2.5 s, and cleanup from 3 s. Each window is tested against accumulated time,
				// so a single frame longer than 0.3 s can step over the go window.
				if(fReadyTimer >= 0.5f && fReadyTimer <= 2.2f)
				{
					if(doOnce < 1)
					{
						//set 
						animationManager.lj_getSet = true;
						playReady = true;
						doOnce++;
						StartCoroutine(Ready(0f));
					}

				}
				// Apart from the doOnce part, this block reruns on every frame inside the window,
				// re-hiding goReady[0] and re-setting the same flags.
				if(fReadyTimer >= 2.2f && fReadyTimer <= 2.5f)
				{
					if(doOnce < 2)
					{
						playGo = true;
						//set button
						pauseButtonCollider.enabled = true;
						doOnce++;
						StartCoroutine(Go(0f));
					}
					goReady[0].gameObject.SetActive(false);

					isButtonReady = true;
					isGameGo      = true;
					goStartLine.SetActive(false);
				}
				// Clearing isGameReady sends the next frame into the else branch, which zeroes
				// fReadyTimer. doOnce stays at 2, so a later click replays no sounds or pop-ups.
				if(fReadyTimer >= 3f)
				{
					goReady[1].gameObject.SetActive(false);
					isGameReady   = false;
				}
			}
			else
			{
				fReadyTimer = 0f;
			}
		}


		//Stars and end 
		Vector3 nextRight      = tPlayer.TransformDirection(Vector3.right * iRayLine);

		// Bit 10 alone gives 1024; inverting it lets the ray hit every layer except layer 10.
		iIgnoreLayer    = (1 << 10);
		lmIgnoreLayer   = ~iIgnoreLayer;

		// Only the nearest hit is tested, so a marker behind another collider on the same line is
		// not seen. Each tag check below runs on every frame the ray touches that marker.
		if(Physics.Raycast (tPlayer.position, nextRight, out rHitStartEbd, iRayLine, lmIgnoreLayer))
		{
			if(rHitStartEbd.collider.tag == "EndLine")
			{
				isEndRun   = true;
				isButtonReady   = false;
			}
			if(rHitStartEbd.collider.tag == "slowMoStart")
			{
				// While the ray touches this marker the run's current power is copied into
				// Longjump_Input each frame, so the copy keeps following fCurPower until the ray
				// leaves it.
				GetComponent<Longjump_Input>().powerAccumulated  = GetComponent<Longjump_Run>().fCurPower;
				slowMoStart   = true;
				animationManager.lj_slowMo   = true;
			}
			if(rHitStartEbd.collider.tag == "jumpingPosition")
			{

				jumpingPosition   = true;
			}
			// A fault counts only before Longjump_Input reports the jump. It then disables the
			// button and stops the running on every frame the ray stays on the line.
			if(rHitStartEbd.collider.tag == "faultLine" && GetComponent<Longjump_Input>().jumped == false)
			{
				playFalse++;
				if(faultOnce < 1)
				{
					StartCoroutine(FalseStart(0f));
					//set animation
					animationManager.lj_fault       = true;
					faultOnce++;
				}
				isButtonReady                    =false;
				GetComponent<Longjump_Input>().fault      = true;
				GetComponent<Longjump_Input>().stopRunning      = true;
			}
		}
	}

	#region Animation
	/// <summary>
	/// Pops goReady[0] from zero scale to full size while tilting it from 0 to 10 degrees. t grows
	/// by deltaTime/0.2, so the tween lasts about 0.2 s before handing off to Ready2.
	/// </summary>
	IEnumerator Ready(float fTime)
	{
		bool  isReady = false;

		if(!isReady)
		{
			float  fScaleDuration = 0.2f;
			Vector3  vActualRotation = new Vector3 (0, 0, 0);
			Vector3  vTargetAngle    = new Vector3 (0, 0, 10);

			Vector3  vActualSize = new Vector3 (0, 0, 0);
			Vector3  vTargetScale    = new Vector3 (1, 1, 1);

			float t = 0;
			//rotation and scale
			while (t < 1)
			{
				// eulerAngles sets world-space rotation, so any parent rotation is overridden.
				goReady[0].eulerAngles = Vector3.Lerp (vActualRotation, vTargetAngle, t);
				goReady[0].localScale = Vector3.Lerp (vActualSize, vTargetScale, t);

				yield return null;

				isReady = true;
				t += Time.deltaTime / fScaleDuration;
			}
			StartCoroutine(Ready2(0f));
		}
	}
	IEnumerator Ready2(float fTime)
	{
		bool  isReady2 = false;

		if(!isReady2)
		{
			// With a duration of 5, Ready2 takes about five seconds to unwind the sign back to 0
			// degrees and half scale.
			float  fScaleDuration = 5;
			Vector3  vActualRotation = new Vector3 (0, 0, 10);
			Vector3  vTargetAngle    = new Vector3 (0, 0, 0);

			Vector3  vActualSize = new Vector3 (1, 1, 1);
			Vector3  vTargetScale    = new Vector3 (0.5f, 0.5f, 0.5f);

			float t = 0;
			//rotation and scale
			while (t < 1)
			{
				goReady[0].eulerAngles = Vector3.Lerp (vActualRotation, vTargetAngle, t);
				goReady[0].localScale = Vector3.Lerp (vActualSize, vTargetScale, t);

				yield return null;

				isReady2 = true;
				t += Time.deltaTime / fScaleDuration;
			}
		}
	}

	/// <summary>
	/// Same pop pattern as Ready, applied to goReady[1], growing to three times its size and
	/// tilting to 20 degrees in about 0.2 s.
	/// </summary>
	IEnumerator Go(float fTime)
	{
		bool  isGo = false;

		if(!isGo)
		{
			float  fScaleDuration = 0.2f;
			Vector3  vActualRotation = new Vector3 (0, 0, 0);
			Vector3  vTargetAngle    = new Vector3 (0, 0, 20);

			Vector3  vActualSize = new Vector3 (0, 0, 0);
			Vector3  vTargetScale    = new Vector3 (3, 3, 3);

			float t = 0;
			//rotation and scale
			while (t < 1)
			{
				goReady[1].eulerAngles = Vector3.Lerp (vActualRotation, vTargetAngle, t);
				goReady[1].localScale = Vector3.Lerp (vActualSize, vTargetScale, t);

				yield return null;

				isGo = true;
				t += Time.deltaTime / fScaleDuration;
			}
			StartCoroutine(Go2(0f));
		}
	}

	IEnumerator Go2(float fTime)
	{
		bool  isGo2 = false;

		if(!isGo2)
		{
			float  fScaleDuration = 0.1f;
			Vector3  vActualRotation = new Vector3 (0, 0, 20);
			Vector3  vTargetAngle    = new Vector3 (0, 0, 0);
			Vector3  vActualSize = new Vector3 (3, 3, 3);
			Vector3  vTargetScale    = new Vector3 (0.5f, 0.5f, 0.5f);

			float t = 0;
			//rotation and scale
			while (t < 1.5f)
			{
				goReady[1].eulerAngles = Vector3.Lerp (vActualRotation, vTargetAngle, t);
				goReady[1].localScale = Vector3.Lerp (vActualSize, vTargetScale, t);

				yield return null;

				isGo2 = true;
				t += Time.deltaTime / fScaleDuration;
			}
		}
	}

	/// <summary>
	/// Started only from the fault branch in Update, this pops goReady[3] the same way Go pops
	/// goReady[1].
	/// </summary>
	IEnumerator FalseStart(float fTime)
	{
		bool  FalseStart = false;

		if(!FalseStart)
		{
			float  fScaleDuration = 0.2f;
			Vector3  vActualRotation = new Vector3 (0, 0, 0);
			Vector3  vTargetAngle    = new Vector3 (0, 0, 20);

			Vector3  vActualSize = new Vector3 (0, 0, 0);
			Vector3  vTargetScale    = new Vector3 (3, 3, 3);

			float t = 0;
			//rotation and scale
			while (t < 1)
			{
				goReady[3].eulerAngles = Vector3.Lerp (vActualRotation, vTargetAngle, t);
				goReady[3].localScale = Vector3.Lerp (vActualSize, vTargetScale, t);

				yield return null;

				FalseStart = true;
				t += Time.deltaTime / fScaleDuration;
			}
			StartCoroutine(FalseStart2(0f));
		}
	}
	IEnumerator FalseStart2(float fTime)
	{
		bool  FalseStart2 = false;

		if(!FalseStart2)
		{
			float  fScaleDuration = 0.1f;
			Vector3  vActualRotation = new Vector3 (0, 0, 20);
			Vector3  vTargetAngle    = new Vector3 (0, 0, 0);
			Vector3  vActualSize = new Vector3 (3, 3, 3);
			// Unlike Go2, this settles at scale 1 rather than 0.5.
			Vector3  vTargetScale    = new Vector3 (1, 1, 1);

			float t = 0;
			//rotation and scale
			while (t < 1.5f)
			{
				goReady[3].eulerAngles = Vector3.Lerp (vActualRotation, vTargetAngle, t);
				goReady[3].localScale = Vector3.Lerp (vActualSize, vTargetScale, t);

				yield return null;

				FalseStart2 = true;
				t += Time.deltaTime / fScaleDuration;
			}
		}
	}
	#endregion
	#region Audio
	/// <summary>
	/// Runs at the top of Update, so flags set during one frame play on the next. Each flag is
	/// cleared or advanced before its clip is played, so each request sounds once.
	/// </summary>
	void AudioManager()
	{
		if(playReady == true)
		{
			playReady   = false;
			SoundManager.instance.PlaySingleAnnouncer(audioReady);
		}
		if(playGo == true)
		{
			playGo   = false;
			SoundManager.instance.PlaySingleAnnouncer(audioGo);
		}
		if(playFalse == 1)
		{
			playFalse++;
			SoundManager.instance.PlaySingle(audioFalse);
		}
	}
	#endregion
}
