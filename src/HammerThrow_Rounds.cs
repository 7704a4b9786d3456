using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class HammerThrow_Rounds : MonoBehaviour {

	public int currentRound;

	public bool loadPodiumNow;
	public bool checkSceneToLoad;

	public GameObject tapToContinueText;
	private float timer;
	private float showFor = 0.15f;
	private float hideFor = 0.05f;

	private float reloadTimer;

	private int randomizeAlienScoreOnce;


	// Use this for initialization
	void Awake () {
		timer = 0;
		reloadTimer = 0f;

		tapToContinueText = GameObject.Find ("tapToContinueText");

		tapToContinueText.SetActive (false);

		roundCheck ();
	}

	void Start(){
		
		setDifficulty();
	}
	
	void Update () {
		
		// Runs every frame after landing or a fault. The score and next-round key are rewritten
		// each frame with the same values.
		if (GetComponent<HammerThrow_ThrowSimulation>().landed == true || GetComponent<HammerThrow_Input>().fault == true) {
			
			// set round results and ranges
			PlayerPrefs.SetFloat ("ht_round" + currentRound + "Score" , GetComponent<ShowDistance_Calculation> ().Distance);

			alienScoreGenerator();

			loadScenechecker ();
			PlayerPrefs.SetInt ("ht_currentRound", currentRound + 1);
		}
	
	}

	void alienScoreGenerator(){
		// The rival's score is rolled once per scene load. Without this, a new random score would
		// be saved every frame.
		if (randomizeAlienScoreOnce < 1) {
			PlayerPrefs.SetFloat ("ht_alienRound" + currentRound + "Score" , Random.Range (minRange, maxRange));
			randomizeAlienScoreOnce++;
		}


	}

	void roundCheck(){
		//check if we are starting from main menu, if Theres no key yet = >false, if theres  = >true
		if (PlayerPrefs.GetString ("fromMenu") == "true") {
			
			Debug.Log ("FROM MENU");

			PlayerPrefs.SetInt ("ht_currentRound", 1); //set to 1 cuz we are starting the game again

			// get from Game
			currentRound = PlayerPrefs.GetInt ("ht_currentRound");

			// remove from menu key
			PlayerPrefs.DeleteKey ("fromMenu");

			//remove current information of the alien and player score
			PlayerPrefs.DeleteKey ("ht_round1Score");
			PlayerPrefs.DeleteKey ("ht_round2Score");
			PlayerPrefs.DeleteKey ("ht_round3Score");

			PlayerPrefs.DeleteKey ("ht_alienRound1Score");
			PlayerPrefs.DeleteKey ("ht_alienRound2Score");
			PlayerPrefs.DeleteKey ("ht_alienRound3Score");

			PlayerPrefs.DeleteKey ("ht_LastWeightLifted");

		} else if (PlayerPrefs.GetInt ("ht_currentRound") > 3) { //means all 3 rounds are done

			PlayerPrefs.SetInt("ht_currentRound", 1); //set to 1 cuz we are starting the game again

			// get from Game
			currentRound = PlayerPrefs.GetInt ("ht_currentRound");

			//to disable the timer from starting
			GetComponent<HammerThrow_Timer> ().goReady [2].gameObject.SetActive (true); //true is to disable the game from starting the last x
			GetComponent<HammerThrow_Timer> ().isGameReady = false;

		} else { // Normal Condition
			// get from Game
			currentRound = PlayerPrefs.GetInt ("ht_currentRound");

			GetComponent<HammerThrow_Timer> ().goReady [2].gameObject.SetActive (false); //true is to disable the game from starting the last x
			GetComponent<HammerThrow_Timer> ().isGameReady = true;
		}

		Debug.Log(PlayerPrefs.GetInt ("ht_currentRound"));

	}

	void loadScenechecker(){

		// start score board migration
		GetComponent<HammerThrow_Scoreboard>().moveNow = true;

		// Round 3 goes on to the podium. The timer grows at a tenth of real time, so 0.5 is
		// reached after about 5 seconds, and then another 1.5 seconds pass.
		if (currentRound == 3) {	// this is to kick start the next screen	
			reloadTimer += 0.1f * Time.deltaTime;

			if (reloadTimer > 0.5f) {
				StartCoroutine (loadPodium());		
			}

		} else{
			// Blink timing runs at a tenth of real time: about 0.5 s hidden (0.05) and 1.5 s shown
			// (0.15).
			timer += 0.1f * Time.deltaTime;

			//on mouse down at any point
			if (Input.GetMouseButtonDown (0)) {

				reloadScene ();

				timer = 0;
			} 

			if (tapToContinueText.activeInHierarchy == false) {

				if (timer >= hideFor) {

					tapToContinueText.SetActive (true);
					timer = 0;
				}
			} else {
				if (timer >= showFor) {
					tapToContinueText.SetActive (false);
					timer = 0;
				}
			}
		 
		}
	}

	void reloadScene(){

		GetComponent<HammerThrow_ResetGame> ().transitionNow = true;
	
	}

	IEnumerator loadPodium(){
		yield return new WaitForSeconds (1.5f);
		loadPodiumNow = true;
		GetComponent<HammerThrow_ResetGame> ().transitionNow = true;


	}




	private float minRange, maxRange;

	/// <summary>
	/// Medal count picks the rival's score range. Counts 3 and 4 both use veryHard. Any other count
	/// leaves both bounds at 0, so the rival scores 0.
	/// </summary>
	void setDifficulty()
	{
		MedalScript.instance.getMedals ();

		//if medals were already stored
		if (PlayerPrefs.HasKey ("hammerThrowMedals")) {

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

			default:

				break;
			}

		} else { //leaderboard doesn't have alien(debug version)

			// With no stored medals, the count is saved as 0 and easy is used.
			PlayerPrefs.SetInt ("hammerThrowMedals", 0);
			easy ();

		}
	}

	private float percentage;

	// alien will score low range
	void easy(){

		// Odds here: 10% for 40–60, 45% for 0–10, 45% for 10–30.
		percentage = Random.value;

		if (percentage <= 0.1) { //10% Chance
			minRange = 40f;
			maxRange = 60f;

		} else if (percentage > 0.1f) {

			//50/50 chances of 2 ranges
			if (Random.value < 0.5) {

				minRange = 0f;
				maxRange = 10f;

			} else {

				minRange = 10f;
				maxRange = 30f;
			}
		}

	}

	// alien will score medium range
	void medium(){

		// Odds here: 10% for 50–70, 36% for 30–50, 54% for 40–60.
		percentage = Random.value;

		if (percentage <= 0.10) { //10% Chance
			minRange = 50f;
			maxRange = 70f;

		} else if (percentage > 0.1) {

			//40/60 chances of 2 ranges
			if (Random.value <= 0.4) {

				minRange = 30f;
				maxRange = 50f;

			} else {

				minRange = 40f;
				maxRange = 60;
			}
		}
	}

	// alien will score High Range
	void hard(){

		// Odds here: 10% for 60–90, 27% for 40–50, 63% for 50–70.
		percentage = Random.value;

		if (percentage <= 0.10) { //10% Chance
			minRange = 60f;
			maxRange = 90f;

		} else if (percentage > 0.1) {

			//30/70 chances of 2 ranges
			if (Random.value <= 0.3) {

				minRange = 40f;
				maxRange = 50f;

			} else {

				minRange = 50f;
				maxRange = 70f;
			}
		}
	}

	void veryHard(){

		// Odds here: 10% for 70–99, 27% for 50–60, 63% for 60–80.
		percentage = Random.value;

		if (percentage <= 0.10) { //10% Chance
			minRange = 70f;
			maxRange = 99f;

		} else if (percentage > 0.1) {

			//30/70 chances of 2 ranges
			if (Random.value <= 0.3) {

				minRange = 50f;
				maxRange = 60f;

			} else {

				minRange = 60f;
				maxRange = 80f;
			}
		}
	}

}
