using UnityEngine;
using System.Collections;

public class Longjump_ThrowSimulation : MonoBehaviour {

	private CharacterAnimationManager	animChar;
	
	public Transform        			Target;
	public Transform					Player;
	public bool							landed = false;
	public bool							targetMoved = false;

	private Transform 					jumpPos;

	private int		gravity = 100; //define gravity for simulation

	private float	angle;
	private float	magnitude;
	private float	targetXPos;
	private float	midX;
	private float	offset;
	private float	zeroPoint;

	public bool simulateNow;
	int		playOnce;
    void Start()            
    {
		jumpPos = Player;
		simulateNow = false;
		landed = false;
		targetMoved = false;
		Target = GameObject.Find ("Landing spot").transform;
		animChar = GameObject.FindGameObjectWithTag ("characterAnimation").GetComponent<CharacterAnimationManager>();
    }

	void Update () {
		moveTarget ();

		if (simulateNow == true)
		//start simulating trajectory based on input of power and angle from each selected characters
		StartCoroutine (SimulateJavelin ());

	}


	IEnumerator SimulateJavelin()
	{
		//get distance between launch position and landing position.
		float target_Distance = Vector3.Distance (Player.position, Target.position);
		// From range R = v²·sin(2θ)/g this is v², hence the square roots below. With distance 50,
		// angle 45 and gravity 100: v² = 5000, Vx = Vy ≈ 50, flight lasts 1 s. At an angle of 0 or
		// 90 the sine is zero and the division blows up.
		float Player_Velocity = target_Distance / (Mathf.Sin (2 * angle * Mathf.Deg2Rad) / gravity);
		float Vx = Mathf.Sqrt (Player_Velocity) * Mathf.Cos (angle * Mathf.Deg2Rad);
		float Vy = Mathf.Sqrt (Player_Velocity) * Mathf.Sin (angle * Mathf.Deg2Rad);

		// Duration is set by horizontal travel only, so the jumper stops at the target's X
		// whatever the height.
		float flightDuration = target_Distance / Vx;
		float elapse_time = 0;

		//perform the simulation of the trajectory
		while (elapse_time < flightDuration) {
					
			// Vertical speed is quartered to flatten the arc on screen, so the path does not
			// follow Vy exactly.
			Player.Translate ((Vx * Time.deltaTime), ((Vy - (gravity * elapse_time))/4) * Time.deltaTime, 0);

			elapse_time += Time.deltaTime;
			// Cleared on the first frame, before the yield, so Update starts this coroutine only
			// once per request.
			simulateNow = false;
			yield return null;

		}
		landed = true; //simulation has reached target
		//trigger countDown to next scene.
		GetComponent<Longjump_Rounds> ().checkSceneToLoad = true;
		// Landing animation is triggered at most twice during this component's life.
		if (playOnce < 2) {
			animChar.land = true; //play landing animation
			GetComponent<Longjump_Run>().playLand = true;
			playOnce++;
		}
	}

	void moveTarget () 
	{
		if (GetComponent<Longjump_Input> ().calculateLandingPos == true) {
			// The request flag is consumed here, so each request places the target once.
			GetComponent<Longjump_Input>().calculateLandingPos = false;
		
			angle = GetComponent<Longjump_Input>().selectedAngle;
			magnitude = GetComponent<Longjump_Input>().powerAccumulated;
		
			//	xPos = 2v^2 * cos(angle) * sin(angle)/gravity
			float rangeFactor = 2* Mathf.Pow (magnitude, 2)/gravity;
			float cosAngle = Mathf.Cos (angle*Mathf.PI /180);
			float sinAngle = Mathf.Sin (angle*Mathf.PI /180);
			// With power 10 and angle 45: rangeFactor = 2, cos·sin = 0.5, giving 1 before scaling by
			// 10, the offset and 0.405.
			targetXPos = rangeFactor*cosAngle*sinAngle;
			targetXPos = targetXPos * 10;
			targetXPos = targetXPos - offset;
			targetXPos = targetXPos * 0.405f;
			// Weak or flat jumps are clamped so the target never goes behind zeroPoint.
			if (targetXPos < zeroPoint) {
				targetXPos = zeroPoint;
			}
			Target.transform.position = new Vector3 (targetXPos, Target.transform.position.y, Target.transform.position.z);
			targetMoved = true;
			midX = Target.transform.position.x/2;
		} 
	}
}
