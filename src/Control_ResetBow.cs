/*
 * Handles taps on the continue prompt and what follows them. A tap leads to another arrow in the
 * same round, to the next game round via scene 7, or to the end of the game, with saved scores and
 * a logo slide before scene 11. Taps are raycast from cCamera and ignored while the pause menu is
 * open. A reset clears state held by the bow, start-game, release-camera, target and sound
 * components. It keeps the bow view up for just over a second, then shows the start prompt again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Control_ResetBow : MonoBehaviour 
{
	[Header("PauseMenuManager")]
	public PauseMenuManager sPauseMenuManager;

	[Header("Camera")]
	public Camera cCamera;
	public GameObject goMainCamera;

	[Header("ResetComponent")]
	public Control_Bow sControlBow;
	public Control_StartGame sControlStartGame;
	public Control_CameraRelease sControlCameraRelease;
	public Control_Target sControlTarget;

	public Control_Wind sControlWind;
	public Control_Sound sControlSound;

	[Header("RoundCountComponent")]
	public Control_Scoreboard sControlScoreboard;

	[Header("ObjectReset")]
	public Transform tGoBow;
	public Transform tGoBowMove;
	public Transform tGoBowFollow;
	public Transform tCameraArrow;

	public GameObject[] goAllReleaseCamera;
     
	public GameObject goTapToContinue;
	public Transform tReleaseCamera;

	[Header("Raycast")]
	private RaycastHit rHit;
	private Ray rRay;

	[Header("ResetTime")]
	private float fResetTime;

	[Header("Reset")]
	public bool isReset;
	public bool isGoToPodium;

	[Header("ResetWind")]
	public bool isResetWind;

	[Header("EndGame")]
	public float fEndTimer;

	[Header("SlideGraphic")]
	public GameObject goBlack;
	public Transform goLogo;

	[Header("StartEndPosition")]
	public Transform tStartEnd;
	[Range(0,100)]
	public int iSpeed;

	[Header("Loading")]
	public GameObject goLoadingText;


	
	// Use this for initialization
	void Start () 
	{
		sPauseMenuManager = GameObject.Find ("PauseMenuManager").GetComponent<PauseMenuManager> ();
		goMainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		sControlBow = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_Bow>();
		sControlStartGame = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_StartGame>();
		sControlCameraRelease = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_CameraRelease>();
		sControlTarget = GameObject.Find("GO_Bullseye").GetComponent<Control_Target>();
		sControlScoreboard = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Control_Scoreboard> ();
		sControlWind = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Control_Wind> ();
		sControlSound = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Control_Sound> ();

		goBlack = GameObject.FindWithTag ("TransitionBlack");
		goLogo = GameObject.FindWithTag ("TransitionLogo").transform;
		goBlack.GetComponent<MeshRenderer> ().enabled = false;
		
		isGoToPodium = false;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		rRay = cCamera.ScreenPointToRay(Input.mousePosition);

		if(Input.GetMouseButtonDown(0) && sPauseMenuManager.pauseMenuIsOpen == false)
		{
			if(Physics.Raycast(rRay, out rHit, Mathf.Infinity))
			{
				// iArrowRound counts arrows in the current round. Below 3, the tap only starts the
				// reset and the wind reset for the next arrow.
				if(rHit.collider.gameObject.tag == "TapToContinue" && sControlBow.iArrowRound != 3)
				{
					isReset = true;
					isResetWind = true;
				}

				// After the third arrow of any round but round 2, the arrow count restarts and the
				// raised game round is saved under iGameRound before the scene change.
				if (rHit.collider.gameObject.tag == "TapToContinue" && sControlBow.iArrowRound == 3 && sControlScoreboard.iGameRound != 2)
				{
					sControlBow.iArrowRound = 0;
					sControlScoreboard.iGameRound += 1;

					PlayerPrefs.SetInt ("iGameRound", sControlScoreboard.iGameRound);
					
					Resources.UnloadUnusedAssets();
					SceneManager.LoadScene(7);
				}

				// Round 2 is the last: its third arrow ends the game, stores both final scores and
				// starts the podium transition handled further down.
				if (rHit.collider.gameObject.tag == "TapToContinue" && sControlBow.iArrowRound == 3 && sControlScoreboard.iGameRound == 2)
				{
					sControlScoreboard.iGameRound += 1;
					PlayerPrefs.SetInt ("iFinalScorePlayer", sControlScoreboard.iFinalScore);
					PlayerPrefs.SetInt ("iFinalScoreAlien", sControlScoreboard.iFinalScoreAlien);

					// GetFloat returns 0 for a missing key, so the first archery game always
					// stores its score. Later games store it when it ties or beats the best.
					if (PlayerPrefs.GetString ("gameMode") == "archery" && PlayerPrefs.GetFloat("archeryBest") <= 0)
					{
						PlayerPrefs.SetFloat ("archeryBest", sControlScoreboard.iFinalScore);
					}
					else if (PlayerPrefs.GetString ("gameMode") == "archery" && sControlScoreboard.iFinalScore >= PlayerPrefs.GetFloat("archeryBest"))
					{
						PlayerPrefs.SetFloat ("archeryBest", sControlScoreboard.iFinalScore);
					}

					isGoToPodium = true;
				}
			}
		}

		// Between rounds, the prompt text changes once three arrows are in and the last one hit.
		// iEndRound rises on every such frame until the reset sets it back to 0.
		if (sControlScoreboard.iGameRound != 2 && sControlScoreboard.isRoundFinish == false)
		{
			if(sControlBow.iArrowRound > 2 && sControlTarget.isArrowHit == true)
			{
				sControlSound.iEndRound++;
				sControlTarget.goTapToContinue.gameObject.GetComponent<tk2dTextMesh>().text = "Round Complete, Tap to start a new round";
			}
		}
		else if (sControlScoreboard.iGameRound == 2)
		{
			if(sControlBow.iArrowRound > 2 && sControlTarget.isArrowHit == true)
			{
				sControlScoreboard.isRoundFinish = true;
				sControlSound.iFinalRound++;
				sControlTarget.goTapToContinue.gameObject.GetComponent<tk2dTextMesh>().text = "All Round Complete, Tap to End the Game";
			}

			// fEndTimer gathers time while the last round is complete, so after more than one
			// second the full scoreboard replaces the score and wind displays.
			if(sControlBow.iArrowRound > 2 && sControlTarget.isArrowHit == true)
			{
				fEndTimer += Time.deltaTime;
				if (fEndTimer > 1)
				{
					sControlStartGame.tBgPlayerScore.gameObject.SetActive (false);
					sControlStartGame.tWindDirection.gameObject.SetActive (false);

					sControlStartGame.goFullScoreBoard.SetActive (true);
				}
			}
		}

		
		if(isReset == true)
		{
			Resources.UnloadUnusedAssets ();

			sControlSound.iStartJinggle = 0;
			sControlSound.iEndRound = 0;
			sControlSound.iFinalRound = 0;
			sControlSound.iArrowHit = 0;
			sControlSound.iArrowNoHit = 0;
			sControlSound.iHitBullseye = 0;
			sControlSound.iWindLow = 0;
			sControlSound.iWindMid = 0;
			sControlSound.iWindHigh = 0;
			sControlSound.iBow = 0;
			sControlSound.iRelease = 0;
			
			sControlBow.isMove = false;
			sControlBow.isAllowMove = false;
			sControlBow.isReleaseToShoot = false;
			sControlBow.isArrowShoot = false;

			sControlBow.isTimerEnd = false;
			
			// The shot timer restarts at 20 and is formatted with no decimals. Commit applies the
			// new text to the mesh.
			sControlBow.fBowTimer = 20;
			sControlBow.tk2dTimer.text = string.Format("{0:0}",sControlBow.fBowTimer);
			sControlBow.tk2dTimer.Commit();

			sControlBow.goArrow.SetActive (true);
			
			sControlStartGame.isBowView = false;
			sControlStartGame.isTap = false;
			
			// Starting from 0, iDoOnceIdle rises by one on each reset frame. So this check first
			// passes on the second frame and sets the idle animation flag once; the counter
			// returns to 0 when the reset ends.
			if (sControlCameraRelease.iDoOnceIdle == 1)
			{
				sControlCameraRelease.iDoOnceIdle++;
				sControlStartGame.sAnimationManager.idleArrow = true;
			}
			
			sControlTarget.goTapToContinue.SetActive (false);
			sControlTarget.iOnce = 0;
			
			sControlTarget.tk2dScoreText.gameObject.transform.localPosition = new Vector3(0f,0.56f,6.65f);
			sControlTarget.tk2dScoreText.color = new Color (1, 1, 1, 1);
			sControlTarget.tk2dScoreText.gameObject.SetActive(false);
			
			sControlTarget.isArrowHit = false;
			sControlTarget.isCenter = false;
			
			sControlCameraRelease.isCameraType = false;
			sControlCameraRelease.iCameraType = 0;
			sControlCameraRelease.iDoOnceRelease = 0;
			sControlCameraRelease.iDoOnceIdle++;
			
			tCameraArrow.parent = tReleaseCamera;
			
			// All seven release cameras are switched off by index, so the array needs at least
			// seven entries.
			goAllReleaseCamera[0].SetActive(false);
			goAllReleaseCamera[1].SetActive(false);
			goAllReleaseCamera[2].SetActive(false);
			goAllReleaseCamera[3].SetActive(false);
			goAllReleaseCamera[4].SetActive(false);
			goAllReleaseCamera[5].SetActive(false);
			goAllReleaseCamera[6].SetActive(false);
			
			
			goMainCamera.GetComponent<Camera>().fieldOfView = 60;
			goMainCamera.SetActive(true);
			
			// The reset block runs every frame until fResetTime passes 1 second. The else branch
			// zeros the timer, so the next reset waits the full second again.
			fResetTime += Time.deltaTime;
			
			sControlScoreboard.iDoOnceScoreAlien = 0;
			
			if (fResetTime > 1)
			{
				sControlCameraRelease.iDoOnceIdle = 0;
				sControlStartGame.goTapToStart.SetActive (true);
				sControlCameraRelease.goHideArrow.SetActive(true);
				isReset = false;
			}
		}
		else
		{
			fResetTime = 0;
		}

		// The wind's iDoOnce is cleared on one frame only, then the flag drops.
		if(isResetWind == true)
		{
			sControlWind.iDoOnce = 0;
			isResetWind = false;
		}

		if (isGoToPodium == true)
		{
			sControlTarget.iOnce = 0;
			goTapToContinue.SetActive (false);
			// The black cover and the loading text turn on once the logo's local x reaches 0 or
			// less on its way to tStartEnd.
			if (goLogo.localPosition.x <= 0)
			{
				goBlack.GetComponent<MeshRenderer>().enabled = true;
				goLoadingText.SetActive (true);
			}
				// Each frame the logo closes a fixed share of the remaining gap. With iSpeed 5 and
				// a fixed step of 0.02 seconds the factor is 0.1, so it closes 10 percent.
				goLogo.localPosition = Vector3.Lerp (goLogo.localPosition, tStartEnd.localPosition,  iSpeed * Time.fixedDeltaTime);
				// Both x values are rounded to three decimals because the eased lerp never quite
				// reaches the target.
				if (Mathf.Round(goLogo.localPosition.x * 1000) / 1000 == Mathf.Round(tStartEnd.localPosition.x * 1000) / 1000)
			{
				Resources.UnloadUnusedAssets ();
				SceneManager.LoadScene (11);
			}
		}

	}
}
