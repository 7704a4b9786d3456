/*
 * Shows a three-round weightlifting scoreboard that compares the player's stored lift for each
 * round with a randomly generated opponent score. Both scores are kept in PlayerPrefs, and those
 * keys are the state shared between all steps. Start resolves the scene objects and fills the
 * texts. Every Update reorders the two rows by the current round's scores. The first time a phase
 * result reads fail, or balance reads pass, Update generates the opponent's score for that round
 * from a band picked by the medal count. After that the holder eases toward its end position while
 * moveNow is set, refreshing the texts each frame, and eases back when moveNow is cleared.
 */
using UnityEngine;

public class Scoreboard : MonoBehaviour {

	[Header("Score Holder")]
	public GameObject bgPlayer;

	[Header("Score Holder")]
	public GameObject bgAlien;

	/// <summary>
	/// Only the y of this target is read; the holder eases toward it while moveNow is true.
	/// </summary>
	public Transform holderEndPos;
	/// <summary>
	/// The object moved by the transition; its starting position is captured in Start.
	/// </summary>
	public Transform HolderObject;

	/// <summary>
	/// Only the y of these two placeholders is used, and the row placed at firstPos is the leader.
	/// Start replaces any inspector values with scene lookups.
	/// </summary>
	[Header("Position Placeholders")]
	public Transform firstPos;

	[Header("Position Placeholders")]
	public Transform secondPos;

	/// <summary>
	/// Start looks up both name texts by tag, replacing any inspector values. Only playerName gets
	/// its text set in this class.
	/// </summary>
	[Header("Text Variables")]
	public tk2dTextMesh playerName;

	[Header("Text Variables")]
	public tk2dTextMesh alienName;

	/// <summary>
	/// Indices 0, 1 and 2 hold rounds 1, 2 and 3. The array needs at least three entries, since
	/// every refresh and reorder touches all three.
	/// </summary>
	public tk2dTextMesh[] playerScores;

	public  tk2dTextMesh[] alienScores;

	/// <summary>
	/// Range chosen by the difficulty methods and consumed by generateAlienScore; the upper bound
	/// is exclusive in Random.Range. If setDifficulty picks no band, they keep their previous
	/// values, which start at 0.
	/// </summary>
	[Header("Alien Score Generator Variables")]
	int minWeight;
	int maxWeight;
	float percentage;

	/// <summary>
	/// Not set anywhere in this class. While true, the holder slides to holderEndPos and the texts
	/// refresh every frame; while false, the holder slides back.
	/// </summary>
	public bool moveNow;
	/// <summary>
	/// Once set, it stays set within this class, so the transition keeps running every frame.
	/// </summary>
	public bool showScoreboard;
	Vector3 holderStartPos;

	/// <summary>
	/// Counts generations so the opponent score is produced only once per component; nothing in
	/// this class resets it.
	/// </summary>
	int doOnce;

	void Start () {

		// Must be read before anything moves the holder, so the return slide has a fixed target.
		holderStartPos = HolderObject.position;

		// GameObject.Find returns null when no object has that name, so reading transform or
		// GetComponent then throws a NullReferenceException.
		firstPos = GameObject.Find ("1st_Placeholder").transform;
		secondPos = GameObject.Find ("2nd_Placeholder").transform;

		bgPlayer = GameObject.Find ("BG_PlayerScore");
		bgAlien = GameObject.Find ("BG_AlienScore");

		playerName = GameObject.FindGameObjectWithTag ("playerNameText").GetComponent<tk2dTextMesh> ();
		alienName = GameObject.FindGameObjectWithTag ("alienNameText").GetComponent<tk2dTextMesh> ();

		playerName.text = PlayerPrefs.GetString ("characterName");
		playerName.Commit ();

		// Fills both rows from any round scores already stored, so earlier rounds show before the
		// transition starts.
		playerRoundScore ();
		alienRoundScore ();
	}
	
	void Update () {

		// Runs every frame, so the row order follows the current round's stored scores as soon as
		// they change.
		swapFirstPlace ();

		if (Weightlifting_StatesManager.instance.powerMashResult == "fail" ||
				Weightlifting_StatesManager.instance.liftWeightResult == "fail" || 
				Weightlifting_StatesManager.instance.balanceResult == "fail" ||
				Weightlifting_StatesManager.instance.balanceResult == "pass") {
			
			// The result condition stays true on later frames, so this guard keeps the opponent
			// score from being rerolled every frame.
			if (doOnce < 1) {
				doOnce++;
				generateAlienScore ();
				showScoreboard = true;
				Debug.Log ("show Scoreboard");
			}

		}


		if (showScoreboard) {
			ScoreboardTransition ();
		}

	}
		
