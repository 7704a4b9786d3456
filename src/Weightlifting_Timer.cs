/*
 * Runs the weightlifting round's timers. A ready/go countdown enables the power buttons and starts
 * a 5-second power-mash window. A 2-second lift window follows, then a balance timer that switches
 * on three lights and awards the round. The class also reads play and lift clicks through a GUI
 * camera raycast, plays announcer and light sounds from flags, and animates the ready and go signs
 * with chained coroutines. Results go into Weightlifting_StatesManager as "pass"/"fail" strings,
 * round scores go to PlayerPrefs, and Weightlifting_Rounds.checkSceneToLoad is raised when a round
 * ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Weightlifting_Timer : MonoBehaviour 
{
	public static Weightlifting_Timer instance = null;

    [Header("CharacterAnimationManager")]
    public CharacterAnimationManager cam;

    /// <summary>
    /// Elapsed seconds for each phase. Each timer is held at 0 while its start flag is false, so
    /// every run begins from 0.
    /// </summary>
    float readyTimer;
	float powerPhaseTimer;
	float liftPhaseTimer;
	float balancePhaseTimer;

    [Header("Camera Variables")]
    public RaycastHit hit;
	public Camera guiCamera;
	
	[Header ("Instructions")]
	public Transform[] goReady;
	public Collider playButtonCollider;
	
	[Header ("Timer Booleans")]
	public bool startReadyTimer;
	public bool startPowerPhaseTimer;
	public bool startLiftPhaseTimer;
	public bool startBalancePhaseTimer;
	
	[Header ("Audio Booleans")]
	bool playReadyAudio;
	bool playGoAudio;
	public bool playFail;
	public bool playLight1;
	public bool playLight2;
	public bool playLight3;
	

	
	[Header ("Audio File")]
	public AudioClip audioReady;
	public AudioClip audioGo;
	public AudioClip audioDrop;
	public AudioClip audioLight;
	
	[Header ("Timer Bar")]
	public Transform timerBarHolder;
	public Transform timerBarInitPos;
	public Transform timerBar;
	public List<Transform> timerStartEnd;
	float iPercentTimerbar;
	
	[Header ("Colliders")]
	Collider[] powerButtonsColliders = new Collider[2];
	Collider liftButtonCollider;
	
	
	/// <summary>
	/// Once-only gates. doOnce steps the ready/go cues and turnLightOnce counts lit lights from 0
	/// to 3. medalBarOnce, animOnce, failOnce1 and winOnce each let their block run once per scene
	/// load. failOnce1 is shared by the power and lift fails, so the drop sound and midFail
	/// animation play at most once between the two.
	/// </summary>
	int doOnce;
	int turnLightOnce;
	int medalBarOnce;
	int animOnce;
	int failOnce1;

    int winOnce;


	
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
		guiCamera = GameObject.FindWithTag("GuiCamera").GetComponent<Camera>();

        cam = GameObject.FindGameObjectWithTag("characterAnimation").GetComponent<CharacterAnimationManager>();


        liftButtonCollider = GameObject.Find("LiftButton").GetComponent<Collider>();
		// goReady[0] and goReady[1] are the ready and go signs animated below, goReady[2] is
		// hidden when play is pressed, and goReady[3] starts hidden.
		goReady[3].gameObject.SetActive(false);
		timerStartEnd = new List<Transform>
		{
			GameObject.Find("TimerBar_Start").transform,
			GameObject.Find("TimerBar_End").transform
		};
		
		timerBar = GameObject.FindWithTag("TimerBar").transform;
		timerBarHolder = GameObject.Find("HOLDER_TIMER").transform;
		// The bar starts at TimerBar_Start, and both the power and lift timers lerp it from
		// timerStartEnd[0] toward timerStartEnd[1].
		timerBar.position = timerStartEnd[0].position;
		timerBarInitPos = GameObject.Find("TimerBarOutPosition").transform;
		powerButtonsColliders[0] = GameObject.FindGameObjectWithTag("PowerButton").GetComponent<Collider>();
		powerButtonsColliders[1] = GameObject.FindGameObjectWithTag("PowerButton2").GetComponent<Collider>();
		
		for (int i = 0; i < powerButtonsColliders.Length; i++)
		{
			powerButtonsColliders[i].enabled = false;
		}
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first round shows the instructions.
		// From round 2 on, the play step is skipped using the same switch the play button makes.
		if (PlayerPrefs.GetInt("wl_currentRound") > 1) 
		{
			Weightlifting_StatesManager.instance.inSelectWeightPhase = true;
			Weightlifting_StatesManager.instance.inInstructionPhase = false;
			goReady[2].gameObject.SetActive(false);
			GetComponent<Weightlifting_SelectWeight>().confirmWeightButton.SetActive(true);
				Debug.Log("Confirm weight button set to true");

		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		increaseTimer();
		inputManager();
		AudioManager();

	}
	
	void inputManager()		//ready to play button
	{
		if (Input.GetMouseButtonUp(0))
		{
			Ray _ray = guiCamera.ScreenPointToRay(Input.mousePosition);
			// A mouse release over the play button moves the round to weight selection.
			// inInstructionPhase must also be cleared, because the states manager lets that flag
			// override the later phases.
			if(playButtonCollider.Raycast(_ray, out hit,100))
			{
				Weightlifting_StatesManager.instance.inSelectWeightPhase = true;
				Weightlifting_StatesManager.instance.inInstructionPhase = false;
				goReady[2].gameObject.SetActive(false);
				GetComponent<Weightlifting_SelectWeight>().confirmWeightButton.SetActive(true);

            }
			
			// A lift click counts only during the lift phase and while liftPhaseTimer is under 2
			// s. That timer stays 0 until startLiftPhaseTimer is set, so a click while the timer
			// bar is still sliding in also passes. Success switches straight to the balance phase
			// and resets the timer bar.
			if (Weightlifting_StatesManager.instance.inLiftWeightPhase == true && liftButtonCollider.Raycast(_ray, out hit, 100) && liftPhaseTimer < 2f)
			{
				Weightlifting_StatesManager.instance.liftWeightResult = "pass";
				if(animOnce < 1)
				{
                    animOnce++;
                    cam.liftHigh = true;
				}

				Weightlifting_StatesManager.instance.inLiftWeightPhase = false;
				Weightlifting_StatesManager.instance.inBalancePhase = true;
				resetTimerBar();
				Weightlifting_StatesManager.instance.showLights = true;
				Weightlifting_StatesManager.instance.showBalanceMeter = true;

			}
		}
	}

    void increaseTimer()
    {
        // The countdown in readyTimer seconds: the ready cue plays at 1.5, and at 3.4 the go cue
        // plays and the power buttons are enabled. The ready sign is hidden from 3.4 to 3.9, and
        // above 4.2 the go sign hides and the power-mash timer takes over.
        if (startReadyTimer)
        {
            readyTimer += Time.deltaTime;

            // doOnce keeps each cue and its animation to one play, reaching 1 after ready and 2
            // after go.
            if (readyTimer >= 1.5f && readyTimer <= 3.4f)
            {
                if (doOnce < 1)
                {
                    playReadyAudio = true;
                    doOnce++;
                    StartCoroutine(Ready(0));
                }

            }

            if (readyTimer >= 3.4f && readyTimer <= 3.9f)
            {
                if (doOnce < 2)
                {
                    playGoAudio = true;
                    doOnce++;
                    for (int i = 0; i < powerButtonsColliders.Length; i++)
                    {
                        powerButtonsColliders[i].enabled = true;
                    }
                    StartCoroutine(Go(0));
                }

                goReady[0].gameObject.SetActive(false);
            }

            if (readyTimer > 4.2f)
            {
                startReadyTimer = false;
                goReady[1].gameObject.SetActive(false);
                startPowerPhaseTimer = true;
            }
        }
        else
        {
            readyTimer = 0.0f;
        }

        //------------------------------------------------------------------------------------------//

        //Tangani jika timer di mulai
        //Ada tiga skenario kemenangan

        //jika tower power terkumpul dalam 5 detik
        //jika Lift button di klik pada waktu 2 detik

        if (startPowerPhaseTimer)
        {
            if (medalBarOnce < 1)
            {
                medalBarOnce++;
                Weightlifting_StatesManager.instance.showMedalBar = false;
            }
            // The fill factor is powerPhaseTimer × fixedDeltaTime × 10. With a fixedDeltaTime of
            // 0.02 that rises by 0.2 per second, so the bar reaches its end at 5 s. A "pass"
            // freezes the timer below 5, so the branch below never runs for a passed round.
            if (powerPhaseTimer < 5f && Weightlifting_StatesManager.instance.powerMashResult!= "pass")
            {
                powerPhaseTimer += Time.deltaTime;
                timerBar.position = Vector3.Lerp(timerStartEnd[0].position, timerStartEnd[1].position, powerPhaseTimer * Time.fixedDeltaTime * 10);
            }


            // Failing the power phase marks the game ended and plays the fail animation and sound
            // once. It also records a score of 0 under "wl_round" + currentRound + "Score" and
            // sets Weightlifting_Rounds.checkSceneToLoad.
            if ( powerPhaseTimer > 5.0f)
            {
                if (Weightlifting_StatesManager.instance.powerMashResult != "pass")
                {
                    if (failOnce1 < 1)
                    {
                        Weightlifting_StatesManager.instance.gameEnd = true;
                        failOnce1++;
                        cam.midFail = true;
                        playFail = true;
                    }

                    Weightlifting_StatesManager.instance.powerMashResult = "fail";
                    GetComponent<Weightlifting_Rounds>().checkSceneToLoad = true;
                    PlayerPrefs.SetInt("wl_round" + GetComponent<Weightlifting_Rounds>().currentRound + "Score", 0);
                }
                powerPhaseTimer = 0;
                startPowerPhaseTimer = false;
            }
        }
        else
        {
            powerPhaseTimer = 0.0f;
        }
        //Untuk mengetahui jika lift button di klik pada waktu 2 detik
        if (startLiftPhaseTimer)
        {
            // The lift timer uses the same bar with factor liftPhaseTimer × fixedDeltaTime × 50,
            // which rises by 1 per second at a fixedDeltaTime of 0.02. The bar is therefore full
            // after 1 s, and because Vector3.Lerp clamps, it holds there until the 2 s limit.
            if (liftPhaseTimer < 2 && Weightlifting_StatesManager.instance.liftWeightResult != "pass")
            {
                liftPhaseTimer += Time.deltaTime;
                timerBar.position = Vector3.Lerp(timerStartEnd[0].position, timerStartEnd[1].position, liftPhaseTimer * Time.fixedDeltaTime * 50f);
            }


            if (liftPhaseTimer > 2 && Weightlifting_StatesManager.instance.liftWeightResult != "pass")
            {
                if (failOnce1 < 1)
                {
                    Weightlifting_StatesManager.instance.gameEnd = true;
                    failOnce1++;
                    cam.midFail = true;
                    playFail = true;
                }
                startLiftPhaseTimer = false;
                Weightlifting_StatesManager.instance.liftWeightResult = "fail";
                PlayerPrefs.SetInt("wl_round" + GetComponent<Weightlifting_Rounds>().currentRound + "Score", 0);
                GetComponent<Weightlifting_Rounds>().checkSceneToLoad = true;
                Debug.Log("Fail");
            }
        }
        else
        {
            liftPhaseTimer = 0;
        }
        //Untuk mengetahui jika formullah api keseimbangan berhasil/ver.3 target
        if(startBalancePhaseTimer)
		{
			// The else-if chain tests the highest band first: 3 s lights light 1, 4 s lights light
			// 2 and 5 s lights light 3. turnLightOnce caps the count, so each band fires its light
			// and sound cue once.
			if (Weightlifting_StatesManager.instance.balanceResult != "fail") 
			{
				balancePhaseTimer += Time.deltaTime;
				
				
				if (balancePhaseTimer >= 5) 
				{
					if (turnLightOnce < 3) 
					{
						turnLightOnce++;
						Weightlifting_StatesManager.instance.showLight3 = true;
						playLight3 = true;
					}
					
				}
				else if(balancePhaseTimer >= 4) 
				{
					if (turnLightOnce < 2) 
					{
						turnLightOnce++;
						Weightlifting_StatesManager.instance.showLight2 = true;
						playLight2 = true;
					}
				}
				else if(balancePhaseTimer >= 3) 
				{
					if (turnLightOnce < 1) 
					{
						turnLightOnce++;
						Weightlifting_StatesManager.instance.showLight1 = true;
						playLight1 = true;
					}
					
				}
				
				
				
				//Tantangan untuk stop di 5 detik, agar formullah api keseimbangan menemukan target
				if (balancePhaseTimer > 5) 
				{

                    // Past 5 s the round is won and the win animation fires once. Every later
                    // frame re-saves the selected weight as the round score and as
                    // wl_LastWeightLifted, and stops the balance action. The timer keeps running,
                    // and after 6 s checkSceneToLoad is set.
                    if (winOnce < 1)
                    {
                        cam.wl_win = true;
                        winOnce++;
                    }

					Weightlifting_StatesManager.instance.balanceResult = "pass";
					PlayerPrefs.SetInt("wl_round" + GetComponent<Weightlifting_Rounds>().currentRound + "Score", GetComponent<Weightlifting_SelectWeight>().weight);
					PlayerPrefs.SetInt("wl_LastWeightLifted", GetComponent<Weightlifting_SelectWeight>().weight);
					GetComponent<Weightlifting_Balance>().action = "stop";
					if (balancePhaseTimer > 6)
					{
						GetComponent<Weightlifting_Rounds>().checkSceneToLoad = true;
					}

				}
			}
		}
		else
		{
			balancePhaseTimer = 0;
		}
    }

	/// <summary>
	/// Clears showTimerBar, snaps the holder back to its off-screen marker and puts the bar at its
	/// start, ready for the next timed phase. It is called on lift success and by the states
	/// manager on a fail.
	/// </summary>
	public void resetTimerBar()
	{
		Weightlifting_StatesManager.instance.showTimerBar = false;
		timerBarHolder.position = timerBarInitPos.position;
		timerBar.position = timerStartEnd[0].position;
	}
	
	/// <summary>
	/// Plays each raised sound flag once and clears it. The three light cues share one clip at
	/// rising pitches of 1.0, 1.5 and 2.0.
	/// </summary>
	void AudioManager()
	{
		if (playReadyAudio) 
		{
			playReadyAudio = false;
			SoundManager.instance.PlaySingleAnnouncer(audioReady);
		}
		
		if (playGoAudio) 
		{
			playGoAudio = false;
			SoundManager.instance.PlaySingleAnnouncer(audioGo);
		}
		
		if (playFail) 
		{
			playFail = false;
			SoundManager.instance.PlaySingle(audioDrop);
		}
		
		if (playLight1) 
		{
			playLight1 = false;
			SoundManager.instance.playWithSpecificPitch(audioLight, 1.0f);
		}

		if (playLight2) 
		{
			playLight2 = false;
			SoundManager.instance.playWithSpecificPitch(audioLight, 1.5f);
		}
		
		if (playLight3) 
		{
			playLight3 = false;
			SoundManager.instance.playWithSpecificPitch(audioLight, 2f);
		}
	}
	
	IEnumerator Ready(float fTime)
	{
		bool isReady = false;
		if (!isReady) 
		{
			// t advances by deltaTime / 0.2, so the pop-in takes 0.2 s, about 12 frames at 60 fps.
			// Ready2 starts once the pop is done.
			float fScaleDuration = 0.2f;
			Vector3 vActualRotation = new Vector3(0,0,0);
			Vector3 vTargetAngle = new Vector3(0,0,10);
			Vector3 vActualSize = new Vector3(0f, 0f, 0f);
			Vector3 vTargetScale = new Vector3(1f, 1f, 1f);
			float t = 0.0f;
			while(t < 1.0f)
			{
				goReady[0].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[0].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
				yield return null;
				
				isReady = true;
				t += Time.deltaTime / fScaleDuration;
			}
			StartCoroutine(Ready2(0));

		}

	}
	
	/// <summary>
	/// Eases the ready sign back from 10° to 0° and from scale 1 to 0.5 over 5 s. increaseTimer
	/// hides goReady[0] at readyTimer 3.4, which is about 1.7 s into this ease (t ≈ 0.34).
	/// </summary>
	IEnumerator Ready2(float fTime)
	{
		bool isReady2 = false;
		if (!isReady2)
		{
			float fScaleDuration = 5f;
			Vector3 vActualRotation = new Vector3(0,0,10);
			Vector3 vTargetAngle = new Vector3(0,0,0);
			Vector3 vActualSize = new Vector3(1f, 1f, 1f);
			Vector3 vTargetScale = new Vector3(0.5f, 0.5f, 0.5f);
			
			float t = 0f;
			while (t < 1f)
			{
				goReady[0].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[0].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
				yield return null;
				isReady2 = true;
				t += Time.deltaTime / fScaleDuration;
			}
		}
	}
	
	/// <summary>
	/// Pops the go sign from scale 0 to 3 with a 20° tilt over 0.2 s, then starts Go2.
	/// </summary>
	IEnumerator Go(float fTime)
	{
		
		bool isGo = false;
		if (!isGo) 
		{
			float fScaleDuration = 0.2f;
			Vector3 vActualRotation = new Vector3(0,0,0);
			Vector3 vTargetAngle = new Vector3(0,0,20);
			Vector3 vActualSize = new Vector3(0f, 0f, 0f);
			Vector3 vTargetScale = new Vector3(3f, 3f, 3f);
			float t = 0.0f;
			while(t < 1f)
			{
				goReady[1].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[1].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
				yield return null;
				
				isGo = true;
				t += Time.deltaTime / fScaleDuration;
				
			}
			StartCoroutine(Go2(0));
		}

	}
	
	/// <summary>
	/// t runs from 0 to 1.5 at 10 per second, which takes about 0.15 s. Vector3.Lerp clamps t at 1,
	/// so the sign reaches 0° and scale 0.5 after 0.1 s and holds for the remaining 0.05 s.
	/// </summary>
	IEnumerator Go2(float fTime)
	{
		bool isGo2 = false;
		if (!isGo2)
		{
			float fScaleDuration = 0.1f;
			
			Vector3 vActualRotation = new Vector3(0,0,20);
			Vector3 vTargetAngle = new Vector3(0,0,0);
			Vector3 vActualSize = new Vector3(3f, 3f, 3f);
			Vector3 vTargetScale = new Vector3(0.5f, 0.5f, 0.5f);
			
			float t = 0f;
			while (t < 1.5f)
			{
				goReady[1].eulerAngles = Vector3.Lerp(vActualRotation, vTargetAngle, t);
				goReady[1].localScale = Vector3.Lerp(vActualSize, vTargetScale, t);
				yield return null;
				isGo2 = true;
				t += Time.deltaTime / fScaleDuration;
			}
		}
	}
}
