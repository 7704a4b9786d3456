/*
 * Shows three round scores each for the player and the alien from PlayerPrefs on a tk2d
 * scoreboard, eases the board and a medal bar toward target heights, and places the rows so the
 * leader of the current round sits on the upper placeholder. Start caches scene objects found by
 * name and tag, sets the player name and fills both score columns once. Each Update first
 * repositions the rows for the round reported by JavelinRounds.currentRound, then moves the holder
 * up or back by moveNow, then moves the medal bar when moveMedalBar is set. While moveNow is true,
 * both score columns are rebuilt every frame, and each player rebuild can also raise javelinBest.
 */
using UnityEngine;

public class Javelin_ScoreBoard : MonoBehaviour {

    //javelin score text fields
    [Header("Score Holder")]
    public GameObject bgPlayer;
    /// <summary>
    /// Start replaces bgPlayer and bgAlien with the scene objects named BG_PlayerScore and
    /// BG_AlienScore, so values assigned in the inspector do not survive.
    /// </summary>
    [Header("Score Holder")]
    public GameObject bgAlien;
        //scoreboard transition variables
    public Transform holderEndPos;
    /// <summary>
    /// Only the y of HolderObject is eased, toward holderEndPos.y while moveNow is true and back
    /// toward the y captured in Start otherwise.
    /// </summary>
    public Transform HolderObject;
    /// <summary>
    /// Start overwrites both placeholders by name lookup, and round1, round2 and round3 read only
    /// their y values as the heights of the first and second rows.
    /// </summary>
    [Header("Position Placeholders")]
    public Transform firstPos;
    [Header("Position Placeholders")]
    public Transform secondPos;

        //text boxes
    [Header("Text Variables")]
    public tk2dTextMesh playerName;
    [Header("Text Variables")]
    public tk2dTextMesh alienName;
    /// <summary>
    /// Indices 0, 1 and 2 hold rounds 1, 2 and 3, so the array needs at least three entries or the
    /// refresh and swap code indexes past its end.
    /// </summary>
    public tk2dTextMesh[] playerScores;
    /// <summary>
    /// Indexed the same way as playerScores, with at least three entries for rounds 1 to 3.
    /// </summary>
    public tk2dTextMesh[] alienScores;

        //medalcount variables
    [Header("Medal Count Holder")]
    public Transform medalHolder;
    /// <summary>
    /// Only the y of this transform is used, as the height the medal bar eases toward.
    /// </summary>
    public Transform medalHolderEndPos;

        //start scoreboard transition
    public bool moveNow;
    public bool moveMedalBar;

    /// <summary>
    /// World position of HolderObject when Start runs, which the holder returns to whenever moveNow
    /// is false.
    /// </summary>
    private Vector3 holderStartPos;
    
    
	// Use this for initialization
	void Start () {
        //get transform of original holder
        holderStartPos = HolderObject.position;
        //get transform of medalcount holder
        medalHolder = GameObject.Find("HOLDER_MEDALCOUNT").transform;
        // GameObject.Find only finds active objects, so each named object must exist and be active
        // when Start runs, or reading .transform fails.
        medalHolderEndPos = GameObject.Find("MedalCount EndPos").transform;
        //get transform of placeholder
        firstPos = GameObject.Find("1st_Placeholder").transform;
        secondPos = GameObject.Find("2nd_Placeholder").transform;

        //get transform of score holding bgs
        bgPlayer = GameObject.Find("BG_PlayerScore");
        bgAlien = GameObject.Find("BG_AlienScore");
        
        //find character tags
        playerName = GameObject.FindGameObjectWithTag("playerNameText").GetComponent<tk2dTextMesh>();
        // Each tag must be on an object that carries a tk2dTextMesh, since the result is used
        // without a null check.
        alienName = GameObject.FindGameObjectWithTag("alienNameText").GetComponent<tk2dTextMesh>();

        //update name text
        playerName.text = PlayerPrefs.GetString("characterName");
        // tk2dTextMesh shows a text change only after Commit rebuilds the mesh.
        playerName.Commit();

        //check round scores
        playerRoundScore();
        alienRoundScore();
	}
	
	// Update is called once per frame
	void Update () {
        // Row placement runs every frame whether or not the board is moving.
        swapFirstPlace();
        ScoreboardTransition();
        medalBarTransition();
	}

