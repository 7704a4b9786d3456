/*
 * Drives an opponent runner along its local x axis at a speed rolled once in Start. The roll
 * depends on the value MedalScript.instance.getMedals returns and on whether the race has hurdles.
 * Each frame Update plays pending sounds, casts a forward ray for the finish line, moves the
 * runner, and copies the rolled speed in while the Control_Timer's isAlienGo is set. In hurdle
 * races, further rays find hurdles and the floor, and the vertical velocity in iGravity drives
 * jump, fall and landing by setting flags on the CharacterAnimationManager. After the finish line
 * the runner slows to a stop.
 */
using UnityEngine;

public class AI_Dash : MonoBehaviour {
    [Header("AnimationState")]
    public CharacterAnimationManager sAnimationAlienManager;
    /// <summary>
    /// Set on the first frame a forward ray touches a hurdle, so the hit sound and hit animation
    /// fire once. It blocks new jumps while set and is cleared only when a forward ray next hits a
    /// collider that is not a hurdle.
    /// </summary>
    public bool isHitHurdle;
    public int iAdd;

    [Header("Component")]
    public Control_Timer sGameStart;

    [Header("GameEvent")]
    public bool isHurdle;
    public bool isEndRun;

    [Header("Level Difficutly")]
    public int iLevel;
    float percentage;

    [Header("Ai")]
    public Transform tAlien;

    [Header("Movement")]
    public float fCurMoveSpeed;
    /// <summary>
    /// fMoveSpeed is rolled once in Start. fCurMoveSpeed is the speed applied each frame in units
    /// per second along local x: it stays 0 until isAlienGo is set, drops to 5 while a hurdle is
    /// touched, and falls to 0 after the finish.
    /// </summary>
    float fMoveSpeed;

    [Header("RayDetector")]
    private Vector3 vOffset;
    /// <summary>
    /// iDetectLine is the downward offset of the second, lower forward ray, which catches hurdles
    /// below the runner's origin.
    /// </summary>
    [Range(0.0f, 10.0f)]
    public float iDetectLine;
    [Range(0.0f, 10.0f)]
    public float iRayLine;
    [Range(0.0f, 10.0f)]
    public float iRayGround;
    /// <summary>
    /// Look-ahead length of the jump ray. It is 5 after Start and is re-rolled per level whenever
    /// that ray meets a JumpSetter.
    /// </summary>
    public float iRayHurdle;
    private RaycastHit rHitGravity;
    private LayerMask lmIgnoreLayer;
    private int iIgnoreLayer;
    private LayerMask lmIgnoreLayerEnd;
    private int iIgnoreLayerEnd;

    [Header("DetectFloor")]
    public bool isGrounded;

    [Header("JumpStart")]
    public bool isJumpHeight;
    public bool isDoneJump;
    /// <summary>
    /// World y at which a rising jump turns into a fall, compared after rounding y to three
    /// decimals.
    /// </summary>
    [Range(0, 100)]
    public int iJumpHeight;

    [Header("JumpPower")]
    [Range(0, 100)]
    public int fJumpPower;

    /// <summary>
    /// iGravity is the vertical velocity in units per second: fJumpPower while rising, minus
    /// iCurrentGravity while falling, and 0 on the ground.
    /// </summary>
    [Header("AlienGravity")]
    public int iGravity;
    [Range(0, 100)]
    public int iCurrentGravity;

    [Header("AIFinishRace")]
    public bool isFinishRace;

    /// <summary>
    /// AudioManager reads these counters. A clip plays only on the frame its counter equals exactly
    /// 1, and the counter is then bumped past 1, so the clip stays silent until the counter is
    /// reset to 0.
    /// </summary>
    [Header("Audio")]
    int iHit;
    int iJump;
    int iFall;
    public AudioClip aHit;
    public AudioClip aJump;
    public AudioClip aFall;

