/*
 * Turns alternating presses on two on-screen power buttons into run power for a javelin run-up.
 * Each frame Update first plays any queued button sound. runMechanism then reads the timer
 * component's flags and applies mouse or touch input, where each accepted press adds fPower to
 * fCurPower. It clamps the power, sorts it into one of five tiers that pick the decay rate and run
 * value, moves the power bar and decays the power. animationUpdate then asks the character to jog
 * and then run as power rises. Start must find every tagged object first, because every later step
 * dereferences them.
 */
using UnityEngine;

public class Control_JavelinRunScript : MonoBehaviour
{
    [Header("Character Animation Manager")]
    public CharacterAnimationManager animationManager;
    /// <summary>
    /// Counts the animation requests made by animationUpdate: jog is requested only while it is 0,
    /// and run only while it is below 2.
    /// </summary>
    int doOnce;

    [Header("PowerStart")]
    /// <summary>
    /// Start run get power
    /// </summary>
    public bool isPower;

    [Header("ButtonPower")]
    /// <summary>
    /// Control button behavior
    /// </summary>
    private bool isPressed;
    /// <summary>
    /// isPressed and isPressed2 stop the touch code from counting the same button twice in a row.
    /// Pressing one sets its own flag and clears the other's, so power only grows when the player
    /// alternates buttons.
    /// </summary>
    private bool isPressed2;
    /// <summary>
    /// For Get Object or sprite2d add in gameobject
    /// </summary>
    public GameObject[] goPowerButton;
    /// <summary>
    /// Start writes indices 0 and 1 of both arrays, so they must already hold at least two slots.
    /// Index 0 is the PowerButton object and index 1 is the PowerButton2 object.
    /// </summary>
    public tk2dSprite[] tk2dPowerButton;

    [Header("Power")]
    /// <summary>
    /// Total power += when touch
    /// </summary>
    public float fCurPower;
    /// <summary>
    /// "-=" when not touch
    /// </summary>
    public float fCurMinusPower;
    /// <summary>
    /// Amount Power -=
    /// </summary>
    [Range(0,100)]
    public float fPower;
    /// <summary>
    /// Decay rate per tier; runMechanism reads indices 0 to 3, so tiers 1 to 4 each have their own
    /// rate.
    /// </summary>
    [Range(0,100)]
    public float[] fMinusPower;
    /// <summary>
    /// Current tier, 1 to 5 once power has been active. It is 0 until then, which makes the run
    /// switch choose a run value of 0.
    /// </summary>
    public int iCurPower;

    [Header("PowerBuildUp")]
    /// <summary>
    /// For amount power limit +=
    /// </summary>
    [Range(0, 100)]
    public float[] fPowerBuld;
    /// <summary>
    /// fPowerBuld[0..3] are the upper bounds of tiers 1 to 4, compared against half of fCurPower.
    /// fPowerBuld[4] only supplies fCurPowerBuild for tier 5, so the array needs five entries.
    /// </summary>
    public float fCurPowerBuild;

    [Header("PowerBar")]
    /// <summary>
    /// For PowerBar
    /// </summary>
    [Range(0,100)]
    public float[] fLimit;
    /// <summary>
    /// Moved between tStartEnd[0] and tStartEnd[1] each frame. fLimit[0] and fLimit[1] are the
    /// floor and ceiling applied to fCurPower while power is active.
    /// </summary>
    private Transform tPowerBar;
    public System.Collections.Generic.List<Transform> tStartEnd;
    /// <summary>
    /// Half of fCurPower; it drives both the bar position and the tier choice, e.g. fCurPower 60
    /// gives 30.
    /// </summary>
    private float iPercentPowerBar;

    [Header("PowerRun")]
    private int iPowerRun;
    /// <summary>
    /// For control power to run
    /// </summary>
    public float fPowerRun;
    /// <summary>
    /// Cur power use for run
    /// </summary>
    [Range(100,200)]
    public float[] fCurPowerRun;

    [Header("GuiCamera")]
    private Ray rRay;
    private RaycastHit rHit;
    public Camera cGuiCam;