    /// <summary>
    /// Mathf.Lerp with t = 5 * deltaTime moves a fixed share of the remaining gap each frame, so
    /// the holder slows as it closes in and never lands exactly. At 60 fps t is about 0.083, so a
    /// 100 unit gap becomes about 91.7 after one frame.
    /// </summary>
    void ScoreboardTransition() {
        if (moveNow) {
            playerRoundScore();
            alienRoundScore();
            //setting the position of score holder
            HolderObject.position = new Vector3(HolderObject.position.x, Mathf.Lerp(HolderObject.position.y, holderEndPos.position.y, 5.0f * Time.deltaTime), HolderObject.position.z);
        }
        else {
            // This branch also snaps x back to the x captured in Start while easing y, and keeps
            // the current z.
            HolderObject.position = new Vector3(holderStartPos.x, Mathf.Lerp(HolderObject.position.y, holderStartPos.y, 5.0f * Time.deltaTime), HolderObject.position.z);
        }
    }

    /// <summary>
    /// With t = 1 * deltaTime the bar covers about 1.7% of the gap per frame at 60 fps, which is
    /// five times slower than the holder. There is no return branch, so clearing moveMedalBar
    /// leaves the bar where it stopped.
    /// </summary>
    void medalBarTransition() {
        if (moveMedalBar) {
            medalHolder.position = new Vector3(medalHolder.position.x, Mathf.Lerp(medalHolder.position.y, medalHolderEndPos.position.y, 1.0f * Time.deltaTime), medalHolder.position.z);
        }
    }

    /// <summary>
    /// Walks rounds 1 to 3 in order and raises javelinBest to any round score that is not lower.
    /// GetFloat returns 0 for a missing key, so unplayed rounds and a missing best both count as 0.
    /// For example, with round scores 12.5, missing and 15.0 and a best of 13, the loop ends with
    /// javelinBest = 15.
    /// </summary>
    void checkBestScore() {
        //check best
        for (int i = 1; i < 4; i++) {
            //if score of current round is higher than of best score
            if (PlayerPrefs.GetFloat("round" + i + "Score") >= PlayerPrefs.GetFloat("javelinBest")) {
                PlayerPrefs.SetFloat("javelinBest", PlayerPrefs.GetFloat("round" + i + "Score"));
            }
        }
    }

    /// <summary>
    /// Each round cell has three states. A missing key shows "-". A stored value of zero or less
    /// shows "X". Any other value shows two decimals and " M", so 23.456 shows "23.46 M". All three
    /// texts are set before any Commit.
    /// </summary>
    void playerRoundScore() {
        //check round scores
        if (!PlayerPrefs.HasKey("round1Score")) {
            playerScores[0].text = "-";
        }
        else if(PlayerPrefs.GetFloat("round1Score") <= 0.0f){
            // The test is inclusive, so a round stored as exactly 0 shows "X" like a negative
            // score.
            playerScores[0].text = "X";
        }
        else {
            playerScores[0].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("round1Score"));
        }

