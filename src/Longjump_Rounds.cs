/*
 * Runs a three-round long jump match and keeps each round's player distance and a random opponent
 * score in PlayerPrefs, using keys built from the round number. On Awake it picks the opponent's
 * score range from the stored medal count, hides the tap prompt and works out the current round
 * from PlayerPrefs. After a landing or a fault it saves the scores and stores the next round
 * number each frame. It then either blinks the prompt and waits for a click to reload, or, in
 * round 3, starts the podium transition.
 */
using UnityEngine;
using System.Collections;

public class Longjump_Rounds : MonoBehaviour {

	public int currentRound;
	public bool loadPodiumNow;
	public bool checkSceneToLoad;

	public GameObject tapToContinueText;

	private float timer = 0;
	private float podiumTimer = 0;

	private float showFor = 0.15f;
	private float hideFor = 0.05f;

	private float minRange;
	private float maxRange;

	private int randomizeAlienScoreOnce;
	private float percentage;

	void Awake () {
		timer = 0;
		podiumTimer = 0;
		setDifficulty();
		tapToContinueText = GameObject.Find ("tapToContinueText");
		tapToContinueText.SetActive(false);
		roundCheck ();
	}
		
	void Update () {
		if(GetComponent<Longjump_ThrowSimulation>().landed || GetComponent<Longjump_Input>().fault){
			// This branch runs on every frame after a landing or fault, so the distance is
			// rewritten each frame and lj_currentRound stays at currentRound + 1; after round 2 it
			// holds 3, which roundCheck reads on the next load.
			PlayerPrefs.SetFloat ("lj_round" + currentRound + "Score", GetComponent<ShowDistance_Calculation>().Distance);
			alienScoreGenerator();
			loadScenechecker();
			PlayerPrefs.SetInt ("lj_currentRound", (currentRound +1));
		}
	}
		
	void alienScoreGenerator(){
		// The counter keeps the opponent score to one random draw per scene load, although this is
		// called on every frame after the jump.
		if(randomizeAlienScoreOnce<1){
			PlayerPrefs.SetFloat ("lj_alienRound" + currentRound + "Score", Random.Range (minRange, maxRange));
			randomizeAlienScoreOnce += 1;		
		}
	}

	void setDifficulty(){
		MedalScript.instance.getMedals ();
		if(PlayerPrefs.HasKey ("longJumpMedals")){
			// Zero medals uses easy, 1 medium, 2 hard, and 3 or 4 veryHard; any other count
			// matches no case and leaves both range ends at 0.
			switch(MedalScript.instance.getMedals ()){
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
		}
		else{
			// On first play the key is missing, so it is seeded with 0 medals.
			PlayerPrefs.SetInt ("longJumpMedals", 0);
			easy();
		}
	}

	void easy(){
		// Random.value lies in [0,1]: about 10% of draws give a 4–6 range, and the rest split
		// evenly between 0–2 and 2.5–4.5.
		percentage = Random.value;
		if(percentage <= .1){
			minRange = 4;
			maxRange = 6;
		}
		else if(percentage >.1){
			if(Random.value < .5){
				minRange = 0;
				maxRange = 2;
			}
			else{
				minRange = 2.5f;
				maxRange = 4.5f;
			}	
		}
	}

	void medium(){
		percentage = Random.value;
		if(percentage <= .1){
			minRange = 5;
			maxRange = 7;
		}
		else if (percentage > .1){
			if (Random.value <= .4){
				minRange = 3.5f;
				maxRange = 5;
			}
			else {
				minRange = 4;
				maxRange = 6;
			}
		}
	}

	void hard(){
		percentage = Random.value;
		if(percentage <= .1){
			minRange = 6;
			maxRange = 8;
		}
		else if (percentage > .1){
			if (Random.value <= .3){
				minRange = 4;
				maxRange = 5.5f;
			}
			else {
				minRange = 5.5f;
				maxRange = 7;
			}
		}
	}

	void veryHard(){
		percentage = Random.value;
		if(percentage <= .1){
			minRange = 8.5f;
			maxRange = 9.75f;
		}
		else if (percentage > .1){
			if (Random.value <= .3){
				minRange = 6;
				maxRange = 7;
			}
			else {
				minRange = 7;
				maxRange = 9;
			}
		}
	}

	void roundCheck(){
		// Starting from the menu forces round 1 and deletes the three round scores of both sides,
		// so the scoreboard starts empty.
		if(PlayerPrefs.GetString ("fromMenu") == "true"){
			Debug.Log ("FROM MENU");
			PlayerPrefs.SetInt ("lj_currentRound", 1);
			currentRound = PlayerPrefs.GetInt ("lj_currentRound");
			PlayerPrefs.DeleteKey ("fromMenu");
			PlayerPrefs.DeleteKey ("lj_round1Score");
			PlayerPrefs.DeleteKey ("lj_round2Score");
			PlayerPrefs.DeleteKey ("lj_round3Score");
			PlayerPrefs.DeleteKey ("lj_alienRound1Score");
			PlayerPrefs.DeleteKey ("lj_alienRound2Score");
			PlayerPrefs.DeleteKey ("lj_alienRound3Score");
			PlayerPrefs.DeleteKey ("lj_LastWeightLifted");
		}
		else if (PlayerPrefs.GetInt ("lj_currentRound") > 3){ 
			PlayerPrefs.SetInt ("lj_currentRound", 1);
			currentRound = PlayerPrefs.GetInt ("lj_currentRound");
			GetComponent<Longjump_Timer>().goReady[2].gameObject.SetActive(true);
			GetComponent<Longjump_Timer>().isGameReady = false;
		}
		else{ 
			currentRound = PlayerPrefs.GetInt ("lj_currentRound");
			GetComponent<Longjump_Timer>().goReady[2].gameObject.SetActive(false);
			GetComponent<Longjump_Timer>().isGameReady = true;

		}
		Debug.Log (PlayerPrefs.GetInt ("lj_currentRound"));
	}

	void loadScenechecker(){
		GetComponent<Longjump_Scoreboard>().moveNow = true;

		if(currentRound == 3){
			podiumTimer += Time.deltaTime;
			// The podium coroutine waits a further second before raising the flags that the reset
			// component acts on.
			if(podiumTimer>0.5f){
				StartCoroutine (loadPodium());
			}
		}
		else{
			// The timer grows at a tenth of real time, so hideFor 0.05 keeps the prompt hidden for
			// about 0.5 s, and showFor 0.15 keeps it shown for about 1.5 s.
			timer += 0.1f*Time.deltaTime;

			if (Input.GetMouseButtonDown(0)){
				reloadScene();
				timer = 0;
			}
			
			if(!tapToContinueText.activeInHierarchy){
				if(timer >= hideFor){
					tapToContinueText.SetActive(true);
					timer = 0;
				}
			}
			else if(timer >= showFor){
				tapToContinueText.SetActive(false);
				timer = 0;
			}
		}
	}

	void reloadScene(){
		GetComponent<Longjump_ResetGame>().transitionNow = true;
	}

	IEnumerator loadPodium(){
		yield return new WaitForSeconds(1f);
		loadPodiumNow = true;
		GetComponent<Longjump_ResetGame>().transitionNow = true;
	}

}