    /// <summary>
    /// Hidden while the runner rises and shown again when it is grounded.
    /// </summary>
    [Header("Shadow")]
    public GameObject goShadow;
    // Use this for initialization
    void Start () {
        // The lookups below need objects with these names and tags to exist. FindWithTag returns
        // null when none matches, and the following GetComponent or transform access would then
        // throw.
        iHit = 0;
        iJump = 0;
        iFall = 0;
        goShadow = GameObject.Find("goBlobShadowAlien");
        sAnimationAlienManager = GameObject.FindWithTag("characterAlien").GetComponent<CharacterAnimationManager>();
        tAlien = GameObject.FindWithTag("Alien").transform;
        sGameStart = GameObject.FindWithTag("GameManager").GetComponent<Control_Timer>();
        iRayHurdle = 5.0f;
        iLevel = MedalScript.instance.getMedals();
        // Each level rolls Random.value once: a roll at or below 0.1 takes that level's outlier
        // speed, and otherwise a second roll picks among three more speeds. Example: on level 0
        // with hurdles, a first roll of 0.5 and a second of 0.2 falls in (0.1, 0.3] and gives 65.
        // A negative iLevel matches no branch and leaves fMoveSpeed at 0.
        if (isHurdle) {
            if (iLevel == 0) {
                percentage = Random.value;
                if (percentage <= 0.1) {
                    Debug.Log("Easy UNEXPECTED - Fastest for Easy");
                    fMoveSpeed = 80.0f;
                } else if ((percentage > 0.1)) {
                    percentage = Random.value;
                    if (percentage <= 0.1) {
                        Debug.Log("Easy EXPECTED - Slightly Faster");
                        fMoveSpeed = 70.0f;
                    } else if ((percentage > 0.1) && (percentage <= 0.3)) {
                        Debug.Log("Easy EXPECTED - VERY Slightly Faster");
                        fMoveSpeed = 65.0f;
                    } else {
                        Debug.Log("Easy EXPECTED - Expected");
                        fMoveSpeed = 60.0f;
                    }
                }
            }
            if (iLevel == 1) {
                percentage = Random.value;
                if (percentage <= 0.1) {
                    Debug.Log("Medium UNEXPECTED - Fastest for Medium");
                    fMoveSpeed = 100.0f;
                } else if ((percentage > 0.1)) {
                    percentage = Random.value;
                    if (percentage <= 0.1) {
                        Debug.Log("Medium EXPECTED - Slightly Faster");
                        fMoveSpeed = 90.0f;
                    } else if ((percentage > 0.1) && (percentage <= 0.3)) {
                        Debug.Log("Medium EXPECTED - VERY Slightly Faster");
                        fMoveSpeed = 85.0f;
                    } else {
                        Debug.Log("Medium EXPECTED - Expected");
                        fMoveSpeed = 80.0f;
                    }
                }
            }
            if (iLevel == 2) {
                percentage = Random.value;
                if (percentage <= 0.1) {
                    Debug.Log("Hard UNEXPECTED - Fastest for Hard");
                    fMoveSpeed = 120.0f;
                } else if ((percentage > 0.1)) {
                    percentage = Random.value;
                    if (percentage <= 0.1) {
                        Debug.Log("Hard EXPECTED - Slightly Faster");
                        fMoveSpeed = 115.0f;
                    } else if ((percentage > 0.1) && (percentage <= 0.3)) {
                        Debug.Log("Hard EXPECTED - VERY Slightly Faster");
                        fMoveSpeed = 110.0f;
                    } else {
                        Debug.Log("Hard EXPECTED - Expected");
                        fMoveSpeed = 100.0f;
                    }
                }
            }
            // Level 3 and above share one table in which the outlier, 105, is the slowest speed.
            // The second roll's first band is wider, up to 0.2, and gives 108; (0.2, 0.3] gives
            // 125 and the rest give 111.
            if (iLevel >= 3) {
                percentage = Random.value;
                if (percentage <= 0.1) {
                    Debug.Log("Very Hard UNEXPECTED - Slowest for Very Hard.");
                    fMoveSpeed = 105.0f;
                } else if ((percentage > 0.1)) {
                    percentage = Random.value;
                    if (percentage <= 0.2) {
                        Debug.Log("Very Hard EXPECTED - Slightly Slower");
                        fMoveSpeed = 108.0f;
                    } else if ((percentage > 0.2) && (percentage <= 0.3)) {
                        Debug.Log("Very Hard EXPECTED - Slightly Faster");
                        fMoveSpeed = 125.0f;
                    } else {
                        Debug.Log("Very Hard EXPECTED - Expected");
                        fMoveSpeed = 111.0f;
                    }
                }
            }
        } else {
            // Races without hurdles use the same two-roll structure with higher speeds. For
            // example, level 1 gives 170 for a first roll at or below 0.1, and otherwise 160, 155
            // or 150.
            if (iLevel == 0) {
                percentage = Random.value;
                if (percentage <= 0.1) {
                    Debug.Log("Easy UNEXPECTED - Fastest for Easy");
                    fMoveSpeed = 150.0f;
                } else if ((percentage > 0.1)) {
                    percentage = Random.value;
                    if (percentage <= 0.1) {
                        Debug.Log("Easy EXPECTED - Slightly Faster");
                        fMoveSpeed = 138.0f;
                    } else if ((percentage > 0.1) && (percentage <= 0.3)) {
                        Debug.Log("Easy EXPECTED - VERY Slightly Faster");
                        fMoveSpeed = 135.0f;
                    } else {
                        Debug.Log("Easy EXPECTED - Expected");
                        fMoveSpeed = 130.0f;
                    }
                }
            }
            if (iLevel == 1) {
                percentage = Random.value;
                if (percentage <= 0.1) {
                    Debug.Log("Medium UNEXPECTED - Fastest for Medium");
                    fMoveSpeed = 170.0f;
                } else if ((percentage > 0.1)) {
                    percentage = Random.value;
                    if (percentage <= 0.1) {
                        Debug.Log("Medium EXPECTED - Slightly Faster");
                        fMoveSpeed = 160.0f;
                    } else if ((percentage > 0.1) && (percentage <= 0.3)) {
                        Debug.Log("Medium EXPECTED - VERY Slightly Faster");
                        fMoveSpeed = 155.0f;
                    } else {
                        Debug.Log("Medium EXPECTED - Expected");
                        fMoveSpeed = 150.0f;
                    }
                }
            }
            if (iLevel == 2) {
                percentage = Random.value;
                if (percentage <= 0.1) {
                    Debug.Log("Hard UNEXPECTED - Fastest for Hard");
                    fMoveSpeed = 175.0f;
                } else if ((percentage > 0.1)) {
                    percentage = Random.value;
                    if (percentage <= 0.1) {
                        Debug.Log("Hard EXPECTED - Slightly Faster");
                        fMoveSpeed = 170.0f;
                    } else if ((percentage > 0.1) && (percentage <= 0.3)) {
                        Debug.Log("Hard EXPECTED - VERY Slightly Faster");
                        fMoveSpeed = 165.0f;
                    } else {
                        Debug.Log("Hard EXPECTED - Expected");
                        fMoveSpeed = 160.0f;
                    }
                }
            }
            if (iLevel >= 3) {
                percentage = Random.value;
                if (percentage <= 0.1) {
                    Debug.Log("Very Hard UNEXPECTED - Slowest for Very Hard.");
                    fMoveSpeed = 165.0f;
                } else if ((percentage > 0.1)) {
                    percentage = Random.value;
                    if (percentage <= 0.2) {
                        Debug.Log("Very Hard EXPECTED - Slightly Faster");
                        fMoveSpeed = 180.0f;
                    } else if ((percentage > 0.2) && (percentage <= 0.3)) {
                        Debug.Log("Very Hard EXPECTED - VERY Slightly Faster");
                        fMoveSpeed = 176.0f;
                    } else {
                        Debug.Log("Very Hard EXPECTED - Expected");
                        fMoveSpeed = 174.0f;
                    }
                }
            }
        }

    }
	