    [Header("ButtonReady")]
    /// <summary>
    /// Fault start, Call timer script
    /// </summary>
    public bool isFalseStartAnim;
    /// <summary>
    /// Run Character Animation If end run
    /// </summary>
    public bool isEndRunAnim;
    /// <summary>
    /// Call Timer Script
    /// </summary>
    public Control_JavelinTimerScript sButtonReady;

    [Header("Audio")]
    private int isButtonRun;
    /// <summary>
    /// Sound counters: a press raises the counter, and AudioManager plays the clip when it reads
    /// exactly 1 and bumps it to 2. Further increments stay silent until the counter is reset to 0.
    /// </summary>
    private int isButtonRun2;
    /// <summary>
    /// Run Sound
    /// </summary>
    public AudioClip aButtonRun;
    public AudioClip aButtonRun2;

    [Header("MobileTouch")]
    private Touch tTouch;
    int iTouch;
    int onceOnly;

    // Use this for initialization
    void Start()
    {
        // Index 0 must be the start marker and index 1 the end marker, since the bar is
        // interpolated from the first towards the second.
        tStartEnd = new System.Collections.Generic.List<Transform>()  // adds to the list, allows a different number or variables to be tied with the class
        {
            GameObject.Find("PowerBar_Start").transform,
            GameObject.Find("PowerBar_End").transform
        };
        isPower = false;
        iCurPower = 0;

        // These lines fill slots in arrays that already exist, so an array shorter than two throws
        // here.
        goPowerButton[0] = GameObject.FindWithTag("PowerButton");
        goPowerButton[1] = GameObject.FindWithTag("PowerButton2");
        tk2dPowerButton[0] = GameObject.FindWithTag("PowerButton").GetComponent<tk2dSprite>();
        tk2dPowerButton[1] = GameObject.FindWithTag("PowerButton2").GetComponent<tk2dSprite>();
        cGuiCam = GameObject.FindWithTag("GuiCamera").GetComponent<Camera>();

        tPowerBar = GameObject.FindWithTag("PowerBar").transform;
        // Puts the bar back at the start marker so it begins empty before any power is added.
        tPowerBar.position = tStartEnd[0].position;

        // The timer component comes from the GameManager-tagged object; its isButtonReady,
        // isFalseStart and isEndRun flags gate all input in runMechanism.
        sButtonReady = GameObject.FindWithTag("GameManager").GetComponent<Control_JavelinTimerScript>();
        isFalseStartAnim = false;
        isEndRunAnim = false;

        isPressed = false;
        isPressed2 = false;

       // characterAnimation
        animationManager = GameObject.FindGameObjectWithTag("characterAnimation").GetComponent<CharacterAnimationManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // AudioManager runs before input is read, so a sound queued by a press in this frame plays
        // on the next frame.
        AudioManager();
        runMechanism();
        animationUpdate();
    }

