/*
 * Tracks which of three weightlifting attempts is running, stored in PlayerPrefs under
 * wl_currentRound, and drives the screen shown after an attempt. Awake works out the round: a
 * start from the menu resets it to 1 and clears the stored scores, and a stored value above 3
 * wraps to 1. Once checkSceneToLoad is set, each frame either flashes the tap prompt and waits for
 * a tap (rounds 1 and 2), or raises loadPodiumNow after a delay (round 3). Both paths set
 * transitionNow on Weightlifting_ResetGame, and while that flag holds, Update saves the next round
 * number.
 */
using UnityEngine;
using System.Collections;

public class Weightlifting_Rounds : MonoBehaviour {

    public int currentRound;
	public bool loadPodiumNow;
	public bool checkSceneToLoad;
	public GameObject tapToContinueText;

	private float timer;
	private float podiumTimer;
	private float showFor = .15f;
	private float hideFor = .05f;

	void Awake () 
	{
		timer = 0;
		podiumTimer = 0;
		// The prompt is found before it is hidden, since GameObject.Find only returns active
		// objects.
		tapToContinueText = GameObject.Find ("tapToContinueText");
		tapToContinueText.SetActive (false);
        roundCheck();
    }
    
    void Update () 
	{
        if (Weightlifting_ResetGame.instance.transitionNow)
            PlayerPrefs.SetInt("wl_currentRound", currentRound + 1);

        if (checkSceneToLoad)
			loadScenechecker ();
    }

    private void roundCheck()
    {
        if (PlayerPrefs.GetString("fromMenu") == "true")
        {
            Debug.Log("FROM MENU");
            PlayerPrefs.SetInt("wl_currentRound", 1);
            currentRound = PlayerPrefs.GetInt("wl_currentRound");
            PlayerPrefs.DeleteKey("fromMenu");
            PlayerPrefs.DeleteKey("wl_round1Score");
            PlayerPrefs.DeleteKey("wl_round2Score");
            PlayerPrefs.DeleteKey("wl_round3Score");
            PlayerPrefs.DeleteKey("wl_alienRound1Score");
            PlayerPrefs.DeleteKey("wl_alienRound2Score");
            PlayerPrefs.DeleteKey("wl_alienRound3Score");
            PlayerPrefs.DeleteKey("wl_LastWeightLifted");
        }
        else if (PlayerPrefs.GetInt("wl_currentRound") > 3)
        {
            PlayerPrefs.SetInt("wl_currentRound", 1);
            currentRound = PlayerPrefs.GetInt("wl_currentRound");
        }
        else
            currentRound = PlayerPrefs.GetInt("wl_currentRound");
    }

    private void loadScenechecker()
	{
		GetComponent<Scoreboard> ().moveNow = true;

		if (currentRound == 3) 
		{
			// The timer grows by a tenth per second, so the podium coroutine starts after about
			// five seconds.
			podiumTimer += 1f * 0.1f * Time.deltaTime;
			if (podiumTimer > 0.5f)
				StartCoroutine (loadPodium ());
		} 
		else 
		{
			timer += 1f * 0.1f * Time.deltaTime;

			if (Input.GetMouseButtonDown (0)) {
				reloadScene ();
				timer = 0;
			}

			if (!tapToContinueText.activeInHierarchy) {

				// With the tenth-per-second timer, the prompt stays hidden for 0.5 s and then
				// shows for 1.5 s, e.g. showFor 0.15 / 0.1 = 1.5.
				if (timer >= hideFor) {
					tapToContinueText.SetActive (true);
					timer = 0;
				}

			} else if (timer >= showFor) {
				tapToContinueText.SetActive (false);
				timer = 0;
			}
		}
	}

	private void reloadScene()
	{
		Weightlifting_ResetGame.instance.transitionNow = true;
	}

	private IEnumerator loadPodium()
	{
		yield return new WaitForSeconds (1f);
		loadPodiumNow = true;
		GetComponent <Weightlifting_ResetGame> ().transitionNow = true;
	}
}
