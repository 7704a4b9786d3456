/*
 * Runs the hammer throw's start sequence. A click on the Start collider, seen through the GUI
 * camera, starts a timer that tweens the ready and go graphics in goReady, enables the pause
 * button, and sets isButtonReady and isGameGo. Each frame it also polls the HammerThrow_Triggers
 * on the Character-tagged object. Once that component reports a fault, this one plays the fault
 * graphic, sound and animation and sets fault and stopRunning on the HammerThrow_Input of this
 * GameObject. Update raises sound requests as flags, and AudioManager plays them at the start of
 * the next Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HammerThrow_Timer : MonoBehaviour {
    [Header("Character Animation Manager")]
    public CharacterAnimationManager animationManager;
    /// <summary>
    /// These counters are never reset. doOnce lets the ready step (below 1) and the go step (below
    /// 2) each run once, and faultOnce lets the fault tween and animation start once.
    /// </summary>
    private int doOnce, faultOnce;

    [Header("ReadyGame")]
    public bool isGameReady;
    public bool isButtonReady;
    public float fReadyTimer;
    /// <summary>
    /// Graphics by index: 0 is tweened by Ready, 1 by Go and 3 by FalseStart, while 2 is hidden
    /// when Start is clicked.
    /// </summary>
    public Transform[] goReady;
    public Collider pauseButtonCollider;

    [Header("TimerStart")]
    public bool isGameGo;
    public tk2dTextMesh tk2dTimer;

    [Header("GuiCamera")]
    private Ray rRay;
    private RaycastHit rHit;
    public Camera cGuiCam;

    [Header("StartEndGame")]
    public GameObject goStartLine;
    public bool isFalseStart;
    public bool isEndRun;

    [Header("Hammer Throw Mode")]
    public bool throwingPosition;
    public bool slowMoStart;

    [Header("DetectStartEnd")]
    private RaycastHit rHitStartEbd;
    [Range(0.0f, 100.0f)]
    public float iRayLine;
    private LayerMask lmIgnoreLayer;
    private int iIgnoreLayer;

    [Header("Player")]
    public Transform tPlayer;

    [Header("Audio")]
    public AudioClip audioReady;
    public AudioClip audioGo;
    public AudioClip audioFalse;
    /// <summary>
    /// One-shot sound requests consumed by AudioManager. playFalse counts fault frames so that its
    /// clip plays once.
    /// </summary>
    bool playReady, playGo;
    int playFalse;

    private GameObject triggerObject;
    // Use this for initialization
    void Start () {
        // The pause button stays disabled until the go step enables it.
        isButtonReady = false;
        isGameGo = false;
        pauseButtonCollider.enabled = false;
        fReadyTimer = 0.0f;
        cGuiCam = GameObject.FindWithTag("GuiCamera").GetComponent<Camera>();
        tk2dTimer = GameObject.FindWithTag("textDistance").GetComponent<tk2dTextMesh>();
        goStartLine = GameObject.FindWithTag("StartLine");
        isFalseStart = false;
        isEndRun = false;
        tPlayer = GameObject.FindWithTag("Character").transform;
        throwingPosition = false;
        slowMoStart = false;
        animationManager = GameObject.FindGameObjectWithTag("characterAnimation").GetComponent<CharacterAnimationManager>();
        triggerObject = GameObject.FindGameObjectWithTag("Character");

    }
	
	// Update is called once per frame
	void Update () {
        AudioManager();
        ///Player to Start Game
        rRay = cGuiCam.ScreenPointToRay(Input.mousePosition);
        // The ray from the mouse through the GUI camera reaches 100 units. Only a press in the
        // same frame on a Start-tagged collider begins the countdown.
        if (Physics.Raycast(rRay, out rHit, 100) && Input.GetMouseButtonDown(0)) //Detect & Select Start Button
        {
            if (rHit.collider.tag == "Start")
            {
                isGameReady = true;
                goReady[2].gameObject.SetActive(false);
            }
        }
        if (!isFalseStart)
        {
            if (isGameReady)
            {
                fReadyTimer += Time.deltaTime;
                // The ready window runs from 0.5 s to 2.2 s after Start is clicked. The countdown
                // pose, the ready call and its animation happen once, guarded by doOnce.
                if (fReadyTimer >= 0.5f && fReadyTimer <= 2.2f)
                {
                    if (doOnce < 1)
                    {
                        animationManager.getSet = true;
                        playReady = true;
                        doOnce++;
                        StartCoroutine(Ready(0));
                    }
                }
                // In the go window, 2.2 to 2.5 s, the announcer, pause button and Go tween start
                // once. The ready graphic, the start line and the isButtonReady and isGameGo flags
                // are set on every frame inside the window.
                if (fReadyTimer >= 2.2f && fReadyTimer <= 2.5f)
                {
                    if (doOnce < 2)
                    {
                        playGo = true;
                        pauseButtonCollider.enabled = true;
                        doOnce++;
                        StartCoroutine(Go(0));
                    }
                    goReady[0].gameObject.SetActive(false);
                    isButtonReady = true;
                    isGameGo = true;
                    goStartLine.SetActive(false);
                }
                // From 3 s the go graphic is hidden and isGameReady is cleared, so the else branch
                // zeroes the timer on the next frame. doOnce is not reset, so a later Start click
                // does not replay the announcer or the tweens.
                if (fReadyTimer >= 3.0f)
                {
                    goReady[1].gameObject.SetActive(false);
                    isGameReady = false;
                }
            }
            else
            {
                fReadyTimer = 0.0f;
            }
        }
        ///False Start
        if (triggerObject.GetComponent<HammerThrow_Triggers>().playFalse)
        {
            // While the trigger's flag is set, this block runs every frame. playFalse keeps
            // counting past 1 and fault and stopRunning are set again each frame, while faultOnce
            // limits the tween and animation to one start.
            playFalse++;
            if (faultOnce < 1) {
                StartCoroutine(FalseStart(0));
                animationManager.ht_fault = true;
                faultOnce++;
            }
            isButtonReady = false;
            GetComponent<HammerThrow_Input>().fault = true;
            GetComponent<HammerThrow_Input>().stopRunning = true;
        }
    }
    /// <summary>
    /// Example for the fault: playFalse becomes 1 late in frame N. Frame N+1 plays the clip and
    /// bumps it to 2, then Update makes it 3, so it never equals 1 again.
    /// </summary>
    void AudioManager()
    {
        if (playReady)
        {
            playReady = false;
            SoundManager.instance.PlaySingleAnnouncer(audioReady);
        }
        if (playGo)
        {
            playGo = false;
            SoundManager.instance.PlaySingleAnnouncer(audioGo);
        }
        if (playFalse == 1)
        {
            playFalse++;
            SoundManager.instance.PlaySingle(audioFalse);
        }
    }
    /// <summary>
    /// Every tween here follows one pattern: t grows by deltaTime / fScaleDuration and rotation and
    /// scale are lerped from start to target, so a loop to 1 lasts about fScaleDuration seconds.
    /// Ready takes graphic 0 from scale 0 to 1 and from 0 to 10 degrees about z in 0.2 s, then
    /// chains into Ready2.
    /// </summary>
    private IEnumerator Ready(float fTime)
    {
        bool isReady = false;
        if (!isReady)
        {
            float fScaleDuration = 0.2f;
            Vector3 vActualRotation = new Vector3(0.0f, 0.0f, 0.0f);
            Vector3 vTargetAngle = new Vector3(0.0f, 0.0f, 10.0f);
            Vector3 vActualSize = new Vector3(0.0f, 0.0f, 0.0f);
            Vector3 vTargetScale = new Vector3(1.0f, 1.0f, 1.0f);
            float t = 0.0f;
            while (t < 1.0f)
            {
                goReady[0].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[0].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                isReady = true;
                t += Time.deltaTime / fScaleDuration;
            }
            StartCoroutine(Ready2(0));
        }
    }
    /// <summary>
    /// Settles graphic 0 back to 0 degrees and half scale over 5 s.
    /// </summary>
    private IEnumerator Ready2(float fTime)
    {
        bool isReady2 = false;
        if (!isReady2)
        {
            float fScaleDuration = 5.0f;
            Vector3 vActualRotation = new Vector3(0.0f, 0.0f, 10.0f);
            Vector3 vTargetAngle = new Vector3(0.0f, 0.0f, 0.0f);
            Vector3 vActualSize = new Vector3(1.0f, 1.0f, 1.0f);
            Vector3 vTargetScale = new Vector3(0.5f, 0.5f, 0.5f);
            float t = 0.0f;
            while (t < 1.0f)
            {
                goReady[0].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[0].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                isReady2 = true;
                t += Time.deltaTime / fScaleDuration;
            }
        }
    } ///!- End
    /// <summary>
    /// Takes graphic 1 to triple size and 20 degrees in 0.2 s, then chains into Go2.
    /// </summary>
    private IEnumerator Go(float fTime)
    {
        bool isGo = false;
        if (!isGo)
        {
            float fScaleDuration = 0.2f;
            Vector3 vActualRotation = new Vector3(0.0f, 0.0f, 0.0f);
            Vector3 vTargetAngle = new Vector3(0.0f, 0.0f, 20.0f);
            Vector3 vActualSize = new Vector3(0.0f, 0.0f, 0.0f);
            Vector3 vTargetScale = new Vector3(3.0f, 3.0f, 3.0f);
            float t = 0.0f;
            while (t < 1.0f)
            {
                goReady[1].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[1].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                isGo = true;
                t += Time.deltaTime / fScaleDuration;
            }
            StartCoroutine(Go2(0));
        }
    }
    /// <summary>
    /// t runs to 1.5 at 0.1 s per unit, about 0.15 s in total. Vector3.Lerp clamps t to 1, so half
    /// scale is reached after about 0.1 s and held for the rest.
    /// </summary>
    private IEnumerator Go2(float fTime)
    {
        bool isGo2 = false;
        if (!isGo2)
        {
            float fScaleDuration = 0.1f;
            Vector3 vActualRotation = new Vector3(0.0f, 0.0f, 20.0f);
            Vector3 vTargetAngle = new Vector3(0.0f, 0.0f, 0.0f);
            Vector3 vActualSize = new Vector3(3.0f, 3.0f, 3.0f);
            Vector3 vTargetScale = new Vector3(0.5f, 0.5f, 0.5f);
            float t = 0.0f;
            while (t < 1.5f)
            {
                goReady[1].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[1].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                isGo2 = true;
                t += Time.deltaTime / fScaleDuration;
            }
        }
    } ///!- End

    /// <summary>
    /// Applies the same tween as Go to graphic 3, then chains into FalseStart2.
    /// </summary>
    private IEnumerator FalseStart(float fTime)
    {
        bool FalseStart = false;
        if (!FalseStart)
        {
            float fScaleDuration = 0.2f;
            Vector3 vActualRotation = new Vector3(0.0f, 0.0f, 0.0f);
            Vector3 vTargetAngle = new Vector3(0.0f, 0.0f, 20.0f);
            Vector3 vActualSize = new Vector3(0.0f, 0.0f, 0.0f);
            Vector3 vTargetScale = new Vector3(3.0f, 3.0f, 3.0f);
            float t = 0.0f;
            while (t < 1.0f)
            {
                goReady[3].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[3].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                FalseStart = true; t += Time.deltaTime / fScaleDuration;
            }
            StartCoroutine(FalseStart2(0));
        }
    }
    /// <summary>
    /// Shrinks graphic 3 to scale 1 the same way Go2 does. hideNow is set inside the loop, which
    /// always runs at least once because t starts at 0.
    /// </summary>
    private IEnumerator FalseStart2(float fTime)
    {
        bool FalseStart2 = false, hideNow = false;
        if (!FalseStart2)
        {
            float fScaleDuration = 0.1f;
            Vector3 vActualRotation = new Vector3(0.0f, 0.0f, 20.0f);
            Vector3 vTargetAngle = new Vector3(0.0f, 0.0f, 0.0f);
            Vector3 vActualSize = new Vector3(3.0f, 3.0f, 3.0f);
            Vector3 vTargetScale = new Vector3(1.0f, 1.0f, 1.0f);
            float t = 0.0f;
            while (t < 1.5f)
            {
                goReady[3].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[3].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                FalseStart2 = true;
                hideNow = true;
                t += Time.deltaTime / fScaleDuration;
            }
        }
        // Graphic 3 is hidden one second after its shrink finishes.
        if (hideNow)
        {
            yield return new WaitForSeconds(1.0F);
            goReady[3].gameObject.SetActive(false);
        }
    } ///!- End
}
