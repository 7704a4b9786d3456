/*
 * Runs the start and finish of the javelin run-up. Clicking the Start object begins a ready timer.
 * Between 0.5 and 2.2 seconds it plays the Ready sound and pop animation. From 2.2 seconds it
 * opens input through isButtonReady, starts the run timer and hides the start line, and at 3
 * seconds it hides the Go graphic and stops counting. Every frame it also casts a short ray ahead
 * of the player: an EndLine hit ends the run, and a faultLine hit blocks input and stops the
 * runner. The run script reads isButtonReady, isFalseStart, isEndRun and throwingPosition from
 * here.
 */
using UnityEngine;
using System.Collections;

public class Control_JavelinTimerScript : MonoBehaviour
{
    [Header("Character Animation Manager")]
    public CharacterAnimationManager animationManager;
    /// <summary>
    /// doOnce counts the countdown stages (Ready, then Go) so each fires once; faultOnce does the
    /// same for the false-start reaction.
    /// </summary>
    int doOnce;
    int faultOnce;

    [Header("ReadyGame")]
    /// <summary>
    /// Game Ready and GUIImage anim
    /// </summary>
    public bool isGameReady;
    /// <summary>
    /// For run script power input
    /// </summary>
    public bool isButtonReady;
    public float fReadyTimer;
    /// <summary>
    /// Slots as used in this class: 0 is the Ready graphic, 1 the Go graphic, 2 the object hidden
    /// when Start is clicked, and 3 the false-start graphic. The array needs four entries.
    /// </summary>
    public Transform[] goReady;
    /// <summary>
    /// To control pause button cannot press at Ready time
    /// </summary>
    public Collider pauseButtonCollider;

    [Header("TimerStart")]
    /// <summary>
    /// Touch go button action
    /// </summary>
    public bool isGameGo;
    public float fTimer;
    /// <summary>
    /// Shows the run time, but it is only written while the run is going, so it keeps the last
    /// value after the run ends even though fTimer resets.
    /// </summary>
    public tk2dTextMesh tk2dTimer;

    [Header("GuiCamera")]
    private Ray rRay;
    private RaycastHit rHit;
    public Camera cGuiCam;

    [Header("StartEndGame")]
    public GameObject goStarLine;
    /// <summary>
    /// If plyaer cross the fault line
    /// </summary>
    public bool isFalseStart;
    /// <summary>
    /// If player cross the end line
    /// </summary>
    public bool isEndRun;

    [Header("JavelinMode")]
    public bool throwingPosition;
    public bool slowMoStart;

    [Header("DetectStartEnd")]
    private RaycastHit rHitStartEbd;
    [Range(0,100)]
    public float iRayLine;
    /// <summary>
    /// Rebuilt each frame in Update as a mask of every layer except layer 10.
    /// </summary>
    private LayerMask lmIgnoreLayer;
    private int iIgnoreLayer;

    [Header("Player")]
    public Transform tPlayer;

    [Header("Audio")]
    public AudioClip audioReady;
    public AudioClip audioGo;
    public AudioClip audioFalse;

    private bool playReady;
    private bool playGo;
    /// <summary>
    /// Raised every frame the fault line is hit; AudioManager plays the buzzer only when it equals
    /// 1, so the buzzer sounds once.
    /// </summary>
    private int playFalse;
    
    void Start()
    {
        isButtonReady = false;
        isGameGo = false;
        // The pause button stays unclickable until the Go stage turns its collider back on.
        pauseButtonCollider.enabled = false;

        fReadyTimer = 0;
        fTimer = 0;

        cGuiCam = GameObject.FindWithTag("GuiCamera").GetComponent<Camera>();
        tk2dTimer = GameObject.FindWithTag("textDistance").GetComponent<tk2dTextMesh>();
        goStarLine = GameObject.FindWithTag("StartLine");
        isFalseStart = false;
        isEndRun = false;

        //Player
        tPlayer = GameObject.FindWithTag("Character").transform;

        //Check Default Throwing_Position
        throwingPosition = false;

        //Check Slowmo Start
        slowMoStart = false;

        //characterAnimation
        animationManager = GameObject.FindGameObjectWithTag("characterAnimation").GetComponent<CharacterAnimationManager>();
    }
  
