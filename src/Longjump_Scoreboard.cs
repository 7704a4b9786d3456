/*
 * Displays the long jump results. Each round's player and alien scores are read from PlayerPrefs
 * into text meshes, the stored best distance is kept up to date, and the two rows are reordered so
 * the side that leads the current round sits on top. The score holder and medal bar are also eased
 * up and down. Start resolves scene references by name and tag and fills the texts once. Each
 * frame, Update reorders the rows, moves the holder toward its end or start point according to
 * moveNow, and slides the medal bar while moveMedalBar is set. Shared state lives only in
 * PlayerPrefs keys and in the current round of a Longjump_Rounds component on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Longjump_Scoreboard : MonoBehaviour {

    [Header ("Score Holder")]
	public GameObject			bgPlayer;						// BG Image for player score.
	public GameObject			bgAlien;						// BG Image for alien score.
	/// <summary>
	/// Only its y coordinate is used, as the height the holder eases toward.
	/// </summary>
	public Transform			holderEndPos;					// Where score holder will stop.
	public Transform			HolderObject;

	[Header ("Position Placeholders")]
	public Transform			firstPos;						// Player's Best Position.
	public Transform			secondPos;						// Player's 2nd Best Position.

	[Header ("Text Variables")]
	public	tk2dTextMesh		playerName;
	public	tk2dTextMesh		alienName;
	/// <summary>
	/// Indices 0, 1 and 2 show rounds 1, 2 and 3, so each array needs at least three entries.
	/// </summary>
	public	tk2dTextMesh[]	playerScores;
	public	tk2dTextMesh[]	alienScores;
	

    [Header ("Medal Count Holder")]
	public Transform    		medalHolder;
	public Transform   			medalHolderEndPos;
	
	/// <summary>
	/// Nothing in this class sets these flags. While moveNow is true the holder slides in and the
	/// texts refresh every frame, and when it is false the holder slides back. moveMedalBar only
	/// ever moves the medal bar forward.
	/// </summary>
	public bool moveNow = false;
	public bool moveMedalBar = false;
	
	/// <summary>
	/// Captured once in Start and used as the point the holder returns to when moveNow is false.
	/// </summary>
	Vector3	holderStartPos;

	void Start () {

		// Read before anything moves the holder, so the return point is the scene's initial
		// position.
		holderStartPos = HolderObject.position;

		// These lookups replace whatever was assigned in the inspector, and if a named object is
		// not in the scene, the .transform access throws.
		medalHolder = GameObject.Find ("HOLDER_MEDALCOUNT").transform;
		medalHolderEndPos = GameObject.Find ("MedalCount EndPos").transform;

		firstPos = GameObject.Find ("1st_Placeholder").transform;
		secondPos = GameObject.Find ("2nd_Placeholder").transform;

		bgPlayer = GameObject.Find ("BG_PlayerScore");
		bgAlien = GameObject.Find ("BG_AlienScore");
		

		playerName = GameObject.FindGameObjectWithTag ("playerNameText").GetComponent<tk2dTextMesh>();
		alienName = GameObject.FindGameObjectWithTag ("alienNameText").GetComponent<tk2dTextMesh>();

		playerName.text = PlayerPrefs.GetString ("characterName");
		playerName.Commit ();

		// Filling the texts once here keeps the board from showing stale text before moveNow first
		// turns on.
		playerRoundScore ();
		alienRoundScore ();
		
	}

	void Update () {
		// Rows are placed before the holder moves, so the ordering is already correct when it
		// slides in.
		swapFirstPlace ();
		ScoreboardTransition ();
		medalBarTransition ();
	}

	void ScoreboardTransition () {
		if (moveNow == true) {
			playerRoundScore ();
			alienRoundScore ();
			// Lerp by 5*deltaTime closes a fixed fraction of the gap each frame. At 60 fps that is
			// about 0.083, so a 100-unit gap becomes about 91.7. Lerp clamps the factor at 1, so a
			// long frame snaps rather than overshoots.
			HolderObject.position = new Vector3 (HolderObject.position.x, Mathf.Lerp (HolderObject.position.y, holderEndPos.position.y, 5*Time.deltaTime), HolderObject.position.z);
		} else {
			// On the way back x is set straight to the start x while only y eases.
			HolderObject.position = new Vector3 (holderStartPos.x, Mathf.Lerp (HolderObject.position.y, holderStartPos.y, 5*Time.deltaTime), HolderObject.position.z);
		}
		
	}

	void medalBarTransition () {
		if (moveMedalBar == true) {
			// The factor is 1*deltaTime, five times slower than the holder, and there is no return
			// branch, so the bar stays wherever it has reached.
			medalHolder.position = new Vector3 (medalHolder.position.x, Mathf.Lerp (medalHolder.position.y, medalHolderEndPos.position.y, 1*Time.deltaTime), medalHolder.position.z);
		}
	}

	void checkBestScore () {
		// Covers rounds 1 to 3. A round that has no key reads as 0 and cannot raise a positive
		// best.
		for (int i = 1; i < 4; i++) {
			// The result is the maximum of the old best and all three rounds. With rounds 5.2,
			// 6.1, 0 and best 5.5, round 1 is skipped, round 2 sets 6.1, and round 3 is skipped.
			// An equal score rewrites the same value.
			if (PlayerPrefs.GetFloat ("lj_round"+i+"Score") >= PlayerPrefs.GetFloat ("longJumpBest")) {
				PlayerPrefs.SetFloat ("longJumpBest", PlayerPrefs.GetFloat ("lj_round"+i+"Score"));
			}
		}
	}

	void playerRoundScore () {
		// Each round has three states: no key shows "-", zero or below shows "X" as a foul, and
		// otherwise the distance in metres.
		if (!PlayerPrefs.HasKey ("lj_round1Score")) {
			playerScores [0].text = "-";
		} else if (PlayerPrefs.GetFloat ("lj_round1Score") <= 0) {
			// The argument is a string, so the 0.00 format does not apply and the text is just
			// "X".
			playerScores[0].text = string.Format("{0:0.00}", "X");
		} else {
			// Two decimals plus a unit, so 6.137 shows as "6.14 M".
			playerScores[0].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat ("lj_round1Score"));
		}

		if (!PlayerPrefs.HasKey ("lj_round2Score")) {
			playerScores [1].text = "-";
		} else if (PlayerPrefs.GetFloat ("lj_round2Score") <= 0) {
			playerScores[1].text = string.Format("{0:0.00}", "X");
		} else {
			playerScores[1].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat ("lj_round2Score"));
		}

		if (!PlayerPrefs.HasKey ("lj_round3Score")) {
			playerScores[2].text = "-";
		} else if (PlayerPrefs.GetFloat ("lj_round3Score") <= 0) {
			playerScores[2].text = string.Format("{0:0.00}", "X");
		} else { 
			playerScores[2].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat ("lj_round3Score"));
		}

		// tk2d text meshes only show a new text after Commit, so every slot is committed once,
		// after all three are set.
		for (int i = 0; i < 3; i++) {
			playerScores[i].Commit ();
		}

		// Because this runs on every refresh, the stored best follows new round scores while the
		// board is shown.
		checkBestScore ();
	}

	void alienRoundScore () {
		if (!PlayerPrefs.HasKey ("lj_alienRound1Score")) {
			alienScores [0].text = "-";
		} else if (PlayerPrefs.GetFloat ("lj_alienRound1Score") <= 0) {
			alienScores [0].text = string.Format("{0:0.00}","X");
		} else {
			alienScores [0].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat ("lj_alienRound1Score"));
		}

		if (!PlayerPrefs.HasKey ("lj_alienRound2Score")) {
			alienScores [1].text = "-";
		} else if (PlayerPrefs.GetFloat ("lj_alienRound2Score") <= 0) {
			alienScores [1].text = string.Format("{0:0.00}","X");
		} else {
			alienScores [1].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat ("lj_alienRound2Score"));
		}

		if (!PlayerPrefs.HasKey ("lj_alienRound3Score")) {
			alienScores [2].text = "-";
		}else if (PlayerPrefs.GetFloat ("lj_alienRound3Score") <= 0) {
			alienScores [2].text = string.Format("{0:0.00}","X");
		} else {
			alienScores [2].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat ("lj_alienRound3Score"));
		}

		for (int i = 0; i < 3; i++) {
			alienScores [i].Commit ();
		}

	}

	void swapFirstPlace () {
		// The round number is read from a Longjump_Rounds component on this same GameObject. Any
		// value other than 1, 2 or 3 leaves the rows where they are.
		switch (GetComponent<Longjump_Rounds> ().currentRound) {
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
		// A tie puts the player on top. Before either side has jumped, both keys read 0, so the
		// player starts in the top row.
		if (PlayerPrefs.GetFloat ("lj_round1Score") >= PlayerPrefs.GetFloat ("lj_alienRound1Score")) {
			// Only y is replaced. Each text keeps its own x and z, so the columns stay aligned
			// while the rows swap.
			playerScores [0].transform.position = new Vector3 (playerScores[0].transform.position.x, firstPos.position.y, playerScores[0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores[1].transform.position.x, firstPos.position.y, playerScores[1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores[2].transform.position.x, firstPos.position.y, playerScores[2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, firstPos.position.y, playerName.transform.position.z);

			alienScores [0].transform.position = new Vector3 (alienScores[0].transform.position.x, secondPos.position.y, alienScores[0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores[1].transform.position.x, secondPos.position.y, alienScores[1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores[2].transform.position.x, secondPos.position.y, alienScores[2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, secondPos.position.y, alienName.transform.position.z);
		} else {
			playerScores [0].transform.position = new Vector3 (playerScores[0].transform.position.x, secondPos.position.y, playerScores[0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores[1].transform.position.x, secondPos.position.y, playerScores[1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores[2].transform.position.x, secondPos.position.y, playerScores[2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, secondPos.position.y, playerName.transform.position.z);

			alienScores [0].transform.position = new Vector3 (alienScores[0].transform.position.x, firstPos.position.y, alienScores[0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores[1].transform.position.x, firstPos.position.y, alienScores[1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores[2].transform.position.x, firstPos.position.y, alienScores[2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, firstPos.position.y, alienName.transform.position.z);

		}
	}
	
	void round2 () {
		// Same row swap as round1, compared on the round 2 keys.
		if (PlayerPrefs.GetFloat ("lj_round2Score") >= PlayerPrefs.GetFloat ("lj_alienRound2Score")) {
			playerScores [0].transform.position = new Vector3 (playerScores[0].transform.position.x, firstPos.position.y, playerScores[0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores[1].transform.position.x, firstPos.position.y, playerScores[1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores[2].transform.position.x, firstPos.position.y, playerScores[2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, firstPos.position.y, playerName.transform.position.z);
			
			alienScores [0].transform.position = new Vector3 (alienScores[0].transform.position.x, secondPos.position.y, alienScores[0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores[1].transform.position.x, secondPos.position.y, alienScores[1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores[2].transform.position.x, secondPos.position.y, alienScores[2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, secondPos.position.y, alienName.transform.position.z);
		} else {
			playerScores [0].transform.position = new Vector3 (playerScores[0].transform.position.x, secondPos.position.y, playerScores[0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores[1].transform.position.x, secondPos.position.y, playerScores[1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores[2].transform.position.x, secondPos.position.y, playerScores[2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, secondPos.position.y, playerName.transform.position.z);
			
			alienScores [0].transform.position = new Vector3 (alienScores[0].transform.position.x, firstPos.position.y, alienScores[0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores[1].transform.position.x, firstPos.position.y, alienScores[1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores[2].transform.position.x, firstPos.position.y, alienScores[2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, firstPos.position.y, alienName.transform.position.z);
			
		}
	}

	void round3 () {
		// Same row swap, compared on the round 3 keys only. Earlier rounds do not affect the
		// order.
		if (PlayerPrefs.GetFloat ("lj_round3Score") >= PlayerPrefs.GetFloat ("lj_alienRound3Score")) {
			playerScores [0].transform.position = new Vector3 (playerScores[0].transform.position.x, firstPos.position.y, playerScores[0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores[1].transform.position.x, firstPos.position.y, playerScores[1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores[2].transform.position.x, firstPos.position.y, playerScores[2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, firstPos.position.y, playerName.transform.position.z);
			
			alienScores [0].transform.position = new Vector3 (alienScores[0].transform.position.x, secondPos.position.y, alienScores[0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores[1].transform.position.x, secondPos.position.y, alienScores[1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores[2].transform.position.x, secondPos.position.y, alienScores[2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, secondPos.position.y, alienName.transform.position.z);
		} else {
			playerScores [0].transform.position = new Vector3 (playerScores[0].transform.position.x, secondPos.position.y, playerScores[0].transform.position.z);
			playerScores [1].transform.position = new Vector3 (playerScores[1].transform.position.x, secondPos.position.y, playerScores[1].transform.position.z);
			playerScores [2].transform.position = new Vector3 (playerScores[2].transform.position.x, secondPos.position.y, playerScores[2].transform.position.z);
			playerName.transform.position = new Vector3 (playerName.transform.position.x, secondPos.position.y, playerName.transform.position.z);
			
			alienScores [0].transform.position = new Vector3 (alienScores[0].transform.position.x, firstPos.position.y, alienScores[0].transform.position.z);
			alienScores [1].transform.position = new Vector3 (alienScores[1].transform.position.x, firstPos.position.y, alienScores[1].transform.position.z);
			alienScores [2].transform.position = new Vector3 (alienScores[2].transform.position.x, firstPos.position.y, alienScores[2].transform.position.z);
			alienName.transform.position = new Vector3 (alienName.transform.position.x, firstPos.position.y, alienName.transform.position.z);
			
		}
	}

}