    #region JavelinRunPower
    /// <summary>
    /// Power bar mechanism and press to run
    /// </summary>
    void runMechanism()
    {
        //For percentage amount power -=
        iPercentPowerBar = fCurPower / 2;

        //Lerp Transform to make power bar move as percentage
        tPowerBar.position = Vector3.Lerp(tStartEnd[0].position, tStartEnd[1].position, iPercentPowerBar * Time.fixedDeltaTime);

        // Input is read further down this method, so this check sees the isPower state left by
        // earlier frames.
        if (isPower)
        {

            //Limit CurPower
            if (fCurPower >= fLimit[1])
            {
                // Clamping only happens while isPower is set; outside it, the decay at the end of
                // this method keeps lowering fCurPower with no floor.
                fCurPower = fLimit[1];
            }
            if(fCurPower <= fLimit[0])
            {
                fCurPower = fLimit[0];
            }

            //Condition percentage power bar
            if (iPercentPowerBar <= fPowerBuld[0])
            {
                fCurPowerBuild = fPowerBuld[0];
                fCurMinusPower = fMinusPower[0];

                iCurPower = 1;
            }
            // Bounds overlap, so a value exactly on a threshold matches two checks and the later
            // one wins. With fPowerBuld[0] at 10, a value of 10 ends in tier 2. With bounds 10,
            // 20, 30, 40, fCurPower 50 gives 25 and tier 3.
            if (iPercentPowerBar >= fPowerBuld[0] && iPercentPowerBar <= fPowerBuld[1])
            {
                fCurPowerBuild = fPowerBuld[1];
                fCurMinusPower = fMinusPower[1];

                iCurPower = 2;
            }
            if (iPercentPowerBar >= fPowerBuld[1] && iPercentPowerBar <= fPowerBuld[2])
            {
                fCurPowerBuild = fPowerBuld[2];
                fCurMinusPower = fMinusPower[2];

                iCurPower = 3;
            }
            if (iPercentPowerBar >= fPowerBuld[2] && iPercentPowerBar <= fPowerBuld[3])
            {
                fCurPowerBuild = fPowerBuld[3];
                fCurMinusPower = fMinusPower[3];

                iCurPower = 4;
            }
            // Tier 5 does not update fCurMinusPower, so the tier-4 decay rate stays in effect.
            if (iPercentPowerBar >= fPowerBuld[3])
            {
                fCurPowerBuild = fPowerBuld[4];

                iCurPower = 5;
            }
        }
        //Run Fault or EndRun Animation
        else
        {
            // These flags are copied only while no power is active, and nothing in this class
            // clears them, so once set they stay set.
            if (sButtonReady.isFalseStart)
            {
                isFalseStartAnim = true;
            }
            if (sButtonReady.isEndRun)
            {
                isEndRunAnim = true;
            }
        }

        //For finger to touch G-UI Object
        rRay = cGuiCam.ScreenPointToRay(Input.mousePosition);

        //Control
        if (sButtonReady.isButtonReady && !sButtonReady.isFalseStart && !sButtonReady.isEndRun)
        {
            //Control to mouse
            if (PlatformDefines.isPC)
            {
                // PlatformDefines.isPC chooses the input path, so only mouse or touch is read in a
                // given frame.
                inputMouse();
            }

            //Control to touch
            else
            {
                inputTouch();
            }
        }
        else
        {
            // When the timer disallows input (before Go, after a false start or at the end line),
            // power stops being active, which also stops the tier update on the next frame.
            isPower = false;
        }

        //Additional Power Cur to run
        if (!GetComponent<Control_JavelinTimerScript>().throwingPosition)
        {
            // Decay scales with frame time: at fCurMinusPower 10 and 60 fps, each frame removes
            // about 0.17. Once throwingPosition on this object turns true, both the decay and the
            // tier copy stop, so the run value stays at the last tier reached.
            fCurPower -= fCurMinusPower * Time.deltaTime;

            iPowerRun = iCurPower;
        }

        // Maps the tier to a run value from fCurPowerRun, which needs five entries; tier 0 (no
        // power yet) gives 0.
        switch (iPowerRun)
        {
            case 1:
                fPowerRun = fCurPowerRun[0];
                break;

            case 2:
                fPowerRun = fCurPowerRun[1];
                break;

            case 3:
                fPowerRun = fCurPowerRun[2];
                break;
            case 4:
                fPowerRun = fCurPowerRun[3];
                break;
            case 5:
                fPowerRun = fCurPowerRun[4];
                break;
            default:
                fPowerRun = 0;
                break;
        }
    }
    #endregion

    void AudioManager()
    {
        // A counter at exactly 1 plays once. With the mouse held on a button it reaches 1, the
        // next frame plays the clip and bumps it to 2, and further holding raises it without
        // replaying.
        if (isButtonRun == 1)
        {
            SoundManager.instance.PlaySingle(aButtonRun);
            isButtonRun++;
        }
        if (isButtonRun2 == 1)
        {
            SoundManager.instance.PlaySingle(aButtonRun2);
            isButtonRun2++;
        }
    }

    void animationUpdate()
    {
        // Thresholds use raw fCurPower: 10 requests jog, 25 requests run, and exactly 0 or 20
        // requests neither. If power first appears above 20, run is requested twice and doOnce
        // passes the jog stage, so jog is never requested.
        if (fCurPower > 0 && fCurPower < 20)
        {
            if (doOnce < 1)
            {
                animationManager.jog = true;
                doOnce++;
            }
        }
        else if (fCurPower > 20)
        {
            if (doOnce < 2)
            {
                animationManager.run = true;
                doOnce++;
            }
        }
    }