        if (!PlayerPrefs.HasKey("round2Score")) {
            playerScores[1].text = "-";
        }
        else if(PlayerPrefs.GetFloat("round2Score") <= 0.0f){
            playerScores[1].text = "X";
        }
        else {
            playerScores[1].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("round2Score"));
        }

        if (!PlayerPrefs.HasKey("round3Score")) {
            playerScores[2].text = "-";
        }
        else if(PlayerPrefs.GetFloat("round3Score") <= 0.0f){
            playerScores[2].text = "X";
        }
        else {
            playerScores[2].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("round3Score"));
        }

        //commit
        for (int i = 0; i < 3; i++) {
            // Commits the three cells together after all texts are set, so each mesh rebuilds once
            // per refresh.
            playerScores[i].Commit();
        }

        //check best
        checkBestScore();
    }

    /// <summary>
    /// Builds the alien column with the same three-state rule as playerRoundScore, using the
    /// alienRound1Score to alienRound3Score keys. Unlike the player column, it does not touch
    /// javelinBest.
    /// </summary>
    void alienRoundScore() {
        //check round scores
        if (!PlayerPrefs.HasKey("alienRound1Score")) {
            alienScores[0].text = "-";
        }
        else if (PlayerPrefs.GetFloat("alienRound1Score") <= 0.0f) {
            alienScores[0].text = "X";
        }
        else {
            alienScores[0].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("alienRound1Score"));
        }

        if (!PlayerPrefs.HasKey("alienRound2Score")) {
            alienScores[1].text = "-";
        }
        else if (PlayerPrefs.GetFloat("alienRound2Score") <= 0.0f) {
            alienScores[1].text = "X";
        }
        else {
            alienScores[1].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("alienRound2Score"));
        }

        if (!PlayerPrefs.HasKey("alienRound3Score")) {
            alienScores[2].text = "-";
        }
        else if (PlayerPrefs.GetFloat("alienRound3Score") <= 0.0f) {
            alienScores[2].text = "X";
        }
        else {
            alienScores[2].text = string.Format("{0:0.00} M", PlayerPrefs.GetFloat("alienRound3Score"));
        }
        //commit
        for (int i = 0; i < 3; i++) {
            alienScores[i].Commit();
        }
    }

    void swapFirstPlace() {
        // Looks up JavelinRounds on this same GameObject each frame. Any round value other than 1,
        // 2 or 3 leaves the rows where they already are.
        switch (GetComponent<JavelinRounds>().currentRound) {
            //round 1
            case 1:
                round1();
                break;
            //round 2
            case 2:
                round2();
                break;
            //round 3
            case 3:
                round3();
                break;
        }
    }

    /// <summary>
    /// Compares only the round 1 scores. The test is &gt;=, so a tie puts the player on the first
    /// row. Because missing keys read as 0, the player also leads before either side has thrown.
    /// All player cells and the player name take the first height, all alien cells and the alien
    /// name take the second, and x and z stay unchanged.
    /// </summary>
    void round1() {
        if (PlayerPrefs.GetFloat("round1Score") >= PlayerPrefs.GetFloat("alienRound1Score")) {
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, firstPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, firstPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, firstPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, firstPos.transform.position.y, playerName.transform.position.z);

            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, secondPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, secondPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, secondPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, secondPos.transform.position.y, alienName.transform.position.z);
        }
        else {
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, secondPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, secondPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, secondPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, secondPos.transform.position.y, playerName.transform.position.z);

            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, firstPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, firstPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, firstPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, firstPos.transform.position.y, alienName.transform.position.z);
        }
    }

    /// <summary>
    /// Ranks by round 2 scores alone, not by any total. For example, player 40.0 against alien 42.5
    /// moves the alien name and cells to the first height and the player row to the second.
    /// </summary>
    void round2() {
        if (PlayerPrefs.GetFloat("round2Score") >= PlayerPrefs.GetFloat("alienRound2Score")) {
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, firstPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, firstPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, firstPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, firstPos.transform.position.y, playerName.transform.position.z);

            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, secondPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, secondPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, secondPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, secondPos.transform.position.y, alienName.transform.position.z);
        }
        else {
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, secondPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, secondPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, secondPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, secondPos.transform.position.y, playerName.transform.position.z);

            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, firstPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, firstPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, firstPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, firstPos.transform.position.y, alienName.transform.position.z);
        }
    }

    /// <summary>
    /// Same placement as round1 and round2, decided by the round 3 keys. Ties again go to the
    /// player.
    /// </summary>
    void round3() {
        if (PlayerPrefs.GetFloat("round3Score") >= PlayerPrefs.GetFloat("alienRound3Score")) {
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, firstPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, firstPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, firstPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, firstPos.transform.position.y, playerName.transform.position.z);

            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, secondPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, secondPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, secondPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, secondPos.transform.position.y, alienName.transform.position.z);
        }
        else {
            playerScores[0].transform.position = new Vector3(playerScores[0].transform.position.x, secondPos.transform.position.y, playerScores[0].transform.position.z);
            playerScores[1].transform.position = new Vector3(playerScores[1].transform.position.x, secondPos.transform.position.y, playerScores[1].transform.position.z);
            playerScores[2].transform.position = new Vector3(playerScores[2].transform.position.x, secondPos.transform.position.y, playerScores[2].transform.position.z);
            playerName.transform.position = new Vector3(playerName.transform.position.x, secondPos.transform.position.y, playerName.transform.position.z);

            alienScores[0].transform.position = new Vector3(alienScores[0].transform.position.x, firstPos.transform.position.y, alienScores[0].transform.position.z);
            alienScores[1].transform.position = new Vector3(alienScores[1].transform.position.x, firstPos.transform.position.y, alienScores[1].transform.position.z);
            alienScores[2].transform.position = new Vector3(alienScores[2].transform.position.x, firstPos.transform.position.y, alienScores[2].transform.position.z);
            alienName.transform.position = new Vector3(alienName.transform.position.x, firstPos.transform.position.y, alienName.transform.position.z);
        }
    }
}
