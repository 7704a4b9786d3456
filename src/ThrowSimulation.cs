using UnityEngine;
using System.Collections;

/// <summary>
/// Predicts where the javelin lands from the chosen angle and power, flies it there on a parabola,
/// tilts the rotating javelin and plays the swoosh and landing sounds.
/// </summary>
public class ThrowSimulation : MonoBehaviour {
    public Transform Target;
    public Transform Javelin;
    public Transform rotatingJavelin;
    public Transform Player;
    public bool landed;
    public bool targetMoved;

    private Transform throwPos;
    private float angle;
    private float magnitude;
    private float targetXPos;
    private float midX;
    private float offset;
    private bool simulateNow;
    public float minDistanceToTarget = 50.0f;

    [Header("Audio")]
    public AudioClip audioSwoosh;
    public AudioClip audioLanded;
    bool playSwoosh;
    bool playLanded;
    int playOnce = 0;

    int gravity = 50;
    float zeroPoint = 435.0f;

	// Use this for initialization
	void Start () {
        throwPos = Player;
        simulateNow = false;
        landed = false;
        targetMoved = false;
        rotatingJavelin = GameObject.FindGameObjectWithTag("rotatingJavelin").transform;
        Javelin = GameObject.FindGameObjectWithTag("javelin").transform;
	}
	
	// Update is called once per frame
	void Update () {
        moveTarget();

        if(simulateNow) {
            // simulateNow is cleared only inside the coroutine, after its first step, which keeps
            // it from being started again on later frames.
            StartCoroutine(SimulateJavelin());
        }
        if (GetComponent<Javelin_Input>().thrown) {
            rotateJavelin();
        }
        AudioManager();
	}

    IEnumerator SimulateJavelin() {
        Javelin.position = throwPos.position + new Vector3(0, 0, 0);
        float target_Distance = Vector3.Distance(Javelin.position, Target.position);
        
        // This holds the squared launch speed from range = v² sin(2θ) / g; the square root is
        // taken below. An angle of 0 or 90 degrees divides by zero here.
        float Javelin_Velocity = target_Distance / (Mathf.Sin(2 * angle * Mathf.Deg2Rad) / gravity);
        float Vx = Mathf.Sqrt(Javelin_Velocity) * Mathf.Cos(angle * Mathf.Deg2Rad);
        float Vy = Mathf.Sqrt(Javelin_Velocity) * Mathf.Sin(angle * Mathf.Deg2Rad);
        // Time to cover the horizontal range at constant Vx; the loop steps the flight frame by
        // frame until that time has passed.
        float flightDuration = target_Distance / Vx;


        float elapse_time = 0.0f;
        while (elapse_time < flightDuration) {
            Javelin.Translate((Vx * Time.deltaTime), ((Vy - (gravity * elapse_time)) * Time.deltaTime), 0);
            elapse_time += Time.deltaTime;
            
            //to ensure that it only run once, simulationNow is set at the end of the loop
            simulateNow = false;
            yield return null;
        }
        landed = true;
        //check right before telling the javelin that it's landed
        if (playOnce < 2) {
            //play landed effect
            playLanded = true;
            playOnce++;
        }
    }

    void moveTarget() {
        // The flag is cleared first so the landing point is worked out only once per release.
        if (GetComponent<Javelin_Input>().calculateLandingPos) {
            GetComponent<Javelin_Input>().calculateLandingPos = false;
            angle = GetComponent<Javelin_Input>().selectedAngle;
            magnitude = GetComponent<Javelin_Input>().powerAccumulated;

            //physics calculation
            float rangeFactor = 2 * Mathf.Pow(magnitude, 2) / gravity;
            float cosAngle = Mathf.Cos(angle * Mathf.PI / 180);
            float sinAngle = Mathf.Sin(angle * Mathf.PI / 180);
            targetXPos = (rangeFactor * cosAngle * sinAngle) * 5.0f;

            //get the right x-position depending on character starting position
            offset = GetComponent<ShowDistance_Calculation>().startPos.position.x - GetComponent<Javelin_Input>().releasePosition.x;

            //minus offset and set predicted target pos
            targetXPos -= offset;

            float conversion = 1.865f;
            targetXPos *= conversion;

            //simple calculation to ensure that the predicted line will always be on after zero pos
            if (targetXPos < zeroPoint) {
                // The target is never placed before the zero point, so even a weak throw lands
                // past it.
                targetXPos = zeroPoint;
            }

            //change the target positions
            Target.transform.position = new Vector3(targetXPos, Target.transform.position.y, Target.transform.position.z);
            targetMoved = true;

            //rotating variable
            midX = Target.transform.position.x / 2.0f;

            //start physics thrust simulation
            simulateNow = true;

            //swap jav sound effect
            if(targetXPos > 720.0f && playOnce < 1) {
                playSwoosh = true;
                playOnce++;
            }
        }
    }

    void rotateJavelin() {
        if (Javelin.transform.position.x >= midX) {
            //unlocks the javelin rotation
            Vector3 relativePos = Target.position - rotatingJavelin.position;
            Quaternion rotation = Quaternion.LookRotation(relativePos);

            //locks later part of the rotation, just in case the targetting rotate it 
            rotation.x = 0.0f;
            rotation.y = 0.0f;

            //stops it from goint 'out of bound'
            if (relativePos.x >= minDistanceToTarget || relativePos.y >= minDistanceToTarget) {
                rotatingJavelin.rotation = Quaternion.Slerp(rotatingJavelin.rotation, rotation, Time.deltaTime * 0.8f);
            }
        }
        //rotation simulation using angle that the character is set on
        else if (Javelin.transform.position.x < midX) {
            // rotation.x and rotation.y here are quaternion parts, not Euler angles.
            rotatingJavelin.rotation = Quaternion.Euler(rotatingJavelin.rotation.x, rotatingJavelin.rotation.y, angle);
        }
    }

    /// <summary>
    /// Sounds are requested through flags so each one plays on a single frame, on the next Update
    /// after it is set.
    /// </summary>
    void AudioManager() {
        if (playSwoosh) {
            playSwoosh = false;
            SoundManager.instance.PlaySingle(audioSwoosh);
        }
        if (playLanded) {
            playLanded = false;
            SoundManager.instance.PlaySingle(audioLanded);
        }
    }
}