	// Update is called once per frame
	void Update () {
        // Runs before this frame changes any counter, so a sound triggered below plays on the next
        // frame.
        AudioManager();
        //Detech Finsh Line Crossing
        if (Physics.Raycast(tAlien.position, tAlien.TransformDirection(Vector3.right * iRayLine), out rHitGravity, iRayLine)) {
            // The finish ray runs forward from the runner's origin for iRayLine. An EndLine hit
            // sets the finish animation flag for the race type and starts the stop sequence at the
            // end of Update.
            if (rHitGravity.collider.tag == "EndLine") {
                if (!isHurdle) {
                    sAnimationAlienManager.aCrossFinish = true;
                } else {
                    sAnimationAlienManager.aHurdleCrossFinish = true;
                }
                isEndRun = true;
            }
        }
        ///Alien Moving
        tAlien.Translate(new Vector3(fCurMoveSpeed * Time.deltaTime, 0.0f, 0.0f));
        // The Translate just above uses last frame's speed. While isAlienGo holds, the rolled
        // speed is reapplied every frame, which is how the runner recovers after a hurdle slowdown
        // to 5.
        if (sGameStart.isAlienGo) {
            sAnimationAlienManager.aJogDash = true;
            fCurMoveSpeed = fMoveSpeed;
        }

        //Hurdle Game
        if (isHurdle) {
            //Create a Raycast to Detect Hurdle
            Vector3 vRight = tAlien.TransformDirection(Vector3.right * iRayLine);
            vOffset = Vector3.up;
            //Create a Raycast to Detect Jump
            Vector3 vRightHead = tAlien.TransformDirection(Vector3.right * iRayHurdle);
            //Create a Raycast to Detect ground
            Vector3 vGravityDown = tAlien.TransformDirection(Vector3.down * iRayGround);
            // Two forward rays are cast, one at the origin and one iDetectLine lower. Because ||
            // stops at the first hit, rHitGravity holds the origin ray's hit whenever that ray
            // hits. Touching a hurdle slows the runner, and if it is airborne the rise ends at
            // once.
            if (Physics.Raycast(tAlien.position, vRight, out rHitGravity, iRayLine) || Physics.Raycast(tAlien.position + vOffset * -iDetectLine, vRight, out rHitGravity, iRayLine)) {
                if (rHitGravity.collider.tag == "Hurdle") {
                    fCurMoveSpeed = 5.0f;
                    if (!isHitHurdle) {
                        iHit++;
                        isHitHurdle = true;
                        sAnimationAlienManager.aHurdleHit = true;
                    }
                    if (!isGrounded) {
                        isJumpHeight = true;
                        iGravity = -iCurrentGravity;
                    }
                } else {
                    // Only a hit on a non-hurdle collider clears the hit state; a frame where both
                    // rays miss keeps it.
                    iHit = 0;
                    isHitHurdle = false;
                }
            }

            //Hurdle and Gravity
            if (Physics.Raycast(tAlien.position, vRightHead, out rHitGravity, iRayHurdle)) {
                //Hurdle
                if (rHitGravity.collider.tag == "Hurdle") {
                    //Do Jump
                    if (isGrounded && !isHitHurdle) {
                        // A grounded runner that is not touching a hurdle starts rising at
                        // fJumpPower. The vertical Translate below applies this velocity in the
                        // same frame, before the grounded branch zeroes it again. The head ray
                        // reapplies it each frame until the ground ray loses the floor and the
                        // airborne branch takes over.
                        iJump++;
                        iGravity = fJumpPower;
                    }
                }
                // A JumpSetter re-rolls the look-ahead distance. The int overload of Random.Range
                // excludes its upper bound, so level 0 gets 10 to 24 and level 3 and above always
                // get 30.
                if (rHitGravity.collider.tag == "JumpSetter") {
                    if (iLevel == 0) {
                        iRayHurdle = Random.Range(10, 25);
                    }
                    if (iLevel == 1) {
                        iRayHurdle = Random.Range(15, 25);
                    }
                    if (iLevel == 2) {
                        iRayHurdle = Random.Range(25, 30);
                    }
                    if (iLevel >= 3) {
                        iRayHurdle = Random.Range(30, 30);
                    }
                }
            }

            //Gravity
            if (Physics.Raycast(tAlien.position, vGravityDown, out rHitGravity, iRayGround)) {
                // Only a floor-tagged collider within iRayGround sets isGrounded. Hitting another
                // collider leaves isGrounded unchanged, and missing everything clears it. iFall
                // rises on each grounded frame, so the landing sound plays on the first grounded
                // frame after a fall has reset iFall to 0.
                if (rHitGravity.collider.tag == "floor") {
                    iFall++;
                    isGrounded = true;
                }
            } else {
                isGrounded = false;
            }

            //Jump Animation
            tAlien.Translate(new Vector3(0.0f, iGravity * Time.deltaTime, 0.0f));
            ///Jump Script
            if (!isGrounded) {
                // Rounding before the comparison lets a near miss count. For example, with
                // iJumpHeight 3, a y of 2.9996 becomes 2999.6, rounds to 3000, and gives 3.000,
                // which ends the rise.
                if (Mathf.Round(tAlien.position.y * 1000) / 1000 >= iJumpHeight) {
                    isJumpHeight = true;
                }
                // Once the peak or a hurdle hit sets isJumpHeight, the runner falls at
                // iCurrentGravity until the floor is found. Zeroing iFall here lets the landing
                // sound fire.
                if (isJumpHeight) {
                    sAnimationAlienManager.aHurdleFall = true;
                    iFall = 0;
                    iGravity = -iCurrentGravity;
                } else {
                    goShadow.SetActive(false);
                    // isDoneJump keeps the jump animation flag from being set more than once per
                    // rise.
                    if (!isDoneJump) {
                        sAnimationAlienManager.aHurdleJump = true;
                        isDoneJump = true;
                    }
                }
            } else {
                // Landing resets every jump flag and stops vertical motion, ready for the next
                // jump.
                goShadow.SetActive(true);
                iJump = 0;
                isDoneJump = false;
                isJumpHeight = false;
                iGravity = 0;
            }
        }


        //Reset Animation
        if (isEndRun) {
            // This runs every frame after the finish. Clearing isAlienGo stops the speed copy
            // above, and speed then drops by 100 per second to a floor of 0; for example, 150
            // reaches 0 in 1.5 s.
            StopAllCoroutines();
            isFinishRace = true;
            iAdd = 0;
            sGameStart.isAlienGo = false;
            fCurMoveSpeed -= 100.0f * Time.deltaTime;
            if (fCurMoveSpeed < 0.0f) {
                fCurMoveSpeed = 0.0f;
            }
        }
    }
    /// <summary>
    /// iHit returns to 0 when a forward ray hits a non-hurdle, iJump returns to 0 on landing, and
    /// iFall returns to 0 when a fall begins.
    /// </summary>
    void AudioManager() {
        if (iHit == 1) {
            SoundManager.instance.PlaySingleEffectAlien(aHit);
            iHit++;
        }
        if (iJump == 1) {
            SoundManager.instance.PlaySingleEffectAlien(aJump);
            iJump++;
        }
        if (iFall == 1) {
            SoundManager.instance.PlaySingleEffectAlien(aFall);
            iFall++;
        }
    }
}