	void  ScoreboardTransition () {

		// A Lerp factor of 5 * deltaTime eases exponentially. At 60 fps the factor is about 0.083,
		// so each frame covers roughly 8% of the remaining distance, and the holder approaches the
		// target without exactly reaching it.
		if (moveNow) {
			// Refreshing here also reruns checkBestScore on every frame while moveNow is set.
			playerRoundScore ();
			alienRoundScore ();
			HolderObject.position = new Vector3 (HolderObject.position.x, Mathf.Lerp (HolderObject.position.y, holderEndPos.position.y, 5.0f * Time.deltaTime), HolderObject.position.z);
		}

		else {
			// Unlike the forward slide, x snaps back to the start x; only y is eased.
			HolderObject.position = new Vector3 (holderStartPos.x, Mathf.Lerp (HolderObject.position.y, holderStartPos.y, 5.0f * Time.deltaTime), HolderObject.position.z);
		}


	}

	void checkBestScore () {

		// Checks rounds 1 to 3, and GetInt reads a missing key as 0. Example: with round scores
		// 120, 0 and 150 and a best of 130, round 3 raises the best to 150. Because the test is
		// >=, an equal score rewrites the same value.
		for (int i = 1; i < 4; i++) {
			if (PlayerPrefs.GetInt ("wl_round" + i + "Score") >= PlayerPrefs.GetInt ("weightLiftingBest")) {
				PlayerPrefs.SetInt ("weightLiftingBest", PlayerPrefs.GetInt ("wl_round" + i + "Score"));
			}
		}
	}

	void playerRoundScore () {

		// Each round slot shows "-" when no score is stored, "X" when the stored lift is 0, and
		// otherwise the integer with two decimals, so 150 becomes "150.00 KG".
		if (!PlayerPrefs.HasKey ("wl_round1Score")) {
			playerScores [0].text = "-";
		}

		else {
			if (PlayerPrefs.GetInt ("wl_round1Score") == 0) {
				playerScores [0].text = "X";
			}
			else {
				playerScores [0].text = string.Format("{0:0.00} KG",PlayerPrefs.GetInt ("wl_round1Score"));
			}

		}

		if (!PlayerPrefs.HasKey ("wl_round2Score")) {
			playerScores [1].text = "-";
		}

		else {
			if (PlayerPrefs.GetInt ("wl_round2Score") == 0) {
				playerScores [1].text = "X";
			}
			else {
				playerScores [1].text = string.Format("{0:0.00} KG",PlayerPrefs.GetInt ("wl_round2Score"));
			}

		}

		if (!PlayerPrefs.HasKey ("wl_round3Score")) {
			playerScores [2].text = "-";
		}

		else {
			if (PlayerPrefs.GetInt ("wl_round3Score") == 0) {
				playerScores [2].text = "X";
			}
			else {
				playerScores [2].text = string.Format("{0:0.00} KG",PlayerPrefs.GetInt ("wl_round3Score"));
			}

		}

		for (int i = 0; i < 3; i++) {
			playerScores [i].Commit ();
		}

		// Runs on every refresh, so the best score updates as soon as the round scores are shown.
		checkBestScore ();

	}

	void alienRoundScore () {

		if (!PlayerPrefs.HasKey ("wl_alienRound1Score")) {
			alienScores [0].text = "-";
		}

		else {
			// An opponent score of 50 or less counts as a failed lift. The text shows X, because
			// the numeric format is ignored for a string argument, and the stored value is
			// rewritten to 0, which the round comparisons then read.
			if (PlayerPrefs.GetInt ("wl_alienRound1Score") <= 50) {
				alienScores [0].text = string.Format("{0:0.00}", "X");
				PlayerPrefs.SetInt ("wl_alienRound1Score", 0);
			}
			else {
				alienScores [0].text = string.Format("{0:0.00} KG", PlayerPrefs.GetInt ("wl_alienRound1Score"));
			}
		}

		if (!PlayerPrefs.HasKey ("wl_alienRound2Score")) {
			alienScores [1].text = "-";
		}

		else {

			if (PlayerPrefs.GetInt ("wl_alienRound2Score") <= 50) {
				alienScores [1].text = string.Format("{0:0.00}", "X");
				PlayerPrefs.SetInt ("wl_alienRound2Score", 0);
			}
			else {
				alienScores [1].text = string.Format("{0:0.00} KG", PlayerPrefs.GetInt ("wl_alienRound2Score"));
			}
		}

		if (!PlayerPrefs.HasKey ("wl_alienRound3Score")) {
			alienScores [2].text = "-";
		}

		else {

			if (PlayerPrefs.GetInt ("wl_alienRound3Score") <= 50) {
				alienScores [2].text = string.Format("{0:0.00}", "X");
				PlayerPrefs.SetInt ("wl_alienRound3Score", 0);
			}
			else {
				alienScores [2].text = string.Format("{0:0.00} KG", PlayerPrefs.GetInt ("wl_alienRound3Score"));
			}
		}

		for (int i = 0; i < 3; i++) {
			alienScores [i].Commit ();
		}

	}

