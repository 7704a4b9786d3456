/*
 * Shows the hammer throw scoreboard. It reads each round's player and alien distances from
 * PlayerPrefs, writes them into three text cells per side, keeps the player's best distance in
 * PlayerPrefs, and moves the rows so the leader of the current round sits on firstPos. Start looks
 * up the scene objects and fills the cells once. After that, each frame reorders the rows for the
 * round reported by HammerThrow_Rounds and eases the board and the medal bar. While moveNow is
 * true the cells are refilled every frame, so scores saved elsewhere show up while the board is
 * out.
 */
using UnityEngine;

public class HammerThrow_Scoreboard : MonoBehaviour {

    [Header("Score Holder")]
    public GameObject bgPlayer;
    [Header("Score Holder")]
    public GameObject bgAlien;
    /// <summary>
    /// Start does not look up holderEndPos or HolderObject, so both must be set in the Inspector;
    /// Start reads HolderObject's position in its first line, so an unset HolderObject throws
    /// there.
    /// </summary>
    public Transform holderEndPos;
    public Transform HolderObject;

    [Header("Position Placeholders")]
    public Transform firstPos;
    [Header("Position Placeholders")]
    public Transform secondPos;

    [Header("Text Variables")]
    public tk2dTextMesh playerName;
    [Header("Text Variables")]
    public tk2dTextMesh alienName;
    /// <summary>
    /// Indices 0 to 2 stand for rounds 1 to 3, so each array needs at least three cells; a shorter
    /// array throws IndexOutOfRangeException when cells are filled or moved.
    /// </summary>
    public tk2dTextMesh[] playerScores;
    public tk2dTextMesh[] alienScores;

    [Header("Medal Count Holder")]
    public Transform medalHolder;
    public Transform medalHolderEndPos;

    /// <summary>
    /// Set from outside this script. moveNow true slides the board toward holderEndPos and
    /// refreshes scores each frame, and false slides it back; moveMedalBar only starts the medal
    /// bar's slide, which has no return path.
    /// </summary>
    public bool moveNow;
    public bool moveMedalBar;

    /// <summary>
    /// Captured in Start before anything moves, so it is the resting spot the board eases back to.
    /// </summary>
    Vector3 holderStartPos;

	// Use this for initialization
	void Start () {
        holderStartPos = HolderObject.position;
        // These lookups overwrite the Inspector values, so the scene needs objects with exactly
        // these names and tags; a missing one comes back null and the member access after it
        // throws.
        medalHolder = GameObject.Find("HOLDER_MEDALCOUNT").transform;
        medalHolderEndPos = GameObject.Find("MedalCount EndPos").transform;
        firstPos = GameObject.Find("1st_Placeholder").transform;
        secondPos = GameObject.Find("2nd_Placeholder").transform;
        bgPlayer = GameObject.Find("BG_PlayerScore");
        bgAlien = GameObject.Find("BG_AlienScore");
        playerName = GameObject.FindGameObjectWithTag("playerNameText").GetComponent<tk2dTextMesh>();
        alienName = GameObject.FindGameObjectWithTag("alienNameText").GetComponent<tk2dTextMesh>();

        // Only the player's name is filled here; the alien name text keeps what it already shows.
        // Commit applies the new text to the mesh.
        playerName.text = PlayerPrefs.GetString("characterName");
        playerName.Commit();

        // Fills both sides once so the cells show '-' or distances before the board first moves.
        playerRoundScore();
        alienRoundScore();
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame, so the row order follows the current round's scores as soon as they
        // change in PlayerPrefs.
        swapFirstPlace();
        ScoreboardTransition();
        medalBarTransition();
	}

    void ScoreboardTransition() {

        // Each frame moves y by the fraction 5 * deltaTime of the remaining gap, an ease-out that
        // closes in without landing exactly; at 60 fps that is about 8.3 percent per frame, and a
        // frame longer than 0.2 s clamps the Lerp so y snaps to the end. The refill here also runs
        // checkBestScore every frame.
        if (moveNow) {

            playerRoundScore();
            alienRoundScore();

            HolderObject.position = new Vector3(HolderObject.position.x, 
                Mathf.Lerp(HolderObject.position.y, holderEndPos.position.y, 5 * Time.deltaTime), 
                HolderObject.position.z);
        }

        else {
            // On the way back, x jumps straight to the stored start x while y eases back at the
            // same rate; z stays as it is.
            HolderObject.position = new Vector3(holderStartPos.x,
                Mathf.Lerp(HolderObject.position.y, holderStartPos.y, 5 * Time.deltaTime),
                HolderObject.position.z);
        }

    }

