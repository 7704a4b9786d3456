/*
 * Drives the weightlifting round as a set of phase flags (instruction, select weight, power mash,
 * lift, balance) and shows, hides and slides the matching GUI each frame. Weightlifting_Timer and
 * other components flip the phase and result fields. Update first reduces the flags to one active
 * phase, then moves GUI pieces toward their scene markers, then tears down GUI once any result is
 * "fail", and finally hides the balance GUI after a "pass". Results are plain strings compared
 * with "fail" and "pass", and every GUI object is located by name or tag in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Weightlifting_StatesManager : MonoBehaviour 
{
	/// <summary>
	/// Singleton that Weightlifting_Timer reaches as Weightlifting_StatesManager.instance. Awake
	/// keeps the first instance and destroys later copies.
	/// </summary>
	public static Weightlifting_StatesManager instance = null;
	
	[Header ("States")]
	public bool inInstructionPhase = true;
	public bool inSelectWeightPhase;
	public bool inPowerMashPhase;
	public bool inLiftWeightPhase;
	public bool inBalancePhase;
	
	
	[Header ("Pass/Fail Variables")]
	public string powerMashResult;
	public string liftWeightResult;
	public string balanceResult;
	public bool gameEnd;
	
	[Header ("GUI Booleans")]
	public bool showTimerBar;
	public bool showMedalBar;
	public bool showPowerBar;
	public bool showPowerButtons;
	public bool showLiftButton;
	public bool showLights;
	public bool showBalanceMeter;
	public bool showLight1;
	public bool showLight2;
	public bool showLight3;
	
	[Header ("Select Weight GUI")]
	GameObject selectWeightSign;
	GameObject attemptSign;
	
	[Header ("PowerMash GUI")]
	GameObject[] powerButtons = new GameObject[2];
	GameObject[] greenLights = new GameObject[3];
	
	[Header ("LiftWeight GUI")]
	GameObject liftButton;
	Transform liftButtonSceenPos;
	
	[Header ("Balance GUI")]
	Transform gaugeLight;
	Transform gaugeLightScenePos;
	Transform balanceMeterHolder;
	Transform balanceMeterScenePos;
	
	[Header ("Shared GUI Objects")]
	Transform timerBar;
	Transform timerBarScenePos;
	Transform medalBar;
	Transform medalBarScenePos;
	Transform medalBarOutPos;
	Transform powerBar;
	Transform powerBarScenePos;
	Transform powerButtonHolder;
	Transform powerButtonScenePos;
	Transform powerButtonOutPos;
	
	
	/// <summary>
	/// Once-only gates. roundFailOnce limits the power and lift fail teardown to one pass, and
	/// startOnce limits the balance start (random action plus timer start) to one pass.
	/// </summary>
	int roundFailOnce;
	int startOnce;
	
	float timer;
	
	
	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}


	// Use this for initialization
	void Start () 
	{
		// GameObject.Find and FindWithTag return only active objects, so these lookups must run
		// before GUIHandler first deactivates any piece. A name that isn't found gives null, and
		// the chained .transform then throws.
		timer = 0;
		
		//timer, medal and power bars
		timerBar = GameObject.Find("HOLDER_TIMER").transform;
		timerBarScenePos = GameObject.Find("TimerBarPosition").transform;
		medalBar = GameObject.Find("HOLDER_MEDALCOUNT").transform;
		medalBarScenePos = GameObject.Find("MedalCountPosition").transform;
		medalBarOutPos = GameObject.Find("MedalCountOutPos").transform;
		powerBar = GameObject.Find("HOLDER_POWERBAR").transform;
		powerBarScenePos = GameObject.Find("PowerBarScenePos").transform;
		
		
		//select weight
		selectWeightSign = GameObject.Find("SelectWeight_sign");
		attemptSign = GameObject.Find("Attempt_sign");
		
		//power phase
		powerButtons[0] = GameObject.FindWithTag("PowerButton");
		powerButtons[1] = GameObject.FindWithTag("PowerButton2");
		powerButtonHolder = GameObject.Find("PowerButtonHolder").transform;
		powerButtonScenePos = GameObject.Find("PowerButtonScenePos").transform;
		powerButtonOutPos = GameObject.Find("PowerButtonOutPos").transform;
		
		
		//lift phase
		liftButton = GameObject.Find("LiftButton");
		liftButtonSceenPos = GameObject.Find("LiftButtonScenePos").transform;
		
		//balance phase
		gaugeLight = GameObject.Find("GaugeLight_BG").transform;
		gaugeLightScenePos = GameObject.Find("GaugeLightScenePos").transform;
		balanceMeterHolder = GameObject.Find("Balance Meter Holder").transform;
		balanceMeterScenePos = GameObject.Find("BalanceMeterScenePos").transform;
		// Index i maps to the object named "light" + (i + 1), so greenLights[0] is light1. All
		// three start hidden and are switched on one at a time during the balance phase.
		for (int i = 0; i < greenLights.Length; i++)
		{
			greenLights[i] = GameObject.Find("light" + (i + 1));
		}
		for (int i = 0; i < greenLights.Length; i++)
		{
			greenLights[i].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Order matters: stateSelector settles the phase flags before GUIHandler and checkFail
		// read them in the same frame.
		stateSelector();
		GUIHandler();
		checkFail();
		balancePhaseWinHideGUI();

	}
	
	/// <summary>
	/// The blocks run in phase order, and each block clears the other flags, so the earliest true
	/// flag wins. For example, with inInstructionPhase and inSelectWeightPhase both true, the first
	/// block clears select. This is why callers also clear inInstructionPhase when they advance.
	/// </summary>
	void stateSelector()	//handles states
	{
		//in instruction phase
		if (inInstructionPhase) 
		{
			inSelectWeightPhase = false;
			inPowerMashPhase = false;
			inLiftWeightPhase = false;
			inBalancePhase = false;
		}
		
		//in select weight phase
		if (inSelectWeightPhase) 
		{
			inInstructionPhase = false;
			inPowerMashPhase = false;
			inLiftWeightPhase = false;
			inBalancePhase = false;
		}
		
		//in power mash phase
		if (inPowerMashPhase) 
		{
			inInstructionPhase = false;
			inSelectWeightPhase = false;
			inLiftWeightPhase = false;
			inBalancePhase = false;
		}
		
		
		
		//in lift weight
		if (inLiftWeightPhase) 
		{
			inInstructionPhase = false;
			inSelectWeightPhase = false;
			inPowerMashPhase = false;
			inBalancePhase = false;

		}
		
		if (inBalancePhase) 
		{	
			inInstructionPhase = false;
			inSelectWeightPhase = false;
			inPowerMashPhase = false;
			inLiftWeightPhase = false;
		}
		
	}
	
	/// <summary>
	/// Each branch toggles an object only when its active state differs from the target. Pieces
	/// slide with Mathf.Lerp(current, target, k × deltaTime), which covers that share of the
	/// remaining gap each frame. At 60 fps with k = 4, that is about 6.7% per frame, so a piece
	/// eases in without quite arriving. The power, lift and balance branches are skipped once their
	/// result is "fail", leaving cleanup to checkFail.
	/// </summary>
	void GUIHandler()	//handles GUIs
	{
		if (inInstructionPhase) 
		{
			for (int i = 0; i < powerButtons.Length; i++)
			{
				if (powerButtons[i].activeInHierarchy) 
				{
					powerButtons[i].SetActive(false);
				}
			}
			if (powerBar.gameObject.activeInHierarchy) 
			{
				powerBar.gameObject.SetActive(false);
			}
			if (liftButton.activeInHierarchy) 
			{
				liftButton.SetActive(false);
			}

			if (attemptSign.activeInHierarchy || selectWeightSign.activeInHierarchy) 
			{
				attemptSign.SetActive(false);
				selectWeightSign.SetActive(false);
			}

		}
		
		
		
		if (inSelectWeightPhase) 
		{
			for (int i = 0; i < powerButtons.Length; i++)
			{
				if (powerButtons[i].activeInHierarchy) 
				{
					powerButtons[i].SetActive(false);
				}
			}
			if (powerBar.gameObject.activeInHierarchy) 
			{
				powerBar.gameObject.SetActive(false);
			}
			if (liftButton.activeInHierarchy) 
			{
				liftButton.SetActive(false);
			}
			
			// If either sign is hidden, both are switched on, which keeps the two signs in step.
			if (!attemptSign.activeInHierarchy || !selectWeightSign.activeInHierarchy) 
			{
				attemptSign.SetActive(true);
				selectWeightSign.SetActive(true);
			}
		}
		
		
		
		
		if(powerMashResult != "fail" && inPowerMashPhase)
		{
			for (int i = 0; i < powerButtons.Length; i++)
			{
				if (!powerButtons[i].activeInHierarchy) 
				{
					powerButtons[i].SetActive(true);
				}
			}
			if (!powerBar.gameObject.activeInHierarchy) 
			{
				powerBar.gameObject.SetActive(true);
			}
			if (showPowerBar && showPowerButtons) 
			{
				powerBar.position = new Vector3(Mathf.Lerp(powerBar.position.x, powerBarScenePos.position.x, 4*Time.deltaTime)//x pos
				                                ,powerBar.position.y //y pos
				                                ,powerBar.position.z);// z pos
				
				
				powerButtonHolder.position = new Vector3(Mathf.Lerp(powerButtonHolder.position.x, powerButtonScenePos.position.x, 5*Time.deltaTime)
				                                         ,powerButtonHolder.position.y
				                                         ,powerButtonHolder.position.z);
			}
			if (showTimerBar) 
			{
				timerBar.position = new Vector3(timerBar.position.x
				                                ,Mathf.Lerp(timerBar.position.y, timerBarScenePos.position.y, 6*Time.deltaTime)
				                                ,timerBar.position.z);
			}
			if (showMedalBar) 
			{
				medalBar.position = new Vector3(medalBar.position.x
				                                ,Mathf.Lerp(medalBar.position.y, medalBarScenePos.position.y, 4*Time.deltaTime)
				                                ,medalBar.position.z);
			}
			else
			{
				// When showMedalBar is false (Weightlifting_Timer clears it when the power timer
				// starts), the medal bar drifts toward its off-screen marker at the slower rate of
				// 1 × deltaTime.
				medalBar.position = new Vector3(medalBar.position.x
				                                ,Mathf.Lerp(medalBar.position.y, medalBarOutPos.position.y, 1*Time.deltaTime)
				                                ,medalBar.position.z);
			}
			
			if (liftButton.activeInHierarchy) 
			{
				liftButton.SetActive(false);
			}
			
			
		}
		
		if(liftWeightResult != "fail" && inLiftWeightPhase)
		{
			// This flag is forced on every frame of the lift phase, so the timer bar slides back
			// in even after resetTimerBar cleared it.
			showTimerBar = true;
			
			for (int i = 0; i < powerButtons.Length; i++)
			{
				if (powerButtons[i].activeInHierarchy) 
				{
					powerButtons[i].SetActive(false);
				}
			}
			if (powerBar.gameObject.activeInHierarchy) 
			{
				powerBar.gameObject.SetActive(false);
			}
			
			if (showLiftButton) 
			{
				liftButton.transform.position = new Vector3(Mathf.Lerp(liftButton.transform.position.x, liftButtonSceenPos.position.x, 6*Time.deltaTime)//x pos
				                                            ,liftButton.transform.position.y //y pos
				                                            ,liftButton.transform.position.z);// z pos
			}
			if (showTimerBar) 
			{
				timerBar.position = new Vector3(timerBar.position.x
				                                ,Mathf.Lerp(timerBar.position.y, timerBarScenePos.position.y, 6*Time.deltaTime)
				                                ,timerBar.position.z);
			}
			
			if (!liftButton.activeInHierarchy) 
			{
				liftButton.SetActive(true);
			}
			
			// The lift timer starts once the marker's y minus the bar's y drops under 0.1. Setting
			// the flag again on later frames changes nothing.
			if ((timerBarScenePos.position.y - timerBar.position.y) < 0.1f) 
			{
				Weightlifting_Timer.instance.startLiftPhaseTimer = true;
			}
		}
		
		if(balanceResult != "fail" && inBalancePhase)
		{
			if (liftButton.activeInHierarchy) 
			{
				liftButton.SetActive(false);
			}
			if (showLights) 
			{
				gaugeLight.position = new Vector3(gaugeLight.position.x
				                                  ,Mathf.Lerp(gaugeLight.position.y, gaugeLightScenePos.position.y, 6*Time.deltaTime)
				                                  ,gaugeLight.position.z);
			}
			if (showBalanceMeter) 
			{
				balanceMeterHolder.position = new Vector3(balanceMeterHolder.position.x
				                                          ,Mathf.Lerp(balanceMeterHolder.position.y, balanceMeterScenePos.position.y, 4*Time.deltaTime)
				                                          ,balanceMeterHolder.position.z);
			}
			// This runs once the holder's y minus its marker's y drops under 0.4, and startOnce
			// lets it run only one time. Random.Range(0,2) yields 0 or 1, so Weightlifting_Balance
			// gets action "kiri" or "kanan" with even odds, and then the balance timer starts.
			if ((balanceMeterHolder.position.y - balanceMeterScenePos.position.y) < 0.4f && startOnce < 1) 
			{
				startOnce++;
				if (Random.Range(0,2) == 0) 
				{
					GetComponent<Weightlifting_Balance>().action = "kiri";
				}
				else
				{
					GetComponent<Weightlifting_Balance>().action = "kanan";
				}
				
				Weightlifting_Timer.instance.startBalancePhaseTimer = true;
			}
			
			// Lights are only ever switched on here. Weightlifting_Timer's balance timer raises
			// the showLight flags one per second.
			if (showLight1) 
			{
				greenLights[0].SetActive(true);
			}
			if (showLight2) 
			{
				greenLights[1].SetActive(true);
			}
			if (showLight3) 
			{
				greenLights[2].SetActive(true);
			}
			
			
		}
		
	}
	
	/// <summary>
	/// This runs every frame once any result is "fail". Through roundFailOnce, the power and lift
	/// teardown, including the timer bar reset, happens on the first such frame only, and only for
	/// the phase active at that moment. The balance meter and gauge light are hidden on every frame
	/// spent in the balance phase after a fail.
	/// </summary>
	void checkFail()	//fail phases disable leftover GUI
	{
		if (powerMashResult == "fail" || liftWeightResult == "fail" || balanceResult == "fail") 
		{
			if (roundFailOnce < 1) 
			{
				roundFailOnce++;
				if (inPowerMashPhase) 
				{
					for (int i = 0; i < powerButtons.Length; i++)
					{
						powerButtons[i].SetActive(false);
					}
					powerBar.gameObject.SetActive(false);
					Weightlifting_Timer.instance.resetTimerBar();
				}
				
				if (inLiftWeightPhase) 
				{
					liftButton.SetActive(false);
					Weightlifting_Timer.instance.resetTimerBar();
				}
			}
			
			if (inBalancePhase) 
			{
				balanceMeterHolder.gameObject.SetActive(false);
				gaugeLight.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// After a balance pass, the meter hides at once. timer grows by 0.1 per second, so the gauge
	/// light follows about one second later, when timer exceeds 0.1.
	/// </summary>
	void balancePhaseWinHideGUI()	//balance phase success
	{
		if (inBalancePhase && balanceResult == "pass") 
		{
			timer += 0.1f * Time.deltaTime;
			balanceMeterHolder.gameObject.SetActive(false);
			if (timer > 0.1f) 
			{
				gaugeLight.gameObject.SetActive(false);
			}
		}
	}
}
