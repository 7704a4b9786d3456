/*
 * Turns the angle, sideways angle and power from HammerThrow_Input into a landing spot, then flies
 * the hammer there. When the input raises calculateLandingPos, moveTarget computes a range, moves
 * Target along x and starts the flying animation. When simulateNow is raised, a coroutine steps
 * the hammer each frame for the flight time, then sets landed and fires the landing animation and
 * sound once. lookAtTarget turns the dummy hammer sideways once and, past half the target's x,
 * tilts it toward the target.
 */
using UnityEngine;
using System.Collections;

public class HammerThrow_ThrowSimulation : MonoBehaviour
{
    public Transform Target;
    public Transform Hammer;
    public Transform rotatingHammer;
    private GameObject triggerObject;
    public bool landed;
    public bool targetMoved;
    private bool lookNow;
    private int gravity = 100;

    public float minDistanceToTarget = 50f;

    Transform throwPos;
    float angle;
    public float phi;
    float magnitude;
    float targetXPos;
    public float targetZPos;
    float midX;
    float offset;
    float zeroPoint;

    public bool simulateNow;

    [Header("Audio")]
    public AudioClip audioSwoosh;
    public AudioClip audioLanded;

    [Header("Hammer Throw Animation")]
    public HammerThrow_HammerAnimationManager animationManager;

    private bool playSwoosh;
    private bool playLanded;
    private int playOnce;
    private int doOnce;
    private int animOnce;

    // Use this for initialization
    void Start()
    {
        throwPos = Hammer;
        simulateNow = false;
        landed = false;
        targetMoved = false;
        lookNow = false;
        Hammer = GameObject.FindGameObjectWithTag("Hammer").transform;
        rotatingHammer = GameObject.FindGameObjectWithTag("dummyHammer").transform;
        Target = GameObject.Find("Landing spot").transform;
        zeroPoint = GameObject.FindGameObjectWithTag("zeroMetreLine").transform.position.x;
        triggerObject = GameObject.FindGameObjectWithTag("Character");
        animationManager = GameObject.FindGameObjectWithTag("Hammer").GetComponent<HammerThrow_HammerAnimationManager>();

        Hammer.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        moveTarget();

        if (simulateNow)
        {
            // The coroutine clears simulateNow in its first step, before it yields, so while the
            // flight time is positive one raise starts one flight.
            StartCoroutine(SimulateJavelin());
        }

        AudioManager();
        lookAtTarget();
    }

    IEnumerator SimulateJavelin()
    {
        float target_Distance = Vector3.Distance(Hammer.position, Target.position);
        // Solves the range formula d = v² sin 2θ / g for v², so Mathf.Sqrt gives the launch speed.
        // Example: d 50, angle 45, gravity 100 give v² 5000, Vx = Vy = 50 and a flight time of 1
        // s. The angle must lie strictly between 0 and 90 for a finite speed.
        float Player_Velocity = target_Distance / (Mathf.Sin(2 * angle * Mathf.Deg2Rad) / gravity);
        float Vx = Mathf.Sqrt(Player_Velocity) * Mathf.Cos(angle * Mathf.Deg2Rad);
        float Vy = Mathf.Sqrt(Player_Velocity) * Mathf.Sin(angle * Mathf.Deg2Rad);

        float Vz = Mathf.Sqrt(Player_Velocity) * Mathf.Sin(phi * Mathf.Deg2Rad);

        float flightDuration = target_Distance / Vx;

        float elapse_time = 0;

        while (elapse_time < flightDuration)
        {
            // Vertical speed falls linearly with elapsed time and is scaled by 1/4; x and z move
            // at a constant speed.
            Hammer.Translate(Vx * Time.deltaTime, (Vy - (gravity * elapse_time)) / 4 * Time.deltaTime, Vz * Time.deltaTime);

            elapse_time += Time.deltaTime;
            simulateNow = false;
            yield return null;
        }

        landed = true;
        if (playOnce < 1) {
            animationManager.animLand = true;
            GetComponent<HammerThrow_AudioManager>().playHammerLand = true;
            playOnce++;
        }
    }

    private void moveTarget() {
        if (GetComponent<HammerThrow_Input>().calculateLandingPos)
        {
            // Cleared first so that each request from the input computes the landing spot once.
            GetComponent<HammerThrow_Input>().calculateLandingPos = false;
            angle = GetComponent<HammerThrow_Input>().selectedAngle;
            phi = GetComponent<HammerThrow_Input>().selectedPhi;
            magnitude = GetComponent<HammerThrow_Input>().powerAccumulated;
            // 2v² cos θ sin θ / g equals v² sin 2θ / g, which is then scaled by 10 and 1.588.
            // Example: power 10 at 45 degrees with offset 0 gives rangeFactor 2, range 10 and
            // target x 15.88.
            float rangeFactor = ((2f * Mathf.Pow(magnitude, 2)) / gravity);
            float cosAngle = Mathf.Cos(angle * Mathf.PI / 180);
            float sinAngle = Mathf.Sin(angle * Mathf.PI / 180);
            targetXPos = ((rangeFactor * cosAngle * sinAngle) * 10);

            targetXPos -= offset;
            targetXPos *= 1.588f;

            // A landing short of the zero-metre line's x sets playFalse on the character's
            // HammerThrow_Triggers.
            if (targetXPos < zeroPoint) {
                triggerObject.GetComponent<HammerThrow_Triggers>().playFalse = true;
            }

            Target.transform.position = new Vector3(targetXPos, Target.transform.position.y, Target.transform.position.z);
            targetMoved = true;
            // Half the target's x is the point past which lookAtTarget starts tilting the hammer.
            midX = Target.transform.position.x / 2;
            lookNow = true;

            if (animOnce < 1) {
                animationManager.animFlying = true;
                Debug.Log("AnimFlying = " + animationManager.animFlying);
                animOnce++;
            }
        }
    }

    private void lookAtTarget() {

        // Each frame passes the raw x component of the look quaternion to Rotate as degrees, and
        // caps the euler x at 3.3 when it reads higher.
        if (Hammer.position.x >= midX && lookNow && !landed)
        {
            Quaternion lookAtTarget = Quaternion.LookRotation(Target.position - rotatingHammer.position);
            rotatingHammer.Rotate(lookAtTarget.x, 0, 0);

            if (rotatingHammer.rotation.eulerAngles.x > 3.3f)
            {
                rotatingHammer.rotation = Quaternion.Euler(new Vector3(3.3f, rotatingHammer.rotation.eulerAngles.y, rotatingHammer.rotation.eulerAngles.z));
            }
        }

        else if (targetMoved && doOnce < 1)
        {
            // Runs once after the target moves and turns the dummy hammer about y by -phi to match
            // the sideways aim.
            if (phi < 0.0f)
            {
                rotatingHammer.Rotate(0, -phi, 0);
            }
            else
            {
                rotatingHammer.Rotate(0, -phi, 0);
            }
            doOnce++;
        }
    }

    void AudioManager() {
        // The flag is cleared before playing, so each raise of playSwoosh plays the swoosh once.
        if (playSwoosh) {
            playSwoosh = false;
            SoundManager.instance.PlaySingle(audioSwoosh);
        }
    }


}