    void Update()
    {
        AudioManager();
        // This mouse ray serves only the Start click and reaches 100 units.
        rRay = cGuiCam.ScreenPointToRay(Input.mousePosition);

        //Input Control -When Press start game, the ready countdown begins
        if(Physics.Raycast(rRay, out rHit, 100))
        {
            if (Input.GetMouseButtonDown(0) && rHit.collider.tag == "Start")
            {
                isGameReady = true;
                //Disable transparent black GUITexture Color Image
                goReady[2].gameObject.SetActive(false);
            }
        }
        
        //Count down 3,2,1
        if (!isFalseStart)
        {
            // While a false start is flagged the countdown is frozen: fReadyTimer neither advances
            // nor resets.
            if (isGameReady)
            {
                // At 60 fps, Ready fires about 30 frames after the click and Go about 132 frames
                // after.
                fReadyTimer += Time.deltaTime;

                // These windows are checked every frame; doOnce lets the flags and the Ready and Go
                // coroutines fire a single time.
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

                if (fReadyTimer >= 2.2f && fReadyTimer <= 2.5f)
                {
                    if (doOnce < 2)
                    {
                        playGo = true;
                        pauseButtonCollider.enabled = true;
                        doOnce++;
                        StartCoroutine(Go(0));
                    }
                    // These lines repeat every frame inside the 2.2 to 2.5 second window; only the
                    // sound, the pause collider and the Go coroutine are guarded by doOnce.
                    goReady[0].gameObject.SetActive(false);
                    isButtonReady = true;
                    isGameGo = true;
                    goStarLine.SetActive(false);
                }
                if (fReadyTimer >= 3)
                {
                    goReady[1].gameObject.SetActive(false);
                    // Clearing isGameReady makes the else branch zero fReadyTimer on the next
                    // frame. doOnce stays at 2, so a later Start click would not replay Ready or
                    // Go.
                    isGameReady = false;
                }
            }
            else
            {
                fReadyTimer = 0;
            }
        }

        //Running Time
        if (isGameGo && !isEndRun)
        {
            // Three decimals: 4.2 seconds shows as "4.200s". fTimer returns to 0 in any frame the
            // run is not going.
            fTimer += Time.deltaTime;

            tk2dTimer.text = string.Format("{0:0.000}s", fTimer);
            tk2dTimer.Commit();
        }
        else
        {
            fTimer = 0;
        }

        //Detect StartLine sbtraight n cetain idstance
        Vector3 fwardDir = tPlayer.TransformDirection(Vector3.right * iRayLine);

        // 1 << 10 is the bit for layer 10; inverting it lets the ray hit every layer but that one.
        iIgnoreLayer = 1 << 10;
        lmIgnoreLayer = ~iIgnoreLayer;

        // The direction is the player's local right axis scaled by iRayLine, and the ray length is
        // also iRayLine, so iRayLine 5 detects lines within 5 units ahead.
        if (Physics.Raycast(tPlayer.position, fwardDir, out rHitStartEbd, iRayLine, lmIgnoreLayer))
        {
            //Detect End
            if (rHitStartEbd.collider.tag  == "EndLine")
            {
                // isEndRun also stops the run timer above and makes the run script drop power.
                isEndRun = true;
                isButtonReady = false;

            }
            //Detect False Start Calls Buzzer Sound
            if (rHitStartEbd.collider.tag == "faultLine")
            {
                playFalse++;
                if (faultOnce < 1)
                {
                    StartCoroutine(FalseStart(0));
                    animationManager.fault = true;
                    faultOnce++;
                }
                // Input stays blocked, and Javelin_Input on this object is told to fault and stop
                // running, in every frame the ray touches the line.
                isButtonReady = false;
                GetComponent<Javelin_Input>().fault = true;
                GetComponent<Javelin_Input>().stopRunning = true;
            }
        }
    }

