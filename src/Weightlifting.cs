/*
 * Runs a weightlifting minigame's balance phase and its exit transition. Weightlifting_Balance
 * reads the device's sideways tilt each frame to change how fast a cursor rotates; once the cursor
 * angle reaches ±50 it saves a zero score for the round and flags the game as ended.
 * Weightlifting_ResetGame, once transitionNow is set, slides a logo to a target point and then
 * loads either the podium scene or the weightlifting scene. Both classes coordinate through
 * singletons and sibling components (Weightlifting_Rounds, Weightlifting_Timer) on the same
 * object.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;


public class Weightlifting_ResetGame : MonoBehaviour
{
    public static Weightlifting_ResetGame instance = null;

    [Header("SlideGraphic")]
    public GameObject goBlack;
    public Transform goLogo;

    [Header("StartEnd")]
    public bool transitionNow;

    [Header("StartEndPosition")]
    public Transform tStartEnd;

    [Range(0, 100)]
    public int iSpeed;

    [Header("LevelSelection")]
    public int iLevelSelection;

    [Header("Loading")]
    public GameObject goLoadingText;
    
    [Header("CameraGui")]
    public GameObject goCamGui;
    
    /// <summary>
    /// Keeps the first instance as the singleton and destroys the whole GameObject of any later
    /// copy.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Start ()
    {
        goBlack = GameObject.FindWithTag("TransitionBlack");
        goLogo = GameObject.FindWithTag("TransitionLogo").transform;
        // The black cover starts hidden and is shown by Update only once the logo crosses x = 0.
        goBlack.GetComponent<MeshRenderer>().enabled = false;
        
        goCamGui = GameObject.FindWithTag("GuiCamera");
    }

    void Update()
    {
        if (transitionNow)
        {
            goCamGui.GetComponent<Camera>().depth = 2;
            // The interpolation factor is iSpeed times the fixed step, not the frame time; with
            // iSpeed 10 and a 0.02 step, the logo covers 20% of the remaining gap each frame.
            goLogo.position = Vector3.Lerp(goLogo.position, tStartEnd.position, iSpeed * Time.fixedDeltaTime);
            // Lerp only approaches the target, so x is rounded to three decimals to let the
            // comparison succeed once the logo is close enough.
            if (Mathf.Round(goLogo.position.x * 1000.0f) / 1000.0f <= tStartEnd.position.x)
            {
                Resources.UnloadUnusedAssets();
                // The podium takes priority; if neither condition holds, no scene loads and this
                // check repeats every frame.
                if (GetComponent<Weightlifting_Rounds>().loadPodiumNow)
                {
                    SceneManager.LoadScene("11_Podium");
                } else if (PlayerPrefs.GetString("gameMode") == "weightLifting")
                {
                    SceneManager.LoadScene("8_Weightlifting");
                }
            }
        }

        // Runs whether or not a transition is active, so the cover and loading text appear
        // whenever the logo is at or left of x = 0.
        if (goLogo.position.x <= 0)
        {
            goBlack.GetComponent<MeshRenderer>().enabled = true;
            goLoadingText.SetActive(true);
        }
    }
}

public class Weightlifting_Balance : MonoBehaviour
{
    [Header("CharacterAnimationManager")]
    public CharacterAnimationManager cam;

    [Header("Game Objects")]
    public Transform cursor;

    [Header(("Balance Variables"))]
    public float pointingAt;
    
    [Header(("Input Variables"))]
    public float rawX;

    public float swingIntensity = 0.5f;

    public string action = string.Empty;

    float maxRight = -51;
    float maxLeft = 51;
    float failAt = 50;

    public float moveBySmall = 0.01f;
    public float moveByMedium = 0.02f;
    public float moveByLarge = 0.03f;

    private int animFail;

    private void Start()
    {
        cam = GameObject.FindGameObjectWithTag("characterAnimation").GetComponent<CharacterAnimationManager>();
        cursor = GameObject.Find("Cursor").transform;

        // Random.Range with int bounds excludes the upper bound, giving 0 or 1 with equal chance.
        if (UnityEngine.Random.Range(0,2) == 0)
        {
            action = "kiri";
        } else
        {
            action = "kanan";
        }

    }

    void Update()
    {

        // The drift is per frame, so it waits while the game is paused (time scale 0).
        if (Weightlifting_StatesManager.instance.inBalancePhase == true && Weightlifting_Timer.instance.startBalancePhaseTimer && Time.timeScale > 0)
        {
            if (action != "stop")
            {
                inputResistance();
            }

            BalanceMeter();
            checkLose();
        }
    }

    /// <summary>
    /// The tilt direction that lowers swingIntensity depends on the mode: positive x in "kiri",
    /// negative x in the other mode. Steps scale with tilt size: at least 0.8 uses the large step,
    /// at least 0.6 the medium step, and anything else the small step. A reading of exactly 0 falls
    /// into the increasing branch in both modes.
    /// </summary>
    void inputResistance()
    {
        rawX = Input.acceleration.x;

        if (action == "kiri")
        {
            if (rawX > 0)
            {
                if (rawX >= 0.8f)
                {
                    swingIntensity -= moveByLarge;
                } else if (rawX >= 0.6f)
                {
                    swingIntensity -= moveByMedium;
                } else
                {
                    swingIntensity -= moveBySmall;
                }
            }
            else
            {
                if (rawX <= -0.8f)
                {
                    swingIntensity += moveByLarge;
                }
                else if (rawX <= -0.6f)
                {
                    swingIntensity += moveByMedium;
                }
                else
                {
                    swingIntensity += moveBySmall;
                }
            }
        }
        else
        {
            if (rawX < 0)
            {
                if (rawX <= -0.8f)
                {
                    swingIntensity -= moveByLarge;
                }
                else if (rawX <= -0.6f)
                {
                    swingIntensity -= moveByMedium;
                }
                else
                {
                    swingIntensity -= moveBySmall;
                }
            }
            else
            {
                if (rawX >= 0.8f)
                {
                    swingIntensity += moveByLarge;
                }
                else if (rawX >= 0.6f)
                {
                    swingIntensity += moveByMedium;
                }
                else
                {
                    swingIntensity += moveBySmall;
                }
            }
        }
    }

    void BalanceMeter()
    {
        // "kiri" drives pointingAt up and "kanan" drives it down, both by swingIntensity each
        // frame. Starting from 0.5 with no change, 60 frames move it 30 degrees. "stop" falls to
        // default and freezes the cursor.
        switch (action)
        {
            case "kiri":
                pointingAt += swingIntensity;
                cursor.transform.rotation = Quaternion.AngleAxis(pointingAt + Time.deltaTime * swingIntensity, Vector3.forward);
                break;
            case "kanan":
                pointingAt -= swingIntensity;
                cursor.transform.rotation = Quaternion.AngleAxis(pointingAt + Time.deltaTime * swingIntensity, Vector3.forward);
                break;
            default:
                break;
        }
    }

    void checkLose()
    {
        if (pointingAt >= failAt || pointingAt <= -failAt)
        {
            // animFail makes the end flag, the fail animation and the fail sound flag fire only
            // once per failure.
            if (animFail < 1)
            {
                Weightlifting_StatesManager.instance.gameEnd = true;
                animFail++;
                cam.highFail = true;
                GetComponent<Weightlifting_Timer>().playFail = true;
            }
            
            Debug.Log("LOSE");

            action = "stop";
            PlayerPrefs.SetInt("wl_round" + GetComponent<Weightlifting_Rounds>().currentRound + "Score", 0);
            // Clearing the timer flag stops the Update guard from passing, so this block runs no
            // further.
            Weightlifting_Timer.instance.startBalancePhaseTimer = false;
            GetComponent<Weightlifting_Rounds>().checkSceneToLoad = true;
            Weightlifting_StatesManager.instance.balanceResult = "fail";
        }
    }

}