    void medalBarTransition() {

        if (moveMedalBar) {
            // Same ease-out as the board but at rate 1 * deltaTime, about 1.7 percent of the gap
            // per frame at 60 fps, so the bar moves more slowly; only y changes.
            medalHolder.position = new Vector3(medalHolder.position.x, 
                Mathf.Lerp(medalHolder.position.y, medalHolderEndPos.position.y, 1 * Time.deltaTime), 
                medalHolder.position.z);
        }
    }

    /// <summary>
    /// Raises the stored best to any round score that meets or beats it. Rounds run 1 to 3, so the
    /// result is the largest of the old best and the three rounds. Example: best 25 and rounds
    /// 12.5, 30, 20 give 30. Missing keys read as 0, so an unplayed round never lowers the best.
    /// </summary>
    void checkBestScore() {

        for (int i = 1; i < 4; i++) {

            if (PlayerPrefs.GetFloat("ht_round" + i + "Score") >= PlayerPrefs.GetFloat("hammerThrowBest")) {

                PlayerPrefs.SetFloat("hammerThrowBest", PlayerPrefs.GetFloat("ht_round" + i + "Score"));

            }

        }

    }

    // PLAYER VS ALIEN ROUND SCOREBOARD
    void playerRoundScore() {

        //ROUND 1
        if (!PlayerPrefs.HasKey("ht_round1Score")) {
            // Each round has three states: '-' when the key was never saved, 'X' when the saved
            // distance is zero or less, and otherwise the distance with two decimals and ' M'.
            playerScores[0].text = "-";
        }

        else {
            if (PlayerPrefs.GetFloat("ht_round1Score") <= 0.0f) {
                // A string argument ignores the numeric 0.00 format, so the cell shows just X.
                playerScores[0].text = string.Format("{0:0.00}", "X");
            }

            else {
                // Example: a stored 23.456 is shown as 23.46 M.
                playerScores[0].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("ht_round1Score"));
            }
        }


        //ROUND 2
        if (!PlayerPrefs.HasKey("ht_round2Score")) {
            playerScores[1].text = "-";
        }