    #region TouchMethod
    /// <summary>
    /// Mobile input control
    /// </summary>
    void inputTouch()
    {
        // Touches are scanned in order, and each pass can run both blocks below: one reacts to a
        // moving finger and one to a new finger.
        int iTouchCount = Input.touchCount;

        for (int i = 0; i < iTouchCount; i++)
        {
            // The Moved-phase block only applies with exactly one finger down, letting a single
            // finger slide from one button onto the other to score.
            if (Input.touchCount == 1)
            {
                tTouch = Input.GetTouch(i);
                iTouch = tTouch.fingerId;
                rRay = cGuiCam.ScreenPointToRay(tTouch.position);
                if (Physics.Raycast(rRay, out rHit, float.PositiveInfinity))
                {
                    //Get Power Button Touch Phase moved
                    if (rHit.collider.tag == "PowerButton" && tTouch.fingerId == iTouch && !isPressed && tTouch.phase == TouchPhase.Moved && tTouch.fingerId == iTouch)
                    {
                        // Switching buttons resets the other button's sound counter so its clip
                        // can play again on its next press.
                        isButtonRun2 = 0;
                        isButtonRun++;
                        isPower = true;
                        fCurPower += fPower;
                        // Turning off this button's collider and turning on the other's means the
                        // next raycast can only hit the other button. The pressed button is dimmed
                        // to half alpha and shrunk to 0.6, while the other returns to full alpha
                        // at 0.8.
                        goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
                        goPowerButton[1].GetComponent<BoxCollider>().enabled = true;
                        isPressed = true;
                        isPressed2 = false;
                        tk2dPowerButton[0].color = new Color(1, 1, 1, 0.5f);
                        tk2dPowerButton[1].color = new Color(1, 1, 1, 1);

                        tk2dPowerButton[0].scale = new Vector3(0.6f, 0.6f, 0.6f);
                        tk2dPowerButton[1].scale = new Vector3(0.8f, 0.8f, 0.8f);
                        if (onceOnly<1)
                        {
                            // Sets the medal bar flag on the Javelin_ScoreBoard of this same
                            // GameObject on each accepted press.
                            GetComponent<Javelin_ScoreBoard>().moveMedalBar = true;
                        }

                    }
                    //Get Power2 Button Touch Phase moved
                    if (rHit.collider.tag == "PowerButton2" && tTouch.fingerId == iTouch && !isPressed2 && tTouch.phase == TouchPhase.Moved && tTouch.fingerId == iTouch)
                    {
                        isButtonRun = 0;
                        isButtonRun2++;
                        isPower = true;
                        fCurPower += fPower;
                        goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
                        goPowerButton[1].GetComponent<BoxCollider>().enabled = false;
                        isPressed = false;
                        isPressed2 = true;
                        tk2dPowerButton[0].color = new Color(1, 1, 1, 1);
                        tk2dPowerButton[1].color = new Color(1, 1, 1, 0.5f);

                        tk2dPowerButton[0].scale = new Vector3(0.8f, 0.8f, 0.8f);
                        tk2dPowerButton[1].scale = new Vector3(0.6f, 0.6f, 0.6f);
                        if (onceOnly < 1)
                        {
                            GetComponent<Javelin_ScoreBoard>().moveMedalBar = true;
                        }
                    }
                }
            }
            //Touch Press
            if (Input.touchCount > 0 && Input.touchCount < 3)
            {           
                // The Began-phase block accepts one or two fingers, so two fingers can tap the
                // buttons in turn; it has the same effect as the Moved block, but on a touch's
                // first frame.
                tTouch = Input.GetTouch(i);
                iTouch = tTouch.fingerId;
                rRay = cGuiCam.ScreenPointToRay(tTouch.position);
                if (Physics.Raycast(rRay, out rHit, float.PositiveInfinity))
                {
                    if (rHit.collider.tag == "PowerButton" && tTouch.fingerId == iTouch && !isPressed && tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch)
                    {
                        isButtonRun2 = 0;
                        isButtonRun++;
                        isPower = true;
                        fCurPower += fPower;
                        goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
                        goPowerButton[1].GetComponent<BoxCollider>().enabled = true;
                        isPressed = true;
                        isPressed2 = false;
                        tk2dPowerButton[0].color = new Color(1, 1, 1, 0.5f);
                        tk2dPowerButton[1].color = new Color(1, 1, 1, 1);

                        tk2dPowerButton[0].scale = new Vector3(0.6f, 0.6f, 0.6f);
                        tk2dPowerButton[1].scale = new Vector3(0.8f, 0.8f, 0.8f);
                        if (onceOnly < 1)
                        {
                            GetComponent<Javelin_ScoreBoard>().moveMedalBar = true;
                        }

                    }
                    // Mirror of the block above for the second button, with the colliders, flags
                    // and visuals swapped.
                    if (rHit.collider.tag == "PowerButton2" && tTouch.fingerId == iTouch && !isPressed2 && tTouch.phase == TouchPhase.Began && tTouch.fingerId == iTouch)
                    {
                        isButtonRun = 0;
                        isButtonRun2++;
                        isPower = true;
                        fCurPower += fPower;
                        goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
                        goPowerButton[1].GetComponent<BoxCollider>().enabled = false;
                        isPressed = false;
                        isPressed2 = true;
                        tk2dPowerButton[0].color = new Color(1, 1, 1, 1);
                        tk2dPowerButton[1].color = new Color(1, 1, 1, 0.5f);

                        tk2dPowerButton[0].scale = new Vector3(0.8f, 0.8f, 0.8f);
                        tk2dPowerButton[1].scale = new Vector3(0.6f, 0.6f, 0.6f);
                        if (onceOnly < 1)
                        {
                            GetComponent<Javelin_ScoreBoard>().moveMedalBar = true;
                        }
                    }
                }
            }
        }
    }
    #endregion
    #region MouseMethod
    /// <summary>
    /// For pc input control
    /// </summary>
    void inputMouse()
    {
        // Uses the mouse ray built in runMechanism, limited to 100 units, while the touch rays
        // have no length limit.
        if (Physics.Raycast(rRay, out rHit, 100))
        {
            if (Input.GetMouseButton(0))
            {
                //Get Power Button Press
                if (rHit.collider.tag == "PowerButton")
                {
                    // There is no isPressed check here, so the collider switch alone limits
                    // scoring. After a press the held button's collider is off, and the other
                    // button is hit only when the pointer moves onto it.
                    isButtonRun++;
                    isPower = true;
                    //Add Amount when touching the button
                    fCurPower += fPower;
                    goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
                    goPowerButton[1].GetComponent<BoxCollider>().enabled = true;
                    tk2dPowerButton[0].color = new Color(1, 1, 1, 0.5f);
                    tk2dPowerButton[1].color = new Color(1, 1, 1, 1);

                    tk2dPowerButton[0].scale = new Vector3(0.6f, 0.6f, 0.6f);
                    // Mouse mode enlarges the idle button to 0.7 instead of the 0.8 used for
                    // touch.
                    tk2dPowerButton[1].scale = new Vector3(0.7f, 0.7f, 0.7f);
                    if (onceOnly < 1)
                    {
                        GetComponent<Javelin_ScoreBoard>().moveMedalBar = true;
                    }
                }
                if (rHit.collider.tag == "PowerButton2")
                {
                    isButtonRun2++;
                    isPower = true;
                    //Add Amount when touching the button
                    fCurPower += fPower;
                    goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
                    goPowerButton[1].GetComponent<BoxCollider>().enabled = false;
                    tk2dPowerButton[0].color = new Color(1, 1, 1, 1);
                    tk2dPowerButton[1].color = new Color(1, 1, 1, 0.5f);

                    tk2dPowerButton[0].scale = new Vector3(0.7f, 0.7f, 0.7f);
                    tk2dPowerButton[1].scale = new Vector3(0.6f, 0.6f, 0.6f);
                    if (onceOnly < 1)
                    {
                        GetComponent<Javelin_ScoreBoard>().moveMedalBar = true;
                    }
                }
            }
        }
        else
        {
            // Counters reset only when the ray hits no collider, so a button sound can replay
            // after the pointer leaves all colliders.
            isButtonRun = 0;
            isButtonRun2 = 0;
        }
    }
    #endregion
}
