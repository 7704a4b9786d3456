/*
 * Runs the end of a race. Once Control_Run or Control_Swim reports that its false-start or finish
 * animation has played, the transition logo slides toward tStartEnd and a scene loads when it
 * arrives. Each frame it also parses the player's time from the Control_Timer text and records the
 * alien's time. It decides win or loss from which side finished first and sets counters that
 * AudioManager turns into single announcer clips.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Control_ResetGame : MonoBehaviour {
	[Header("SlideGraphic")]
	public GameObject goBlack;
	public Transform goLogo;
	[Header("StartEnd")]
	public bool isSwim;
	public Control_Run sGameEvent;
	public Control_Swim sGameEventSwim;
	[Header("StartEndPosition")]
	public Transform tStartEnd;
	[Range(0, 100)] public int iSpeed;
	[Header("LevelSelection")]
	public int iLevelSelection;
	[Header("PlayerPref")]
	public AI_Dash AlienFinish;
	public AI_Swim AlienFinishSwim;
	public Control_Timer PlayerFinish;
	public float fWinTime;
	public float fAlienTime;
	bool isStopTime;
	[Header("Audio")]
	int iPlayerFinish;
	int iPlayerFinishLast;
	int iAlienFinish;
	public AudioClip aPlayerFinish;
	public AudioClip aPlayerFinishLast;
	public AudioClip aAlienFinish;
	[Header("Finish Game")]
	public bool isPlayerFinish;
	public bool isPlayerLose;
	[Header("Loading")]
	public GameObject goLoadingText;
	[Header("EndGameCountDown")]
	public float fTimeCountDown;
	
	void Start () {
		iPlayerFinish = 0;
		iPlayerFinishLast = 0;
		iAlienFinish = 0;
		isPlayerFinish = false;
		isPlayerLose = false;
		goBlack = GameObject.FindWithTag("TransitionBlack");
		goLogo = GameObject.FindWithTag("TransitionLogo").transform;
		goBlack.GetComponent<MeshRenderer>().enabled = false;
		PlayerFinish = GameObject.FindWithTag("GameManager").GetComponent<Control_Timer>();

		if (isSwim) {
			sGameEventSwim = GameObject.FindWithTag("GameManager").GetComponent<Control_Swim>();
			AlienFinishSwim = GameObject.FindWithTag("Alien").GetComponent<AI_Swim>();
		} else {
			sGameEvent = GameObject.FindWithTag("GameManager").GetComponent<Control_Run>();
			AlienFinish = GameObject.FindWithTag("Alien").GetComponent<AI_Dash>();
		}
	}
	
	void Update () {

		AudioManager();
		EndGameCountDown();
		
		if (isSwim) {

			if (sGameEventSwim.isFalseStartAnim) {
				// Lerp with iSpeed times fixedDeltaTime moves the logo a fixed fraction of the
				// remaining gap each frame. With iSpeed 10 and a fixedDeltaTime of 0.02 that is a
				// fifth of the gap, so the logo eases in until the rounded x values match.
				goLogo.position = Vector3.Lerp(goLogo.position, tStartEnd.position, iSpeed * Time.fixedDeltaTime);
				// Both x values are rounded to three decimals before they are compared.
				if (Mathf.Round(goLogo.position.x * 1000) / 1000 == Mathf.Round(tStartEnd.position.x * 1000) / 1000) {
					Resources.UnloadUnusedAssets();
					// After a false start the scene with build index iLevelSelection loads,
					// instead of scene 11, which is used after a finish.
					SceneManager.LoadScene(iLevelSelection);
				}
			}

			// The finish transition waits until the player's end animation has played and the
			// alien has finished.
			if (sGameEventSwim.isEndRunAnim && AlienFinishSwim.isFinishRace) {
				
				goLogo.position = Vector3.Lerp(goLogo.position, tStartEnd.position, iSpeed * Time.fixedDeltaTime);
				if (Mathf.Round(goLogo.position.x * 1000) / 1000 == Mathf.Round(tStartEnd.position.x * 1000) / 1000) {
					
					PlayerPrefs.SetFloat("fWinTime", fWinTime);
					PlayerPrefs.SetFloat("fAlienTime", fAlienTime);

					if (PlayerPrefs.GetString("gameMode") == "swimming") {
						// A stored best of zero or less counts as no record, and that includes a
						// key that was never set, since GetFloat then returns 0. Otherwise only a
						// smaller time replaces it, so 11.9 replaces 12.5 but 13.0 does not.
						if(PlayerPrefs.GetFloat("swimmingBest") <= 0) {
							PlayerPrefs.SetFloat("swimmingBest", fWinTime);
						} else if (fWinTime < PlayerPrefs.GetFloat("swimmingBest")) {
							PlayerPrefs.SetFloat("swimmingBest", fWinTime);
						}
					}

					Resources.UnloadUnusedAssets();
					SceneManager.LoadScene(11);
				}
				
			}

			// isStopTime latches, so fAlienTime keeps the timer reading from the first frame on
			// which the alien has finished.
			if (AlienFinishSwim.isFinishRace && !isStopTime ) {
				isStopTime = true;
				fAlienTime = PlayerFinish.fTimer;
			}

		} else {

			if (sGameEvent.isFalseStartAnim) {
				goLogo.position = Vector3.Lerp(goLogo.position, tStartEnd.position, iSpeed * Time.fixedDeltaTime);
				if (Mathf.Round(goLogo.position.x * 1000) / 1000 == Mathf.Round(tStartEnd.position.x * 1000) / 1000) {
					Resources.UnloadUnusedAssets();
					SceneManager.LoadScene(iLevelSelection);
				}
			}
			
			if (sGameEvent.isEndRunAnim && AlienFinish.isFinishRace) {
				
				goLogo.position = Vector3.Lerp(goLogo.position, tStartEnd.position, iSpeed * Time.fixedDeltaTime);
				if (Mathf.Round(goLogo.position.x * 1000) / 1000 == Mathf.Round(tStartEnd.position.x * 1000) / 1000) {
					
					PlayerPrefs.SetFloat("fWinTime", fWinTime);
					PlayerPrefs.SetFloat("fAlienTime", fAlienTime);

					if (PlayerPrefs.GetString("gameMode") == "dash") {
						if(PlayerPrefs.GetFloat("dashBest") <= 0) {
							PlayerPrefs.SetFloat("dashBest", fWinTime);
						} else if (fWinTime < PlayerPrefs.GetFloat("dashBest")) {
							PlayerPrefs.SetFloat("dashBest", fWinTime);
						}
					}

					if (PlayerPrefs.GetString("gameMode") == "hurdle") {
						if(PlayerPrefs.GetFloat("hurdleBest") <= 0) {
							PlayerPrefs.SetFloat("hurdleBest", fWinTime);
						} else if (fWinTime < PlayerPrefs.GetFloat("hurdleBest")) {
							PlayerPrefs.SetFloat("hurdleBest", fWinTime);
						}
					}

					Resources.UnloadUnusedAssets();
					SceneManager.LoadScene(11);
				}
				
			}
			
			if (AlienFinish.isFinishRace && !isStopTime ) {
				isStopTime = true;
				fAlienTime = PlayerFinish.fTimer;
			}

		}
		
		if (goLogo.position.x <= 0) {
			goBlack.GetComponent<MeshRenderer>().enabled = true;
			goLoadingText.SetActive (true);
		}

		// The last character is dropped before parsing, so "12.34s" gives 12.34. The text needs at
		// least one character and a number before that last one, or Remove or float.Parse throws.
		string sResult = PlayerFinish.tk2dTimer.text;
		sResult = sResult.Remove(sResult.Length - 1);
		fWinTime = float.Parse(sResult);
		
		if (isSwim) {
			// Win and loss latch against each other. If the player finishes while the alien has
			// not, isPlayerFinish is set and blocks both loss branches. If the alien finishes
			// first, isPlayerLose is set and blocks the win branch.
			if (PlayerFinish.isPlayerEnd && !AlienFinishSwim.isFinishRace && !isPlayerLose) {
				iPlayerFinish++;
				isPlayerFinish = true;
			}
			if (PlayerFinish.isPlayerEnd && AlienFinishSwim.isFinishRace && !isPlayerFinish) {
				iPlayerFinishLast++;
				isPlayerLose = true;
			}
			if (!PlayerFinish.isPlayerEnd && AlienFinishSwim.isFinishRace && !isPlayerFinish) {
				iAlienFinish++;
				isPlayerLose = true;
			}
		} else {
			if (PlayerFinish.isPlayerEnd && !AlienFinish.isFinishRace && !isPlayerLose) {
				iPlayerFinish++;
				isPlayerFinish = true;
			}
			if (PlayerFinish.isPlayerEnd && AlienFinish.isFinishRace && !isPlayerFinish) {
				iPlayerFinishLast++;
				isPlayerLose = true;
			}
			if (!PlayerFinish.isPlayerEnd && AlienFinish.isFinishRace && !isPlayerFinish) {
				iAlienFinish++;
				isPlayerLose = true;
			}
		}
	}

	/// <summary>
	/// Trace: the outcome frame raises a counter from 0 to 1. On the next frame this method runs
	/// first, plays the clip and makes the counter 2, and further increments keep it above 1, so
	/// each clip plays once.
	/// </summary>
	void AudioManager () {
		
		if (iPlayerFinish == 1) {
			SoundManager.instance.PlaySingleAnnouncer(aPlayerFinish);
			iPlayerFinish++;
		}
		if (iPlayerFinishLast == 1) {
			SoundManager.instance.PlaySingleAnnouncer(aPlayerFinishLast);
			iPlayerFinishLast++;
		}
		if (iAlienFinish == 1) {
			SoundManager.instance.PlaySingleAnnouncer(aAlienFinish);
			iAlienFinish++;
		}
		
	}
	
	/// <summary>
	/// fTimeCountDown grows only while the player's end animation has played and the alien is still
	/// racing. After 0.3 s the alien's isEndRun is set.
	/// </summary>
	void EndGameCountDown () {
		
		if (isSwim) {
			if (sGameEventSwim.isEndRunAnim && !AlienFinishSwim.isFinishRace) {
				
				fTimeCountDown += Time.deltaTime;
				if (fTimeCountDown >= 0.3f) {
					AlienFinishSwim.isEndRun = true;
				}
				
			}
		} else {
			if (sGameEvent.isEndRunAnim && !AlienFinish.isFinishRace) {
				
				fTimeCountDown += Time.deltaTime;
				if (fTimeCountDown >= 0.3f) {
					AlienFinish.isEndRun = true;
				}
				
			}
		}
		
	}
	
}