	void generateAlienScore () {

		setDifficulty ();

		// The key uses the current round from the Weightlifting_Rounds component on this object,
		// so round 2 writes wl_alienRound2Score. The text is not refreshed here; it changes once
		// moveNow triggers a refresh.
		PlayerPrefs.SetInt("wl_alienRound"+ gameObject.GetComponent<Weightlifting_Rounds>().currentRound + "Score", Random.Range (minWeight, maxWeight));

	}


	void swapFirstPlace () {

		

		// Values other than 1, 2 or 3 leave the rows where they are.
		switch (gameObject.GetComponent<Weightlifting_Rounds> ().currentRound) {

		case 1:
			round1 ();
			break;

		case 2:
			round2 ();
			break;

		case 3:
			round3 ();
			break;
		}
	}

	void round1 () {

		

		// Ties go to the player. Keys not yet stored read as 0, so the player ranks first until
		// the opponent score exists. Only y changes on each text; x and z are kept.
		if (PlayerPrefs.GetInt ("wl_round1Score") >= PlayerPrefs.GetInt ("wl_alienRound1Score")) {
			//Player is in first place
			playerScores [0].transform.position = new Vector3 (playerScores [0].transform.position.x, firstPos.transform.position.y, playerScores [0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores [1].transform.position.x, firstPos.transform.position.y, playerScores [1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores [2].transform.position.x, firstPos.transform.position.y, playerScores [2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, firstPos.transform.position.y, playerName.transform.position.z);

			alienScores [0].transform.position = new Vector3 (alienScores [0].transform.position.x, secondPos.transform.position.y, alienScores [0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores [1].transform.position.x, secondPos.transform.position.y, alienScores [1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores [2].transform.position.x, secondPos.transform.position.y, alienScores [2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, secondPos.transform.position.y, alienName.transform.position.z);
		}

		else {
			playerScores [0].transform.position = new Vector3 (playerScores [0].transform.position.x, secondPos.transform.position.y, playerScores [0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores [1].transform.position.x, secondPos.transform.position.y, playerScores [1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores [2].transform.position.x, secondPos.transform.position.y, playerScores [2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, secondPos.transform.position.y, playerName.transform.position.z);

			alienScores [0].transform.position = new Vector3 (alienScores [0].transform.position.x, firstPos.transform.position.y, alienScores [0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores [1].transform.position.x, firstPos.transform.position.y, alienScores [1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores [2].transform.position.x, firstPos.transform.position.y, alienScores [2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, firstPos.transform.position.y, alienName.transform.position.z);
		}
	}

	void round2 () {

		// Same row placement as round1, using round 2's scores.
		if (PlayerPrefs.GetInt ("wl_round2Score") >= PlayerPrefs.GetInt ("wl_alienRound2Score")) {
			//Player is in first place

			playerScores [0].transform.position = new Vector3 (playerScores [0].transform.position.x, firstPos.transform.position.y, playerScores [0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores [1].transform.position.x, firstPos.transform.position.y, playerScores [1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores [2].transform.position.x, firstPos.transform.position.y, playerScores [2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, firstPos.transform.position.y, playerName.transform.position.z);

			alienScores [0].transform.position = new Vector3 (alienScores [0].transform.position.x, secondPos.transform.position.y, alienScores [0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores [1].transform.position.x, secondPos.transform.position.y, alienScores [1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores [2].transform.position.x, secondPos.transform.position.y, alienScores [2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, secondPos.transform.position.y, alienName.transform.position.z);
		}

		else {
			playerScores [0].transform.position = new Vector3 (playerScores [0].transform.position.x, secondPos.transform.position.y, playerScores [0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores [1].transform.position.x, secondPos.transform.position.y, playerScores [1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores [2].transform.position.x, secondPos.transform.position.y, playerScores [2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, secondPos.transform.position.y, playerName.transform.position.z);

			alienScores [0].transform.position = new Vector3 (alienScores [0].transform.position.x, firstPos.transform.position.y, alienScores [0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores [1].transform.position.x, firstPos.transform.position.y, alienScores [1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores [2].transform.position.x, firstPos.transform.position.y, alienScores [2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, firstPos.transform.position.y, alienName.transform.position.z);
		}
	}

	void round3 () {
		// Same row placement as round1, using round 3's scores.
		if (PlayerPrefs.GetInt ("wl_round3Score") >= PlayerPrefs.GetInt ("wl_alienRound3Score")) {
			//Player is in first place

			playerScores [0].transform.position = new Vector3 (playerScores [0].transform.position.x, firstPos.transform.position.y, playerScores [0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores [1].transform.position.x, firstPos.transform.position.y, playerScores [1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores [2].transform.position.x, firstPos.transform.position.y, playerScores [2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, firstPos.transform.position.y, playerName.transform.position.z);

			alienScores [0].transform.position = new Vector3 (alienScores [0].transform.position.x, secondPos.transform.position.y, alienScores [0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores [1].transform.position.x, secondPos.transform.position.y, alienScores [1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores [2].transform.position.x, secondPos.transform.position.y, alienScores [2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, secondPos.transform.position.y, alienName.transform.position.z);
		}

		else {
			playerScores [0].transform.position = new Vector3 (playerScores [0].transform.position.x, secondPos.transform.position.y, playerScores [0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores [1].transform.position.x, secondPos.transform.position.y, playerScores [1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores [2].transform.position.x, secondPos.transform.position.y, playerScores [2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, secondPos.transform.position.y, playerName.transform.position.z);

			alienScores [0].transform.position = new Vector3 (alienScores [0].transform.position.x, firstPos.transform.position.y, alienScores [0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores [1].transform.position.x, firstPos.transform.position.y, alienScores [1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores [2].transform.position.x, firstPos.transform.position.y, alienScores [2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, firstPos.transform.position.y, alienName.transform.position.z);
		}
	}

	void setDifficulty () {
		
		// This first result is discarded, because the switch below calls getMedals again.
		MedalScript.instance.getMedals ();

		// Without the medals key, no band is chosen and min/max keep their earlier values. Medal
		// counts 3 and 4 share the hardest band, and any other count also leaves min/max
		// unchanged.
		if (PlayerPrefs.HasKey ("weightLiftingMedals")) {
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
		}
	}

	void easy () {
		
		// Random.value lies in 0..1. About 10% of the time the high band 120..199 is used;
		// otherwise it is an even split between 0..89 and 100..199. In the low band, results 0..50
		// are later shown as X, so 51 of its 90 values count as failed.
		percentage = Random.value;

		if (percentage <= 0.1) {
			minWeight = 120;
			maxWeight = 200;

		}

		else if (percentage > 0.1f) {

			if (Random.value < 0.5) {
				minWeight = 0;
				maxWeight = 90;
			}

			else {
				minWeight = 100;
				maxWeight = 200;
			}

		}

	}

	void medium () {
	
		percentage = Random.value;

		// About 10% of the time the band is 280..339; otherwise 40% pick 200..249 and 60% pick
		// 250..299.
		if (percentage <= 0.1) {
			minWeight = 280;
			maxWeight = 340;

		}

		else if (percentage > 0.1) {

			if (Random.value <= 0.4) {
				minWeight = 200;
				maxWeight = 250;
			}

			else {
				minWeight = 250;
				maxWeight = 300;
			}
		}
	}

	void hard () {
		
		percentage = Random.value;

		// About 10% of the time the band is 350..449; otherwise 30% pick 300..349 and 70% pick
		// 340..399, so the two common bands overlap at 340..349.
		if (percentage <= 0.1) {
			minWeight = 350;
			maxWeight = 450;

		}

		else if (percentage > 0.1) {

			if (Random.value <= 0.3) {
				minWeight = 300;
				maxWeight = 350;
			}

			else {
				minWeight = 340;
				maxWeight = 400;
			}

		}
	}

	void veryHard () {
		
		percentage = Random.value;

		// About 10% of the time the band is 450..549; otherwise 20% pick 380..399 and 80% pick
		// 380..449, so both common bands start at 380.
		if (percentage <= 0.1) {
			minWeight = 450;
			maxWeight = 550;

		}

		else if (percentage > 0.1) {

			if (Random.value <= 0.2) {
				minWeight = 380;
				maxWeight = 400;
			}

			else {
				minWeight = 380;
				maxWeight = 450;
			}

		}
	}
}
