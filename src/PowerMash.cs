/*
 * Runs the weightlifting power-mash phase while Weightlifting_StatesManager reports it active.
 * Each accepted press of one of two on-screen buttons adds fPower to fCurPower, and the buttons
 * swap which collider is enabled so only alternating presses count. Every frame, power drains at a
 * rate that choosePowerBuild picks from the bar tier, and the bar is placed between two scene
 * anchors in proportion to power. Reaching fLimit[1] writes "pass" once and moves the state
 * manager to the lift phase, while a "fail" result hides the buttons. Input comes from touches or
 * the mouse according to PlatformDefines.isPC.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerMash : MonoBehaviour
{
	[Header ("CharacterAnimationManager")]
	public CharacterAnimationManager cam;

	[Header ("PowerStart")]
	public  bool                  isPower = false;

	[Header ("ButtonPower")]
	private bool    isPressed;
	private bool    isPressed2;
	/// <summary>
	/// Awake overwrites entries 0 and 1 of both button arrays without allocating them, so each
	/// array must already have at least two slots. Index 0 is the "PowerButton" object and index 1
	/// is "PowerButton2".
	/// </summary>
	public  GameObject[]  goPowerButton;
	public tk2dSprite[] tk2dPowerButton;

	[Header ("Power")]
	public  float                   fCurPower;
	public  float                   fCurMinusPower;
	[Range (0,100)]
	public  float                   fPower;
	[Range (0,100)]
	public  float[]                 fMinusPower;
	public  int                     iCurPower;

	[Header ("PowerBuildUp")]
	[Range (0,100)]
	public  float[]                 fPowerBuld;
	public  float                   fCurPowerBuild;

	[Header ("PowerBar")]
	[Range (0,100)]
	public  float[]                 fLimit;
	public  Transform               tPowerBar;
	public List<Transform>			tStartEnd;
	/// <summary>
	/// Holds fCurPower divided by 6; for example, a power of 30 gives 5.
	/// </summary>
	private float                   iPercentPowerBar;

	[Header ("PowerRun")]
	private int                 	iPowerRun;
	public  float             	fPowerRun;
	[Range (50,200)]     
	public  float[]           	fCurPowerRun;

	[Header ("GuiCamera")]
	private Ray             rRay;
	private RaycastHit      rHit;
	public  Camera          cGuiCam;

	[Header ("MobileTouch")]
	private  Touch     		tTouch;
	private  int    		iTouch;

	[Header ("Audio")]
	private int isButtonRun;
	private int isButtonRun2;
	/// <summary>
	/// doOnce makes the first press of the phase set cam.liftMedium only once; writeOnce limits the
	/// pass transition to a single run.
	/// </summary>
	private int doOnce = 0;
	private int writeOnce = 0;
	private int failOnce;

	void Awake()
	{
		// Any inspector list is replaced with exactly two anchors found by name, start then end,
		// which the bar Lerp in Update reads as index 0 and index 1.
		tStartEnd				= new List<Transform>();

		tStartEnd.Add		(GameObject.Find ("PowerBar_Start").transform);
		tStartEnd.Add		(GameObject.Find ("PowerBar_End").transform);

		isPower         		= false;
		iCurPower       		= 0;

		goPowerButton[0]        = GameObject.FindWithTag ("PowerButton");
		goPowerButton[1]        = GameObject.FindWithTag ("PowerButton2");
		tk2dPowerButton[0]      = GameObject.FindWithTag ("PowerButton").GetComponent<tk2dSprite>();
		tk2dPowerButton[1]      = GameObject.FindWithTag ("PowerButton2").GetComponent<tk2dSprite>();
		cGuiCam                 = GameObject.FindWithTag ("GuiCamera").GetComponent<Camera>();

		tPowerBar               = GameObject.FindWithTag ("PowerBar").transform;

		tPowerBar.position      = tStartEnd[0].position;


		isPressed               = false;
		isPressed2              = false;
	}
	// Use this for initialization
	void Start ()
	{
		// Resolved in Start; the press handlers that use it run only from Update, which comes
		// after Start for this component.
		cam = GameObject.FindGameObjectWithTag ("characterAnimation").GetComponent<CharacterAnimationManager> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Once the pass branch clears this flag, the component stops draining power and reading
		// input.
		if(Weightlifting_StatesManager.instance.inPowerMashPhase == true)
		{
			//Lerp power bar
			iPercentPowerBar  = fCurPower/6f;
			rRay = cGuiCam.ScreenPointToRay (Input.mousePosition);

			// The Lerp factor is fCurPower / fLimit[1], so the bar reaches its end at the cap that
			// passes the phase.
			tPowerBar.position = Vector3.Lerp				(tStartEnd[0].position, tStartEnd[1].position, (fCurPower / fLimit[1]));


			// At the cap, power is pinned to fLimit[1] and the state manager is switched to the
			// lift phase, guarded by writeOnce.
			if(fCurPower >= fLimit[1])
			{
				fCurPower    = fLimit[1];
				if(writeOnce < 1)
				{
					writeOnce ++;
					Weightlifting_StatesManager.instance.powerMashResult 			= "pass";

					Weightlifting_Timer.instance.resetTimerBar();

					Weightlifting_StatesManager.instance.inLiftWeightPhase 		= true;
					Weightlifting_StatesManager.instance.inPowerMashPhase 			= false;
					Weightlifting_StatesManager.instance.showPowerBar				= false;
					Weightlifting_StatesManager.instance.showPowerButtons 			= false;
					Weightlifting_StatesManager.instance.showLiftButton 			= true;


				}


			}
			else if(fCurPower > fLimit[0])
			{
				// The drain is per second: with fCurMinusPower at 12 and a frame of 1/60 s, 0.2 is
				// removed. It uses the rate choosePowerBuild chose on the previous frame, since
				// that call comes later.
				fCurPower -= fCurMinusPower * Time.deltaTime;
			}
			else
			{
				// At or below the floor, power drops to 0. choosePowerBuild, later in this frame,
				// raises it back to fLimit[0] once isPower is set, so zero only sticks before the
				// first press or when fLimit[0] is 0.
				fCurPower = 0f;
			}

			// While the state manager reports "fail", the buttons are hidden and power is reset
			// every frame before choosePowerBuild clamps it.
			if(Weightlifting_StatesManager.instance.powerMashResult == "fail")
			{
				for(int i = 0 ; i < goPowerButton.Length ; i++)
				{
					goPowerButton[i].SetActive(false);
				}
				fCurPower = 0f;

				if(failOnce < 1)
				{
					failOnce ++;
				}
			}


			// Runs before input, so presses made in this frame only affect the tier on the next
			// frame.
			choosePowerBuild();

			if(!PlatformDefines.isPC)
			{
				getTouchInput();
			}
			else
			{
				getMouseInput();
			}

			//switch between pc and mobile
			if(Input.GetKeyDown(KeyCode.Space))
			{
				PlatformDefines.isPC = true;
			}
		}
	}

	/// <summary>
	/// Two passes run for each touch. The first applies only with exactly one touch and accepts the
	/// Moved phase, so sliding onto a button counts. The second accepts Began with one or two
	/// touches. Three or more touches count nothing.
	/// </summary>
	void getTouchInput ()
	{
		int iTouchCount = Input.touchCount;
		for(int i = 0; i < iTouchCount; i++)
		{
			if(Input.touchCount == 1)
			{
				tTouch = Input.GetTouch (i);
				iTouch = tTouch.fingerId;

				rRay = cGuiCam.ScreenPointToRay (tTouch.position);

				if(Physics.Raycast (rRay, out rHit, Mathf.Infinity))
				{
					// An accepted press disables this button's collider, enables the other's and
					// sets its pressed flag, so the same button cannot score twice in a row.
					if (rHit.collider.tag == "PowerButton" && tTouch.fingerId == iTouch && isPressed == false && (tTouch.phase == TouchPhase.Moved) && tTouch.fingerId == iTouch)
					{
						if(doOnce < 1)
						{
							doOnce++;
							cam.liftMedium = true;
						}
						isButtonRun2           = 0;
						isButtonRun++;
						isPower                    = true;
						fCurPower          += fPower;

						goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
						goPowerButton[1].GetComponent<BoxCollider>().enabled = true;


						isPressed              = true;
						isPressed2             = false;

						// The pressed button is dimmed to half alpha and shrunk to 0.6; the other
						// is restored to full opacity at 0.8.
						tk2dPowerButton[0].color    = new Color (1f, 1f, 1f, 0.5f);
						tk2dPowerButton[1].color    = new Color (1f, 1f, 1f, 1f);

						tk2dPowerButton[0].scale    = new Vector3 (0.6f, 0.6f, 0.6f);
						tk2dPowerButton[1].scale    = new Vector3 (0.8f, 0.8f, 0.8f);

					}

					if (rHit.collider.tag == "PowerButton2" && tTouch.fingerId == iTouch && isPressed2 == false && (tTouch.phase == TouchPhase.Moved) && tTouch.fingerId == iTouch)
					{
						if(doOnce < 1)
						{
							doOnce++;
							cam.liftMedium = true;
						}
						isButtonRun            = 0;
						isButtonRun2++;
						isPower                    = true;
						fCurPower          += fPower;


						goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
						goPowerButton[1].GetComponent<BoxCollider>().enabled = false;


						isPressed              = false;
						isPressed2             = true;

						tk2dPowerButton[0].color    = new Color (1f, 1f, 1f, 1f);
						tk2dPowerButton[1].color    = new Color (1f, 1f, 1f, 0.5f);

						tk2dPowerButton[0].scale    = new Vector3 (0.8f, 0.8f, 0.8f);
						tk2dPowerButton[1].scale    = new Vector3 (0.6f, 0.6f, 0.6f);

					}
				}
			}
			// With a single touch, both passes may run, but they need different phases, so one
			// touch adds power at most once per pass per frame.
			if(Input.touchCount > 0 && Input.touchCount < 3)
			{
				tTouch = Input.GetTouch (i);
				iTouch = tTouch.fingerId;

				rRay = cGuiCam.ScreenPointToRay (tTouch.position);

				if(Physics.Raycast (rRay, out rHit, Mathf.Infinity))
				{

					if (rHit.collider.tag == "PowerButton" && tTouch.fingerId == iTouch && isPressed == false && (tTouch.phase == TouchPhase.Began) && tTouch.fingerId == iTouch)
					{
						if(doOnce < 1)
						{
							doOnce++;
							cam.liftMedium = true;
						}
						isButtonRun2           = 0;
						isButtonRun++;
						isPower                    = true;
						fCurPower          += fPower;

						goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
						goPowerButton[1].GetComponent<BoxCollider>().enabled = true;


						isPressed              = true;
						isPressed2             = false;

						tk2dPowerButton[0].color    = new Color (1f, 1f, 1f, 0.5f);
						tk2dPowerButton[1].color    = new Color (1f, 1f, 1f, 1f);

						tk2dPowerButton[0].scale    = new Vector3 (0.6f, 0.6f, 0.6f);
						tk2dPowerButton[1].scale    = new Vector3 (0.8f, 0.8f, 0.8f);
					}

					if (rHit.collider.tag == "PowerButton2" && tTouch.fingerId == iTouch && isPressed2 == false && (tTouch.phase == TouchPhase.Began) && tTouch.fingerId == iTouch)
					{
						if(doOnce < 1)
						{
							doOnce++;
							cam.liftMedium = true;
						}
						isButtonRun            = 0;
						isButtonRun2++;
						isPower                    = true;
						fCurPower          += fPower;


						goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
						goPowerButton[1].GetComponent<BoxCollider>().enabled = false;



						isPressed              = false;
						isPressed2             = true;

						tk2dPowerButton[0].color    = new Color (1f, 1f, 1f, 1f);
						tk2dPowerButton[1].color    = new Color (1f, 1f, 1f, 0.5f);

						tk2dPowerButton[0].scale    = new Vector3 (0.8f, 0.8f, 0.8f);
						tk2dPowerButton[1].scale    = new Vector3 (0.6f, 0.6f, 0.6f);

					}
				}
			}

		}
	}


	/// <summary>
	/// Reuses the rRay built from the mouse position in Update. GetMouseButton stays true while
	/// held, but holding on one button scores once: its collider is off and its flag stays set
	/// until the other button is hit.
	/// </summary>
	void getMouseInput()
	{
		if(Physics.Raycast (rRay, out rHit, 100))
		{
			if(Input.GetMouseButton (0))
			{
				if (rHit.collider.tag == "PowerButton" && isPressed == false)
				{
					if(doOnce < 1)
					{
						doOnce ++;
						cam.liftMedium = true;

					}
					isButtonRun2         = 0;
					isButtonRun++;
					isPower                    = true;
					fCurPower          += fPower;


					goPowerButton[0].GetComponent<BoxCollider>().enabled = false;
					goPowerButton[1].GetComponent<BoxCollider>().enabled = true;



					isPressed              = true;
					isPressed2             = false;

					tk2dPowerButton[0].color    = new Color (1f, 1f, 1f, 0.5f);
					tk2dPowerButton[1].color    = new Color (1f, 1f, 1f, 1f);

					tk2dPowerButton[0].scale    = new Vector3 (0.6f, 0.6f, 0.6f);
					tk2dPowerButton[1].scale    = new Vector3 (0.8f, 0.8f, 0.8f);

				}
				if (rHit.collider.tag == "PowerButton2" && isPressed2 == false)
				{
					if(doOnce < 1)
					{
						doOnce++;

						cam.liftMedium = true;

					}
					isButtonRun            = 0;
					isButtonRun2++;
					isPower                    = true;
					fCurPower          += fPower;

					goPowerButton[0].GetComponent<BoxCollider>().enabled = true;
					goPowerButton[1].GetComponent<BoxCollider>().enabled = false;


					isPressed              = false;
					isPressed2             = true;

					tk2dPowerButton[0].color    = new Color (1f, 1f, 1f, 1f);
					tk2dPowerButton[1].color    = new Color (1f, 1f, 1f, 0.5f);

					tk2dPowerButton[0].scale    = new Vector3 (0.8f, 0.8f, 0.8f);
					tk2dPowerButton[1].scale    = new Vector3 (0.6f, 0.6f, 0.6f);

				}
			}
		}
		else
		{
			// Reached when the ray hits nothing within 100 units, whether or not the button is
			// held.
			isButtonRun         = 0;
			isButtonRun2        = 0;

		}

	}

	/// <summary>
	/// Only acts after the first press sets isPower. It clamps power to the range
	/// fLimit[0]–fLimit[1] and then picks the tier and drain rate from iPercentPowerBar.
	/// </summary>
	void choosePowerBuild()
	{
		if(isPower)
		{
			if(fCurPower >= fLimit[1])
			{
				fCurPower                = fLimit[1];
			}
			if(fCurPower <= fLimit[0])
			{
				fCurPower     = fLimit[0];
			}


			// The tier checks share their boundaries, and later ones win. With fPowerBuld
			// {2,4,6,8}, a value of exactly 4 matches tiers 2 and 3 and ends as tier 3. A value of
			// 5 (power 30) also gives tier 3 and drains at fMinusPower[2].
			if(iPercentPowerBar <= fPowerBuld[0])
			{
				fCurPowerBuild = fPowerBuld[0];
				fCurMinusPower = fMinusPower[0];
				iCurPower = 1;
			}
			if(iPercentPowerBar >= fPowerBuld[0] && iPercentPowerBar <= fPowerBuld[1])
			{
				
				fCurPowerBuild = fPowerBuld[1];
				fCurMinusPower = fMinusPower[1];
				iCurPower = 2;
			}
			if(iPercentPowerBar >= fPowerBuld[1] && iPercentPowerBar <= fPowerBuld[2])
			{
				
				fCurPowerBuild = fPowerBuld[2];
				fCurMinusPower = fMinusPower[2];
				iCurPower = 3;
			}
			if(iPercentPowerBar >= fPowerBuld[2] && iPercentPowerBar <= fPowerBuld[3])
			{
				
				fCurPowerBuild = fPowerBuld[3];
				fCurMinusPower = fMinusPower[3];
				iCurPower = 4;
			}
			// Tier 5 keeps the previous drain rate.
			if(iPercentPowerBar >= fPowerBuld[3])
			{
				
				fCurPowerBuild = fPowerBuld[4];
				iCurPower = 5;
			}
		}
	}
}