        else {
            if (PlayerPrefs.GetFloat("ht_round2Score") <= 0.0f) {
                playerScores[1].text = string.Format("{0:0.00}", "X");
            }

            else {
                playerScores[1].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("ht_round2Score"));
            }
        }


        //ROUND 3
        if (!PlayerPrefs.HasKey("ht_round3Score")) {
            playerScores[2].text = "-";
        }

        else {
            if (PlayerPrefs.GetFloat("ht_round3Score") <= 0.0f) {
                playerScores[2].text = string.Format("{0:0.00}", "X");
            }

            else {
                playerScores[2].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("ht_round3Score"));
            }
        }

        // Commit applies the new text of all three cells to their meshes.
        for (int i = 0; i < 3; i++) {
            playerScores[i].Commit();
        }
        // Runs after the cells are filled, so it changes only the stored best, not what is shown.
        checkBestScore();
    }

    /// <summary>
    /// Mirror of playerRoundScore for the alien keys, with the same '-', 'X' and distance states;
    /// it never touches the best score.
    /// </summary>
    void alienRoundScore() {

        //ROUND 1
        if (!PlayerPrefs.HasKey("ht_alienRound1Score")) {
            alienScores[0].text = "-";
        }

        else {
            
            if (PlayerPrefs.GetFloat("ht_alienRound1Score") <= 0.0f) {
                alienScores[0].text = string.Format("{0:0.00}", "X");
            }

            else {
                alienScores[0].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("ht_alienRound1Score"));
            }

        }

        
        //ROUND 2
        if (!PlayerPrefs.HasKey("ht_alienRound2Score")) {
            alienScores[1].text = "-";
        }

        else {

            if (PlayerPrefs.GetFloat("ht_alienRound2Score") <= 0.0f) {
                alienScores[1].text = string.Format("{0:0.00}", "X");
            }

            else {
                alienScores[1].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("ht_alienRound2Score"));
            }
        }


        //ROUND 3
        if (!PlayerPrefs.HasKey("ht_alienRound3Score")) {
            alienScores[2].text = "-";
        }

        else {

            if (PlayerPrefs.GetFloat("ht_alienRound3Score") <= 0.0f) {
                alienScores[2].text = string.Format("{0:0.00}", "X");
            }

            else {
                alienScores[2].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("ht_alienRound3Score"));
            }

        }

        for (int i = 0; i < 3; i++) {
        alienScores[i].Commit(); 
        }
    }

    /// <summary>
    /// Picks the comparison for the round that HammerThrow_Rounds on this GameObject reports; any
    /// value other than 1, 2 or 3 leaves the rows where they are. GetComponent runs every frame,
    /// and a missing HammerThrow_Rounds throws here.
    /// </summary>
    void swapFirstPlace() {
        switch (GetComponent<HammerThrow_Rounds>().currentRound) {
            case 1:
                round1();
                break;
            case 2:
                round2();
                break;
            case 3:
                round3();
                break;
        }
    }

    /// <summary>
    /// Puts the side with the higher round 1 distance on firstPos and the other on secondPos. Only
    /// y changes for the name and all three cells, so the columns keep their x and z. The test is
    /// &gt;=, so a tie, or both keys missing and read as 0, keeps the player first. Example: player
    /// 18.2 and alien 21.0 send the alien row to firstPos.
    /// </summary>
    void round1() {

        //IF THE PLAYERSCORE IS GREATER THAN THE ALIEN SCORE
        if (PlayerPrefs.GetFloat("ht_round1Score") >= PlayerPrefs.GetFloat("ht_alienRound1Score")) {
            //GET PLAYER SCORES TRANSFORM, AND CHANGE IT TO THE FIRST POSITION
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, firstPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, firstPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, firstPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, firstPos.transform.position.y, playerName.transform.position.z);
            //GET ALIEN SCORES TRANSFORM, AND CHANGE IT TO THE SECOND POSITION
            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, secondPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, secondPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, secondPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, secondPos.transform.position.y, alienName.transform.position.z);
        }

        //IF THE ALIENSCORE IS GREATER THAN THE PLAYER SCORE
        else {
            //GET PLAYER SCORES TRANSFORM, AND CHANGE IT TO THE SECOND POSITION
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, secondPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, secondPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, secondPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, secondPos.transform.position.y, playerName.transform.position.z);
            //GET ALIEN SCORES TRANSFORM, AND CHANGE IT TO THE FIRST POSITION
            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, firstPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, firstPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, firstPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, firstPos.transform.position.y, alienName.transform.position.z);
        }
    }

    /// <summary>
    /// Same ordering as round1 but decided only by the round 2 distances, so earlier rounds do not
    /// affect who is shown first.
    /// </summary>
    void round2() {

        //IF THE PLAYERSCORE IS GREATER THAN THE ALIEN SCORE
        if (PlayerPrefs.GetFloat("ht_round2Score") >= PlayerPrefs.GetFloat("ht_alienRound2Score")) {
            //GET PLAYER SCORES TRANSFORM, AND CHANGE IT TO THE FIRST POSITION
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, firstPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, firstPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, firstPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, firstPos.transform.position.y, playerName.transform.position.z);
            //GET ALIEN SCORES TRANSFORM, AND CHANGE IT TO THE SECOND POSITION
            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, secondPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, secondPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, secondPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, secondPos.transform.position.y, alienName.transform.position.z);
        }

        //IF THE ALIENSCORE IS GREATER THAN THE PLAYER SCORE
        else {
            //GET PLAYER SCORES TRANSFORM, AND CHANGE IT TO THE SECOND POSITION
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, secondPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, secondPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, secondPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, secondPos.transform.position.y, playerName.transform.position.z);
            //GET ALIEN SCORES TRANSFORM, AND CHANGE IT TO THE FIRST POSITION
            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, firstPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, firstPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, firstPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, firstPos.transform.position.y, alienName.transform.position.z);
        }
    }

    /// <summary>
    /// Same ordering, decided only by the round 3 distances.
    /// </summary>
    void round3() {

        //IF THE PLAYERSCORE IS GREATER THAN THE ALIEN SCORE
        if (PlayerPrefs.GetFloat("ht_round3Score") >= PlayerPrefs.GetFloat("ht_alienRound3Score")) {
            //GET PLAYER SCORES TRANSFORM, AND CHANGE IT TO THE FIRST POSITION
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, firstPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, firstPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, firstPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, firstPos.transform.position.y, playerName.transform.position.z);
            //GET ALIEN SCORES TRANSFORM, AND CHANGE IT TO THE SECOND POSITION
            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, secondPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, secondPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, secondPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, secondPos.transform.position.y, alienName.transform.position.z);
        }

        //IF THE ALIENSCORE IS GREATER THAN THE PLAYER SCORE
        else {
            //GET PLAYER SCORES TRANSFORM, AND CHANGE IT TO THE SECOND POSITION
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, secondPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, secondPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, secondPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, secondPos.transform.position.y, playerName.transform.position.z);
            //GET ALIEN SCORES TRANSFORM, AND CHANGE IT TO THE FIRST POSITION
            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, firstPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, firstPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, firstPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, firstPos.transform.position.y, alienName.transform.position.z);
        }
    }
}
