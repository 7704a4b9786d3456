/*
 * Rolls the wind once, after Control_StartTime sets isWindStart. The speed is random between
 * fCurWindSpeed's two entries and is shown with one decimal. Its sign decides which way the three
 * wind sprites face, and its size decides which one of them is active. Each magnitude band also
 * bumps its wind counter on Control_Sound. iDoOnce stops any second roll.
 */
using UnityEngine;

public class Control_Wind : MonoBehaviour
{
//ControlStartGame
    [Header ("ControlStartGameComponent")]
    public Control_StartTime            sControlStartTime;
//ControlSound
    [Header ("ControlSoundComponent")]
    public Control_Sound                sControlSound;

//ControlWindDirection
    [Header ("WindDirection")]
    public float                        fWindSpeed;
    /// <summary>
    /// Index 0 is the lowest and index 1 the highest speed the roll can give; a negative value
    /// means wind the other way.
    /// </summary>
    public float[]                      fCurWindSpeed;
    public int                          iDoOnce;

//WindDirection
    [Header ("WindDirectionGO")]
    public tk2dSprite                   tk2dWindGO;
    public Transform                    tWind;
    public Transform                    tWind2;
    public Transform                    tWind3;

//2kdWindDirection
    [Header ("TextWindDirection")]
    public tk2dTextMesh                 tk2dWindDirection;



    void Start ()
    {
        sControlStartTime  = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Control_StartTime> ();
        sControlSound      = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Control_Sound> ();

        iDoOnce                = 0;
    }

    void Update ()
    {
        if (sControlStartTime.isWindStart && iDoOnce == 0)
        {
            fWindSpeed = Random.Range (fCurWindSpeed [0], fCurWindSpeed [1]);

            if (fWindSpeed > 0)
            {
                // A positive speed mirrors the sprites with a negative x scale; zero or a negative
                // speed keeps them unmirrored.
                tWind.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(-0.5f, 0.5f, 0);
                tWind2.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(-0.5f, 0.5f, 0);
                tWind3.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(-0.5f, 0.5f, 0);
            }
            else
            {
                tWind.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(0.5f, 0.5f, 0);
                tWind2.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(0.5f, 0.5f, 0);
                tWind3.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(0.5f, 0.5f, 0);
            }

            // For example, -2.345 is shown as "-2.3".
            tk2dWindDirection.text      = string.Format ("{0:0.0}", fWindSpeed);
            tk2dWindDirection.Commit ();

            // Each test checks the size of the speed for either sign: -2.5 fails the first half,
            // but -fWindSpeed is 2.5, so it counts as mid. A size of exactly 2 or 3 matches two
            // bands and bumps both counters.
            if ((fWindSpeed  >= 0   && fWindSpeed  <=  2) || (-fWindSpeed >= 0    && -fWindSpeed <=  2))
            {
                sControlSound.iWindLow ++;
            }
            if ((fWindSpeed  >= 2   && fWindSpeed  <=  3) || (-fWindSpeed >= 2    && -fWindSpeed <=  3))
            {
                sControlSound.iWindMid ++;
            }
            if ((fWindSpeed  >= 3   && fWindSpeed  <=  6) || (-fWindSpeed >= 3    && -fWindSpeed <=  6))
            {
                sControlSound.iWindHigh ++;
            }

            // The later match wins, so a size of exactly 3 shows the third sprite. A size above 6
            // matches no band and leaves the sprites' active state as it was.
            if ((fWindSpeed  >= 0   && fWindSpeed  <=  2) || (-fWindSpeed >= 0    && -fWindSpeed <=  2))
            {
                tWind.gameObject.SetActive (true);
                tWind2.gameObject.SetActive (false);
                tWind3.gameObject.SetActive (false);
            }
            if ((fWindSpeed  >= 2   && fWindSpeed  <=  3) || (-fWindSpeed >= 2    && -fWindSpeed <=  3))
            {
                tWind.gameObject.SetActive (false);
                tWind2.gameObject.SetActive (true);
                tWind3.gameObject.SetActive (false);
            }
            if ((fWindSpeed  >= 3   && fWindSpeed  <=  6) || (-fWindSpeed >= 3    && -fWindSpeed <=  6))
            {
                tWind.gameObject.SetActive (false);
                tWind2.gameObject.SetActive (false);
                tWind3.gameObject.SetActive (true);
            }

            // Counting past zero keeps the roll above from running again.
            iDoOnce ++;
        }
    }
}
