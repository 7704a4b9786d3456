/*
 * Runs the countdown before a round. isGameReady is set by a click on a collider tagged Start seen
 * through the GUI camera, or by roundCheck in Control_Scoreboard. While it is set, each frame
 * increments the start jingle and environment triggers in Control_Sound and advances fReadyTimer.
 * Between 2.2 and 2.5 seconds the medal bar slide starts. At 3 seconds the component sets
 * isWindStart, hides the full scoreboard, shows the tap-to-start prompt and clears isGameReady,
 * which zeroes the timer.
 */
using UnityEngine;
using System.Collections;

public class Control_StartTime : MonoBehaviour
{
	[Header("ControlStartGameComponent")]
	public Control_StartGame sControlStartGame;
	
	[Header("ControlSoundComponent")]
	public Control_Sound sControlSound;
	
	[Header("ReadyGame")]
	public bool isGameReady;
	public float fReadyTimer;
	public Transform[] goReady;
	
	[Header("GuiCamera")]
	Ray rRay;
	RaycastHit rHit;
	public Camera cGuiCam;

	[Header("Medal Count Holder")]
	private float iEndMoveMedalbar;
	public Transform medalHolder;
	public Transform medalHolderEndPos;
	public bool moveMedalBar;
	Vector3 holderStartPos;
	
	[Header("ArrowScoreBoard")]
	public Transform goBGPlayerScoreEndPos;
	
	[Header("WindCanStart")]
	public bool isWindStart;
	
	void Awake()
	{
		sControlSound = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_Sound>();
		isGameReady = false;
		fReadyTimer = 0;
	}
	
	void Update ()
	{
		medalBarTransition ();

		rRay = cGuiCam.ScreenPointToRay(Input.mousePosition);
		
		// Only mouse input is checked here, and the raycast reaches 100 units.
		if(Physics.Raycast(rRay,out rHit,100) && Input.GetMouseButtonDown(0) && rHit.collider.tag == "Start")
		{
			isGameReady = true;
			sControlStartGame.goFullScoreBoard.SetActive(true);
			goReady[0].gameObject.SetActive(false);
		}

		if(isGameReady)
		{
			// Incremented every ready frame; Control_Sound plays each clip only when its counter
			// equals 1.
			sControlSound.iStartJinggle++;
			sControlSound.iEnviroment++;
			fReadyTimer += Time.deltaTime;
		
			// Any frame that lands in this window sets moveMedalBar, and the slide then runs on
			// its own for 2 seconds.
			if(fReadyTimer >= 2.2f && fReadyTimer <= 2.5f)
			{
				moveMedalBar = true;
			}
		
			if(fReadyTimer >= 3.0f)
			{
				isWindStart = true;
				sControlStartGame.goFullScoreBoard.SetActive(false);
				sControlStartGame.goTapToStart.SetActive(true);
				isGameReady = false;
			}
		}
		else
		{
			// Zeroed whenever the countdown is not running, so the next start counts from 0.
			fReadyTimer = 0;
		}
	}

	/// <summary>
	/// Medal bar transition when the game is about to start
	/// </summary>
	private void medalBarTransition()
	{
		if (moveMedalBar) {
			// A Lerp factor of 1 times deltaTime covers about 1.7 percent of the remaining gap per
			// frame at 60 fps, so the bar eases toward its end point; the score background moves
			// seven times faster.
			medalHolder.position = new Vector3 (medalHolder.position.x, Mathf.Lerp (medalHolder.position.y, medalHolderEndPos.position.y, 1f * Time.deltaTime), medalHolder.position.z);
			sControlStartGame.tBgPlayerScore.position = new Vector3 (Mathf.Lerp (sControlStartGame.tBgPlayerScore.position.x, goBGPlayerScoreEndPos.position.x, 7f * Time.deltaTime), sControlStartGame.tBgPlayerScore.position.y, sControlStartGame.tBgPlayerScore.position.z);
			 
            // A new Alpha fade starts on each frame of the slide, so several fades run at once,
            // each writing the same colours.
            StartCoroutine (Alpha ());

			iEndMoveMedalbar += Time.deltaTime;
			if (iEndMoveMedalbar > 2f) {
				iEndMoveMedalbar = 0;
				moveMedalBar = false;
			}
		}
	}

	/// <summary>
	/// Reduce the alpha gradually for the windmph and direction sprites
	/// </summary>
	/// <returns>The alpha.</returns>
	IEnumerator Alpha()
	{
		// Fades the wind direction and speed display from alpha 0 toward 0.79. The factor gains 4
		// per second, so a fade takes about 0.25 seconds, roughly 15 frames at 60 fps. The loop
		// exits once the factor reaches 1, so the last colour written is just under 0.79.
		float fSpeedFloat = 4f;
		float fCurSpeedFloat = 0;
		
		while(fCurSpeedFloat < 1.0f)
		{
			sControlStartGame.tWindDirection.GetComponent<tk2dSprite>().color = Color.Lerp (new Color(1f,1f,1f,0f), new Color(1f,1f,1f,0.79f),fCurSpeedFloat);
			sControlStartGame.tWindMph.GetComponent<tk2dTextMesh>().color = Color.Lerp (new Color(1f,1f,1f,0f), new Color(1f,1f,1f,0.79f),fCurSpeedFloat);
			yield return null;
			fCurSpeedFloat += Time.deltaTime * fSpeedFloat;
		}
	}
}