    void AudioManager()
    {
        // One-shot flags are cleared before playing; since this runs at the top of Update, a sound
        // queued in one frame plays in the next.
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

    #region AnimationTimerGUIAss
    /// <summary>
    /// 3s, 2s, 1s Animation Ready GUI Assets
    /// </summary>
    IEnumerator Ready(float fTime)
    {
        //Set triggered
        bool isReady = false;

        if (!isReady)
        {
            //For Scale Up
            float fScaleDuration = .2f;

            //Rotation
            Vector3 vActualRotation = new Vector3(0, 0, 0);
            Vector3 vTargetAngle = new Vector3(0, 0, 10);

            //Scale
            Vector3 vActualSize = new Vector3(0, 0, 0);
            Vector3 vTargetScale = new Vector3(1f, 1f, 1f);

            float t = 0;
            
            // t goes from 0 to 1 over fScaleDuration seconds, for example 0.2 s at 60 fps is about
            // 12 frames. Ready2 starts once the pop is done.
            while (t < 1)
            {
                goReady[0].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[0].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                isReady = true;
                t += Time.deltaTime / (fScaleDuration);
            }
            // Hands over to Ready2 once the pop reaches full size.
            StartCoroutine(Ready2(0));
        }
    }
    #region OvershootControl
    /// <summary>
    /// To Overshoot
    /// </summary>
    IEnumerator Ready2(float fTime)
    {
        bool isReady2 = false;

        if (!isReady2)
        {
            // Eases the graphic back from scale 1 and 10 degrees to scale 0.5 and 0 degrees over 5
            // seconds. goReady[0] is deactivated at 2.2 seconds, so most of this ease runs on a
            // hidden object.
            float fScaleDuration = 5;
            
            Vector3 vActualRotation = new Vector3(0, 0, 10);
            Vector3 vTargetAngle = new Vector3(0, 0, 0);

            Vector3 vActualSize = new Vector3(1, 1, 1);
            Vector3 vTargetScale = new Vector3(.5f, .5f, .5f);

            float t = 0;

            while (t < 1)
            {
                goReady[0].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[0].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                isReady2 = true;
                t += Time.deltaTime / (fScaleDuration);
            }
        }
    }
    #endregion

    /// <summary>
    /// Go Animation Assets
    /// </summary>
    IEnumerator Go(float fTime)
    {
        bool isGo = false;

        if (!isGo)
        {
            // Pops goReady[1] from nothing to scale 3 with a 20 degree tilt over 0.2 seconds, then
            // Go2 settles it.
            float fScaleDuration = .2f;

            Vector3 vActualRotation = new Vector3(0, 0, 0);
            Vector3 vTargetAngle = new Vector3(0, 0, 20);

            Vector3 vActualSize = new Vector3(0, 0, 0);
            Vector3 vTargetScale = new Vector3(3, 3, 3);

            float t = 0;

            while (t < 1)
            {
                goReady[1].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[1].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                isGo = true;
                t += Time.deltaTime / (fScaleDuration);
            }
            StartCoroutine(Go2(0));
        }
    }
    #region OvershootControl
    IEnumerator Go2(float fTime)
    {
        bool isGo2 = false;

        if (!isGo2)
        {
            float fScaleDuration = .1f;

            Vector3 vActualRotation = new Vector3(0, 0, 20);
            Vector3 vTargetAngle = new Vector3(0, 0, 0);

            Vector3 vActualSize = new Vector3(3, 3, 3);
            Vector3 vTargetScale = new Vector3(.5f, .5f, .5f);

            float t = 0;

            // t climbs to 1.5 at 0.1 seconds per unit, so the loop lasts about 0.15 seconds.
            // Vector3.Lerp clamps t at 1, so the graphic reaches scale 0.5 and 0 degrees after 0.1
            // seconds and holds there.
            while (t < 1.5f)
            {
                goReady[1].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[1].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                isGo2 = true;
                t += Time.deltaTime / (fScaleDuration);
            }
        }
    }
    #endregion

    /// <summary>
    /// False Start Anumation Assets
    /// </summary>
    IEnumerator FalseStart(float fTime)
    {
        bool FalseStart = false;

        if (!FalseStart)
        {
            // Same pop as Go, but on goReady[3]; FalseStart2 then settles it to scale 1 instead of
            // 0.5.
            float fScaleDuration = .2f;

            Vector3 vActualRotation = new Vector3(0, 0, 0);
            Vector3 vTargetAngle = new Vector3(0, 0, 20);

            Vector3 vActualSize = new Vector3(0, 0, 0);
            Vector3 vTargetScale = new Vector3(3, 3, 3);

            float t = 0;

            while (t < 1)
            {
                goReady[3].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[3].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                FalseStart = true;
                t += Time.deltaTime / (fScaleDuration);
            }
            StartCoroutine(FalseStart2(0));
        }
    }
    #region OvershootControl
    IEnumerator FalseStart2(float fTime)
    {
        bool FalseStart2 = false;

        if (!FalseStart2)
        {
            float fScaleDuration = .1f;

            Vector3 vActualRotation = new Vector3(0, 0, 20);
            Vector3 vTargetAngle = new Vector3(0, 0, 0);

            Vector3 vActualSize = new Vector3(3, 3, 3);
            Vector3 vTargetScale = new Vector3(1, 1, 1);

            float t = 0;

            // Same 0.15 second loop as Go2, with the end pose reached after 0.1 seconds and held
            // for the rest.
            while (t < 1.5f)
            {
                goReady[3].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
                goReady[3].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
                yield return null;
                FalseStart2 = true;
                t += Time.deltaTime / (fScaleDuration);
            }
        }
    }
    #endregion
    #endregion
}
