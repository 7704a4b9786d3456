/*
 * Runs a three-round javelin match kept in PlayerPrefs. On wake it picks the alien opponent's
 * score range from the medal count and works out which round is being played. On each frame after
 * the throw lands or faults, it saves the player's distance and one random alien score for the
 * round, and advances the stored round number. Rounds 1 and 2 then blink a prompt until a click
 * tells Control_JavelinTimerScript to end the run, while round 3 waits briefly and loads the
 * podium scene. Landing, fault, distance and timer state come from sibling components on the same
 * object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class JavelinRounds : MonoBehaviour {
	public int currentRound;
	//Delete_All_Player_Pref
	public bool deleteAllKeys;

	[Header ("Character Animation Manager")]
	public CharacterAnimationManager animationManager;

	[Header ("JavelinEndGame")]
	public bool isPlayerFinish;

	[Header ("Round Text")]
	public tk2dTextMesh roundText;

	public GameObject reloadText;
	public float showFor = 0.15f;
	public float hideFor = 0.05f;
	float timer;

	float minRange;
	float maxRange;

	int randomizeAlienScoreOnce;

	float percentage;
	/// <summary>
	/// setDifficulty has to run before any throw lands, because the alien score is drawn from the
	/// range it sets.
	/// </summary>
	void Awake(){
		setDifficulty ();
		timer = 0;
		roundCheck ();
		randomizeAlienScoreOnce = 0;
		animationManager = GameObject.FindGameObjectWithTag ("characterAnimation").GetComponent<CharacterAnimationManager> ();
	}

	void Update(){

		// This stays true on every later frame, so the body repeats. The saves rewrite the same
		// values, and the stored round stays currentRound + 1 because the field itself is not
		// changed here.
		if (GetComponent<ThrowSimulation> ().landed || GetComponent<Javelin_Input>().fault) {

			PlayerPrefs.SetFloat ("round" + currentRound + "Score", GetComponent<ShowDistance_Calculation> ().Distance);
			alienScoreGenerator ();
			PlayerPrefs.SetInt ("currentRound", currentRound + 1);
			LoadSceneChecker ();
			GetComponent<Javelin_ScoreBoard> ().moveNow = true;
		}
		forTestingOnly ();
	}

	void roundCheck(){
		
		// Coming from the menu starts a fresh match at round 1 with all six score keys cleared. A
		// stored round above 3 also restarts at 1 but keeps the old scores. Otherwise the saved
		// round is resumed, and a missing key reads as 0. Both restart branches show goReady[2]
		// and leave the game not ready, while the resume branch hides it and marks the game ready.
		if (PlayerPrefs.GetString ("fromMenu") == "true") {
			Debug.Log ("FROM MENU");
			PlayerPrefs.SetInt ("currentRound", 1);
			currentRound = PlayerPrefs.GetInt ("currentRound");
			PlayerPrefs.DeleteKey ("fromMenu");
			//delete all round key and alien 
			PlayerPrefs.DeleteKey ("round1Score");
			PlayerPrefs.DeleteKey ("round2Score");
			PlayerPrefs.DeleteKey ("round3Score");

			PlayerPrefs.DeleteKey ("alienRound1Score");
			PlayerPrefs.DeleteKey ("alienRound2Score");
			PlayerPrefs.DeleteKey ("alienRound3Score");

			GetComponent<Control_JavelinTimerScript> ().goReady [2].gameObject.SetActive (true);
			GetComponent<Control_JavelinTimerScript> ().isGameReady = false;
		}
		else if (PlayerPrefs.GetInt ("currentRound") > 3) {
			PlayerPrefs.SetInt ("currentRound", 1);
			currentRound = PlayerPrefs.GetInt ("currentRound");

			GetComponent<Control_JavelinTimerScript> ().goReady [2].gameObject.SetActive (true);
			GetComponent<Control_JavelinTimerScript> ().isGameReady = false;
		
		} else {
			
			currentRound = PlayerPrefs.GetInt ("currentRound");
			GetComponent<Control_JavelinTimerScript> ().goReady [2].gameObject.SetActive (false);
			GetComponent<Control_JavelinTimerScript> ().isGameReady = true;
		}
		roundText.text = "Round " + currentRound.ToString ();


	}

	IEnumerator loadPodium(){
		isPlayerFinish = true;
		yield return new WaitForSeconds (2.5f);
		SceneManager.LoadScene ("11_Podium");
	}

	void reloadScene(){
		GetComponent<Control_JavelinTimerScript> ().isEndRun = true;

	}

	void alienScoreGenerator(){

		// The counter limits the draw to one per scene load, even though Update calls this on
		// every frame after landing.
		if (randomizeAlienScoreOnce < 1) {
			PlayerPrefs.SetFloat ("alienRound" + currentRound + "Score", Random.Range (minRange, maxRange));
			randomizeAlienScoreOnce++;
		}
	}

	void LoadSceneChecker(){
		if (currentRound == 3) {
			StartCoroutine (loadPodium());
			return;
		}
		else {
			
			// timer grows at a tenth of real time, so with hideFor 0.05 the prompt stays hidden
			// for about 0.5 s, and with showFor 0.15 it stays shown for about 1.5 s.
			timer += 0.1f * Time.deltaTime;
			if (Input.GetMouseButtonDown (0)) {
				reloadScene ();
				timer = 0;
			}


			if (reloadText.activeInHierarchy == false) {
				if (timer >= hideFor) {
					reloadText.SetActive (true);
					timer = 0;
				}
			} else {
				if (timer >= showFor) {
					reloadText.SetActive (false);
					timer = 0;
				}
			}

		}

	}



	void setDifficulty(){

		MedalScript.instance.getMedals ();
		if (PlayerPrefs.HasKey ("javelinMedals")) {

			// Medal counts 3 and 4 share the hardest range. Any other value leaves both ranges at
			// 0, so the alien scores 0.
			switch (MedalScript.instance.getMedals ()) {

			case 0:
				easy ();
				break;

			case 1:
				medium ();
				break;

			case 2:
				hard ();
				break;

			case 3:
				veryHard ();
				break;
			case 4:
				veryHard ();
				break;
			}
		} else {
			PlayerPrefs.SetInt ("javelinMedals", 0);
			easy ();
		}

	}

	void easy() {

		// For example, a percentage of 0.07 gives 40 to 60, while 0.5 followed by a second roll of
		// 0.3 gives 0 to 10.
		percentage = Random.value;

		//AI 
		// 10% chance between the range of 40 - 60
		if (percentage <= 0.1) {
			
			minRange = 40;
			maxRange = 60;
		//	90 % chance of the AI getting default values 0 - 30
		} else if (percentage > 0.1f) {

			if (Random.value < 0.5) {
				minRange = 0;
				maxRange = 10;
			} else {
				minRange = 10;
				maxRange = 30;
			}

		}
	}

	void medium() {

		percentage = Random.value;

		//AI
		//10% chance between the range of 50 - 70
		if (percentage <= 0.1) {
			minRange = 50;
			maxRange = 70;
		// 90% chance between the range of 30 - 60
		} else if (percentage > 0.1) {

			if (Random.value <= 0.4) {
				minRange = 30;
				maxRange = 50;
			} else {
				minRange = 40;
				maxRange = 60;
			}
		}
	}


	void hard(){
		//AI
		//10% chance of the AI achieving 60 - 90
		percentage = Random.value;

		if (percentage <= 0.1) {

			minRange = 60;
			maxRange = 90;

		} else if (percentage > 0.1) {

			if (Random.value <= 0.3) {
				minRange = 40;
				maxRange = 50;
			} else {
				minRange = 50;
				maxRange = 70;
			}
		}
	}

	void veryHard(){
		//AI
		//10% chance for the AI to achieve between 70 - 99
		percentage = Random.value;

		if (percentage <= 0.1) {

			minRange = 70;
			maxRange = 99;

		} else if (percentage > 0.1) {

			// 30% chance to achieve between 50 - 60
			if (Random.value <= 0.3) {
				minRange = 50;
				maxRange = 60;

				//70% chance to achieve between 60 - 90
			} else {
				minRange = 60;
				maxRange = 90;

			}
		}
	}

	void forTestingOnly(){
	
		// While the flag is set, every frame wipes all PlayerPrefs, including the round and medal
		// keys.
		if (deleteAllKeys) {
			PlayerPrefs.DeleteAll();
		}
	}
}
