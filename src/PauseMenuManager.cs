/*
 * Runs the in-event pause button and pause menu. Each frame it slides the pause button toward a
 * scene anchor or an out anchor, using flags read from the game manager's components; the stored
 * gameMode string picks which component to read. Clicks are handled by raycasting from the GUI
 * camera against each button collider. Pausing sets Time.timeScale to 0 and greys the power bars.
 * Retry and menu play a sound in real time before loading a scene. The static loadFromGameEvent
 * flag and MainMenuManager.audioSwitch are shared with other scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class PauseMenuManager : MonoBehaviour {

	public bool cantPause;
	public RaycastHit hit;
	public static bool loadFromGameEvent = false;
	public Camera guiCamera;
	public tk2dSprite tk2dGuiPowerBar;
	public tk2dSprite tk2dPowerBarWeight;
	public tk2dSprite tk2dTimerBarWeight;
	public GameObject pauseWindow;
	public GameObject pauseButton;
	Transform pauseButtonScenePos; 
	Transform pauseButtonOutPos;
	Collider pauseButtonCollider;
	public GameObject closeButton;
	Collider closeButtonCollider;
	public GameObject soundButton;
	Collider soundButtonCollider;
	public GameObject retryButton;
	Collider retryButtonCollider;
	public GameObject menuButton;
	Collider menuButtonCollider;
	public GameObject tutorialButton;
	Collider tutorialButtonCollider;
	public GameObject closeTutorialButton;
	Collider closeTutorialButtonCollider;
	public GameObject tutorialWindow;

	public AudioClip pauseButtonSound;
	public AudioClip closeButtonSound;
	public AudioClip pauseMenuSound;

	GameObject gameManager;
	public bool pauseMenuIsOpen = false;


	/// <summary>
	/// timeScale is reset to 1 because pausing sets it to 0 and the value persists across scene
	/// loads. The anchors are found by name, so every scene using this script needs objects named
	/// PauseButtonScenePos and PauseButtonOutPos.
	/// </summary>
	void Start () {
		Time.timeScale = 1;
		gameManager = GameObject.FindGameObjectWithTag("GameManager");
		pauseButtonScenePos = GameObject.Find("PauseButtonScenePos").transform; 
		pauseButtonOutPos = GameObject.Find("PauseButtonOutPos").transform;
		pauseButtonCollider = pauseButton.GetComponent<Collider>();
		closeButtonCollider = closeButton.GetComponent<Collider>();
		soundButtonCollider = soundButton.GetComponent<Collider>();
		retryButtonCollider = retryButton.GetComponent<Collider>();
		menuButtonCollider = menuButton.GetComponent<Collider>();
		tutorialButtonCollider = tutorialButton.GetComponent<Collider>();
		closeTutorialButtonCollider = closeTutorialButton.GetComponent<Collider>();

		// audioSwitch true stands for muted, so the earlier mute choice and its icon are restored
		// here.
		if (MainMenuManager.audioSwitch) {
			SoundManager.instance.MuteAudio ("audioPause");
			soundButton.GetComponent<tk2dSprite>().SetSprite("3. Mute");
		}
	}
	

	void Update ()
	{
		// Dash, hurdle and swimming share Control_Timer. Each other mode reads flags from its own
		// component, and any mode not listed leaves the button where it is.
		if(PlayerPrefs.GetString("gameMode") == "dash" || PlayerPrefs.GetString("gameMode") == "hurdle" || PlayerPrefs.GetString("gameMode") == "swimming")
		{
			if (gameManager.GetComponent<Control_Timer> ().moveMedalBar && !gameManager.GetComponent<Control_Timer> ().isEndRun) {
			
				// Lerp with factor 2*deltaTime moves x part of the remaining gap each frame (about
				// 3.3% at 60 fps), so it eases toward the anchor without landing exactly. Because
				// it uses deltaTime, the slide stops while timeScale is 0.
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonScenePos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);
			} else if (gameManager.GetComponent<Control_Timer> ().isEndRun) {
				// Once the end phase starts pausing is blocked; nothing in this class sets
				// cantPause back to false.
				cantPause = true;
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonOutPos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);

			}
		}else if(PlayerPrefs.GetString("gameMode") == "javelin")
		{
			
			if (gameManager.GetComponent<Javelin_ScoreBoard> ().moveMedalBar && !gameManager.GetComponent<Javelin_ScoreBoard> ().moveNow) {
			
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonScenePos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);
			} else if (gameManager.GetComponent<Javelin_ScoreBoard> ().moveNow) {
				cantPause = true;
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonOutPos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);

			}
		}else if(PlayerPrefs.GetString("gameMode") == "archery")
		{
			if (gameManager.GetComponent<Control_StartTime> ().moveMedalBar && !gameManager.GetComponent<Control_ResetBow> ().isGoToPodium) {
			
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonScenePos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);
			} else if (gameManager.GetComponent<Control_ResetBow> ().isGoToPodium) {
				cantPause = true;
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonOutPos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);

			}
		}else if(PlayerPrefs.GetString("gameMode") == "weightLifting"){

			// For weightlifting the button slides in only during the power mash phase, while the
			// medal bar is hidden and the scoreboard is not moving.
			if (!gameManager.GetComponent<Weightlifting_StatesManager> ().showMedalBar && gameManager.GetComponent<Weightlifting_StatesManager> ().inPowerMashPhase && !gameManager.GetComponent<Scoreboard> ().moveNow) {
			
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonScenePos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);
			} else if (gameManager.GetComponent<Scoreboard> ().moveNow) {
				cantPause = true;
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonOutPos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);

			}


		}else if(PlayerPrefs.GetString("gameMode") == "hammerThrow")
		{
			if (gameManager.GetComponent<HammerThrow_Scoreboard> ().moveMedalBar && !gameManager.GetComponent<HammerThrow_Scoreboard> ().moveNow) {
			
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonScenePos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);
			} else if (gameManager.GetComponent<HammerThrow_Scoreboard> ().moveNow) {
				cantPause = true;
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonOutPos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);

			}
		}else if(PlayerPrefs.GetString("gameMode") == "longJump")
		{
			if (gameManager.GetComponent<Longjump_Scoreboard> ().moveMedalBar && !gameManager.GetComponent<Longjump_Scoreboard> ().moveNow) {
			
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonScenePos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);
			} else if (gameManager.GetComponent<Longjump_Scoreboard> ().moveNow) {
				cantPause = true;
				pauseButton.transform.position = new Vector3 (Mathf.Lerp (pauseButton.transform.position.x, pauseButtonOutPos.position.x, 2 * Time.deltaTime),
				pauseButton.transform.position.y, pauseButton.transform.position.z);

			}
		}



		// All hit tests run on mouse release, against rays from the GUI camera up to 100 units
		// long; one click can hit several buttons.
		if (Input.GetMouseButtonUp (0)) //Click Only
		{
			Ray ray = guiCamera.ScreenPointToRay (Input.mousePosition);
            // check if pause button is clik
			if (pauseButtonCollider.Raycast (ray, out hit, 100.0F) && !cantPause)
			{
				this.pause ();
			}

			if (closeButtonCollider.Raycast (ray, out hit, 100.0F))
			{
				this.unpause ();
			}

			// Leaving the tutorial shows the pause window again. Bar colours go back to full
			// white, and the GUI camera depth becomes 0 for the single power bar or 1 for the
			// weightlifting pair; the pair wins when both are set.
			if(closeTutorialButtonCollider.Raycast(ray, out hit, 100.0F))
			{
				if (tk2dGuiPowerBar != null) {
					tk2dGuiPowerBar.color = new Color (1f, 1f, 1f, 1f);
					guiCamera.depth = 0;
				}

				if (tk2dPowerBarWeight != null && tk2dTimerBarWeight != null) {
					tk2dPowerBarWeight.color = new Color (1f, 1f, 1f, 1f);
					tk2dTimerBarWeight.color = new Color (1f, 1f, 1f, 1f);
					guiCamera.depth = 1;
				}
				tutorialWindow.SetActive (false);
				pauseWindow.SetActive (true);
			}

			// Opening the tutorial hides the pause window and raises the GUI camera to depth 1.
			if(tutorialButtonCollider.Raycast(ray, out hit, 100.0F))
			{
				SoundManager.instance.PlaySingle(pauseMenuSound);
				tutorialWindow.SetActive (true);
				pauseWindow.SetActive (false);
				guiCamera.depth = 1;

			}

			// Sound, retry and menu respond only while the pause menu is open. UnloadUnusedAssets
			// runs on every release in that state, not just when a button is hit.
			if(pauseMenuIsOpen)
			{
				Resources.UnloadUnusedAssets ();
				if (soundButtonCollider.Raycast (ray, out hit, 100.0F))
				{
					// Flips the shared flag; true means muted, matching the Mute icon.
					MainMenuManager.audioSwitch = !MainMenuManager.audioSwitch;
					SoundManager.instance.PlaySingle(pauseMenuSound);
					if (MainMenuManager.audioSwitch) {						
						soundButton.GetComponent<tk2dSprite>().SetSprite("3. Mute");
						SoundManager.instance.MuteAudio ("audioPause");
					} else {						
						soundButton.GetComponent<tk2dSprite>().SetSprite("2. Sound");
						SoundManager.instance.MuteAudio ("audioPlay");
					}				
				}


				if (retryButtonCollider.Raycast (ray, out hit, 100.0F))
				{
					// Reloads the current scene by its build index once the click sound has
					// played.
					StartCoroutine(PlaySoundBeforeLoadScene(pauseMenuSound, SceneManager.GetActiveScene ().buildIndex));
				}
				if (menuButtonCollider.Raycast (ray, out hit, 100.0F))
				{

					// The static flags are set in this frame, before the delayed load of build
					// index 2, so that scene can read them.
					StartCoroutine(PlaySoundBeforeLoadScene(pauseMenuSound, 2));
					loadFromGameEvent = true;
					SwitchMenuManager.changeMenu = "GameSelect";
				}
			}
		}
	}

	/// <summary>
	/// The pause state follows the window's new active state. Active greys the bars to 0.4 and sets
	/// timeScale 0; inactive restores white and sets timeScale 1.
	/// </summary>
	public void PauseToggle(){
		pauseWindow.SetActive(!pauseWindow.activeSelf);

		//pause
		if(pauseWindow.activeSelf) { 
			if (tk2dGuiPowerBar != null) {
				
				tk2dGuiPowerBar.color = new Color (0.4f, 0.4f, 0.4f, 1f);
			}

			if (tk2dPowerBarWeight != null && tk2dTimerBarWeight != null) {
				tk2dPowerBarWeight.color = new Color (0.4f, 0.4f, 0.4f, 1f);
				tk2dTimerBarWeight.color = new Color (0.4f, 0.4f, 0.4f, 1f);
				// With the weightlifting bars present, the GUI camera sits at depth 1 while paused
				// and goes back to 0 on resume.
				guiCamera.depth = 1;
			}

			// timeScale 0 stops deltaTime-driven motion such as the button slide, but Update still
			// runs, so clicks are still read.
			Time.timeScale = 0;
		}
		//unpause
		else { 
			if (tk2dGuiPowerBar != null) {
				
				tk2dGuiPowerBar.color = new Color (1f , 1f, 1f, 1f);
			}

			if (tk2dPowerBarWeight != null && tk2dTimerBarWeight != null) {
				tk2dPowerBarWeight.color = new Color (1f, 1f, 1f, 1f);
				tk2dTimerBarWeight.color = new Color (1f, 1f, 1f, 1f);
				guiCamera.depth = 0;
			}

			Time.timeScale = 1;
		}
	}

	//call when click on pause button
	public void pause(){
		// PauseToggle opens the window and the SetActive(true) after it keeps it open. The pause
		// collider is disabled until unpause enables it again.
		PauseToggle ();
		pauseMenuIsOpen = true;
		pauseWindow.SetActive (true);		
		pauseButtonCollider.enabled = false;
		SoundManager.instance.PlaySingle (pauseButtonSound);
	}

	//call when click on close button
	public void unpause(){
		PauseToggle ();
		pauseMenuIsOpen = false;
		pauseWindow.SetActive (false);
		pauseButtonCollider.enabled = true;
		SoundManager.instance.PlaySingle (closeButtonSound);
	}
		
	/// <summary>
	/// WaitForSecondsRealtime is used because timeScale is 0 while paused, so a scaled wait would
	/// never finish. For build indices 6 to 10, fromMenu is stored as "true" before loading.
	/// timeScale goes back to 1 after LoadScene is called.
	/// </summary>
	public IEnumerator PlaySoundBeforeLoadScene(AudioClip clip, int sceneNumber){
		
		SoundManager.instance.PlaySingle (clip);
		yield return new WaitForSecondsRealtime (clip.length);

		if (sceneNumber == 6 || sceneNumber == 7 || sceneNumber == 8 || sceneNumber == 9 || sceneNumber == 10) {
			PlayerPrefs.SetString ("fromMenu", "true");
		}
		SceneManager.LoadScene (sceneNumber);
		Time.timeScale = 1;
	}
}
