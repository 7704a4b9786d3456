/*
 * Keeps score for a match of three rounds with three arrows each. Every frame it reads the arrow
 * count from Control_Bow and the hit flag and score from Control_Target, then writes per-arrow
 * scores, a running round sum and round totals into tk2d text meshes, and lights the round and
 * arrow indicators. Round totals for the player and a random alien score are saved to PlayerPrefs.
 * On Start, roundCheck either clears that saved state for a new match or reloads it to show
 * earlier rounds. Update's call order matters, because later steps read values that ArrowRound
 * sets in the same frame.
 */
using UnityEngine;

public class Control_Scoreboard : MonoBehaviour
{
	//Delete_All_Player_Pref
	public bool deleteAllKeys;

	[Header("RoundLight")]
	public tk2dSprite tk2dLight1;
	public tk2dSprite tk2dLight2;
	public tk2dSprite tk2dLight3;
	public tk2dSprite tk2dArrow1;
	public tk2dSprite tk2dArrow2;
	public tk2dSprite tk2dArrow3;
	
	[Header("ScoreGUIComponent")]
	public tk2dTextMesh tk2dScore1;
	public tk2dTextMesh tk2dScore2;
	public tk2dTextMesh tk2dScore3;
	public tk2dTextMesh tk2dRoundScore;
	
	[Header("ScoreRoundComponent")]
	public tk2dTextMesh tk2dRound1;
	public tk2dTextMesh tk2dRound2;
	public tk2dTextMesh tk2dRound3;
	public tk2dTextMesh tk2dFinalScore;
	
	[Header("RoundScore")]
	public int iScore1;
	public int iScore2;
	public int iScore3;
	/// <summary>
	/// Running sum of the arrows scored so far in this round; GameRound copies it into the round
	/// total on the third arrow.
	/// </summary>
	public int iRoundScore;
	/// <summary>
	/// Round totals, saved to PlayerPrefs under keys with the same names as the fields.
	/// </summary>
	public int iRound1Score;
	public int iRound2Score;
	public int iRound3Score;
	public int iFinalScore;
	
	[Header("AlienRoundScore")]
	public int iRound1ScoreAlien;
	public int iRound2ScoreAlien;
	public int iRound3ScoreAlien;
	public int iFinalScoreAlien;
	/// <summary>
	/// Latch so the alien score is drawn once. The third-arrow branch repeats every frame while
	/// isArrowHit holds, and without the latch a new random value would be drawn each frame.
	/// Nothing in this class sets it back to 0.
	/// </summary>
	public int iDoOnceScoreAlien;
	
	[Header("ScoreRoundComponentAlien")]
	public tk2dTextMesh tk2dRound1Alien;
	public tk2dTextMesh tk2dRound2Alien;
	public tk2dTextMesh tk2dRound3Alien;
	public tk2dTextMesh tk2dFinalScoreAlien;
	
	[Header("ArrowRound")]
	public int iArrowRound;
	
	[Header("RoundFinish")]
	public bool isRoundFinish;
	
	[Header("ArrowRoundGraphic")]
	public GameObject goIconArrow1;
	public GameObject goIconTarget1;
	public GameObject goIconArrow2;
	public GameObject goIconTarget2;
	public GameObject goIconArrow3;
	public GameObject goIconTarget3;
	
	[Header("GameRound")]
	public int iGameRound;
	
	[Header("ControlTargetComponent")]
	public Control_Target sControlTarget;
	
	[Header("ControlBowComponent")]
	public Control_Bow sControlBow;
	
	[Header("ControlStartGameComponent")]
	public Control_StartGame sControlStartGame;

    [Header("Text Variables")]
    public tk2dTextMesh playerName;
    public tk2dTextMesh playerName2;
	
	void Start()
	{
		isRoundFinish = false;
		// Runs before the lookups below because it only needs text meshes and the
		// Control_StartTime on this object.
		roundCheck();
		
		iArrowRound = 0;
		// GameObject.Find returns null when no object has that name, so a missing GO_Bullseye
		// makes this line throw.
		sControlTarget = GameObject.Find("GO_Bullseye").GetComponent<Control_Target>();
		sControlBow = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_Bow>();
		sControlStartGame = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Control_StartGame>();
	
        // GetString yields an empty string when the key is absent; Commit pushes the new text to
        // the tk2d mesh.
        playerName.text = PlayerPrefs.GetString("characterName");
        playerName2.text = PlayerPrefs.GetString("characterName");
	
		playerName.Commit();
		playerName2.Commit();
	}

	void Update ()
	{
		LightRound();
		ArrowRound();
		ArrowRoundGraphic();
		ArrowRoundAlien();
		GameRound();
		
		// When deleteAllKeys is ticked, Space wipes every PlayerPrefs key, including the saved
		// round scores and character name, not just this scoreboard's keys.
		if(deleteAllKeys && Input.GetKeyDown(KeyCode.Space))
		{
			PlayerPrefs.DeleteAll();
		}
	}
	
	/// <summary>
	/// Lit means white and unlit means 0.3 grey. For example, iGameRound 1 lights lamps 1 and 2 and
	/// dims lamp 3. An iArrowRound of 3 matches no branch, so the arrow lamps keep the colours set
	/// for 2.
	/// </summary>
	private void LightRound()
	{
		if(iGameRound == 0)
		{
			tk2dLight1.color = new Color(1f,1f,1f,1f);
			tk2dLight2.color = new Color(0.3f,0.3f,0.3f,1f);
			tk2dLight3.color = new Color(0.3f,0.3f,0.3f,1f);
		}
		
		if(iGameRound == 1)
		{
			tk2dLight1.color = new Color(1f,1f,1f,1f);
			tk2dLight2.color = new Color(1f,1f,1f,1f);
			tk2dLight3.color = new Color(0.3f,0.3f,0.3f,1f);
		}
		
		if(iGameRound == 2)
		{
			tk2dLight1.color = new Color(1f,1f,1f,1f);
			tk2dLight2.color = new Color(1f,1f,1f,1f);
			tk2dLight3.color = new Color(1f,1f,1f,1f);
		}
		
		if(iArrowRound == 0)
		{
			tk2dArrow1.color = new Color(1f,1f,1f,1f);
			tk2dArrow2.color = new Color(0.3f,0.3f,0.3f,1f);
			tk2dArrow3.color = new Color(0.3f,0.3f,0.3f,1f);
		}
		
		if(iArrowRound == 1)
		{
			tk2dArrow1.color = new Color(1f,1f,1f,1f);
			tk2dArrow2.color = new Color(1f,1f,1f,1f);
			tk2dArrow3.color = new Color(0.3f,0.3f,0.3f,1f);
		}
		
		if(iArrowRound == 2)
		{
			tk2dArrow1.color = new Color(1f,1f,1f,1f);
			tk2dArrow2.color = new Color(1f,1f,1f,1f);
			tk2dArrow3.color = new Color(1f,1f,1f,1f);
		}
	}
	
	private void ArrowRound()
	{
		// Later methods in this frame read this copied value.
		iArrowRound = sControlBow.iArrowRound;
		
		// While the hit flag holds, each frame rewrites the current arrow's slot and rebuilds the
		// sum from the slots; arrows of 8 then 10 give a round score of 8, then 8 + 10 = 18.
		if(iArrowRound == 1 && sControlTarget.isArrowHit)
		{
			iScore1 = sControlTarget.iScore;
			tk2dScore1.text = string.Format("{0}", iScore1);
			tk2dScore1.Commit();
			
			iRoundScore = iScore1;
			tk2dRoundScore.text = string.Format("{0}",iRoundScore);
			tk2dRoundScore.Commit();
		}
		
		if(iArrowRound == 2 && sControlTarget.isArrowHit)
		{
			iScore2 = sControlTarget.iScore;
			tk2dScore2.text = string.Format("{0}", iScore2);
			tk2dScore2.Commit();
			
			iRoundScore = iScore1 + iScore2;
			tk2dRoundScore.text = string.Format("{0}",iRoundScore);
			tk2dRoundScore.Commit();
		}
		
		if(iArrowRound == 3 && sControlTarget.isArrowHit)
		{
			iScore3 = sControlTarget.iScore;
			tk2dScore3.text = string.Format("{0}", iScore3);
			tk2dScore3.Commit();
			
			iRoundScore = iScore1 + iScore2 + iScore3;
			tk2dRoundScore.text = string.Format("{0}",iRoundScore);
			tk2dRoundScore.Commit();
		}
	}
	
	private void ArrowRoundGraphic()
	{
		// Swaps the arrow icon for the target icon of the arrow just scored; nothing in this class
		// switches them back.
		if(iArrowRound == 1 && sControlTarget.isArrowHit)
		{
			goIconArrow1.SetActive(false);
			goIconTarget1.SetActive(true);
		}
		if(iArrowRound == 2 && sControlTarget.isArrowHit)
		{
			goIconArrow2.SetActive(false);
			goIconTarget2.SetActive(true);
		}
		if(iArrowRound == 3 && sControlTarget.isArrowHit)
		{
			goIconArrow3.SetActive(false);
			goIconTarget3.SetActive(true);
		}
	}
	
	private void ArrowRoundAlien()
	{
		if(iGameRound == 0)
		{
			if(iArrowRound == 3 && sControlTarget.isArrowHit)
			{
				if(iDoOnceScoreAlien == 0)
				{
					// With int arguments Random.Range excludes the upper bound, so each alien
					// round scores 1 to 30.
					iRound1ScoreAlien = Random.Range(1,31);
					iDoOnceScoreAlien++;
				}
				
				// Text and PlayerPrefs are rewritten every frame the condition holds, always with
				// the latched value.
				tk2dRound1Alien.text = string.Format("{0}",iRound1ScoreAlien);
				tk2dRound1Alien.Commit();
				PlayerPrefs.SetInt("iRound1ScoreAlien",iRound1ScoreAlien);
			}
		}
		
		if(iGameRound == 1)
		{
			if(iArrowRound == 3 && sControlTarget.isArrowHit)
			{
				if(iDoOnceScoreAlien == 0)
				{
					iRound2ScoreAlien = Random.Range(1,31);
					iDoOnceScoreAlien++;
				}
				
				tk2dRound2Alien.text = string.Format("{0}",iRound2ScoreAlien);
				tk2dRound2Alien.Commit();
				PlayerPrefs.SetInt("iRound2ScoreAlien",iRound2ScoreAlien);
			}
		}
		
		if(iGameRound == 2)
		{
			if(iArrowRound == 3 && sControlTarget.isArrowHit)
			{
				if(iDoOnceScoreAlien == 0)
				{
					iRound3ScoreAlien = Random.Range(1,31);
					iDoOnceScoreAlien++;
				}
				
				tk2dRound3Alien.text = string.Format("{0}",iRound3ScoreAlien);
				tk2dRound3Alien.Commit();
				PlayerPrefs.SetInt("iRound3ScoreAlien",iRound3ScoreAlien);
				
				// Rounds 1 and 2 come either from this method or from roundCheck's PlayerPrefs
				// load; 12 + 25 + 7 gives 44.
				iFinalScoreAlien = iRound1ScoreAlien + iRound2ScoreAlien + iRound3ScoreAlien;
				tk2dFinalScoreAlien.text = string.Format("{0}",iFinalScoreAlien);
				PlayerPrefs.SetInt("iFinalScoreAlien",iFinalScoreAlien);
			}
		}
	}
	
	private void GameRound()
	{
		// On the third hit of a round, the running sum becomes that round's total and is saved to
		// PlayerPrefs.
		if(iGameRound == 0 && iArrowRound == 3 && sControlTarget.isArrowHit)
		{
			iRound1Score = iRoundScore;
			tk2dRound1.text = string.Format("{0}",iRound1Score);
			tk2dRound1.Commit();
			PlayerPrefs.SetInt("iRound1Score",iRound1Score);
		}
		
		if(iGameRound == 1 && iArrowRound == 3 && sControlTarget.isArrowHit)
		{
			iRound2Score = iRoundScore;
			tk2dRound2.text = string.Format("{0}",iRound2Score);
			tk2dRound2.Commit();
			PlayerPrefs.SetInt("iRound2Score",iRound2Score);
		}
		
		if(iGameRound == 2 && iArrowRound == 3 && sControlTarget.isArrowHit)
		{
			iRound3Score = iRoundScore;
			tk2dRound3.text = string.Format("{0}",iRound3Score);
			tk2dRound3.Commit();
			PlayerPrefs.SetInt("iRound3Score",iRound3Score);
			
			// Only the last round produces a final score, for example 18 + 22 + 27 = 67; it is not
			// written to PlayerPrefs.
			iFinalScore = iRound1Score + iRound2Score + iRound3Score;
			tk2dFinalScore.text = string.Format("{0}",iFinalScore);
			tk2dFinalScore.Commit();
		}
	}
	
	private void roundCheck()
	{
		// A "fromMenu" value of exactly "true" starts a new match: the round index goes to 0, the
		// saved scores are deleted, the round texts are blanked and the first ready panel is
		// shown.
		if(PlayerPrefs.GetString("fromMenu") == "true")
		{
			Debug.Log("FROM MENU");
			PlayerPrefs.SetInt("iGameRound", 0);
			iGameRound = PlayerPrefs.GetInt("iGameRound");
			
			// Removing the flag makes the next load take one of the other two branches.
			PlayerPrefs.DeleteKey("fromMenu");
			PlayerPrefs.DeleteKey("iRound1Score");
			PlayerPrefs.DeleteKey("iRound2Score");
			PlayerPrefs.DeleteKey("iRound3Score");
			PlayerPrefs.DeleteKey("iFinalScoreAlien");
			
			PlayerPrefs.DeleteKey("iRound1ScoreAlien");
			PlayerPrefs.DeleteKey("iRound2ScoreAlien");
			PlayerPrefs.DeleteKey("iRound3ScoreAlien");
			PlayerPrefs.DeleteKey("iFinalScoreAlien");
			
			tk2dRound1.text = string.Empty;
			tk2dRound2.text = string.Empty;
			tk2dRound3.text = string.Empty;
			tk2dFinalScore.text = string.Empty;
			
			tk2dRound1Alien.text = string.Empty;
			tk2dRound2Alien.text = string.Empty;
			tk2dRound3Alien.text = string.Empty;
			tk2dFinalScoreAlien.text = string.Empty;
			
			GetComponent<Control_StartTime>().goReady[0].gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("iGameRound") > 2)
		{
			PlayerPrefs.SetInt("iGameRound", 0);
			iGameRound = PlayerPrefs.GetInt("iGameRound");
			GetComponent<Control_StartTime>().goReady[0].gameObject.SetActive(true);
		}
		else
		{
			// Restores the match in progress. The saved index decides which earlier totals are
			// shown: index 2 shows rounds 1 and 2 and blanks round 3 and both finals.
			iGameRound = PlayerPrefs.GetInt("iGameRound");
			iRound1Score = PlayerPrefs.GetInt("iRound1Score");
			iRound2Score = PlayerPrefs.GetInt("iRound2Score");
			iRound1ScoreAlien = PlayerPrefs.GetInt("iRound1ScoreAlien");
			iRound2ScoreAlien = PlayerPrefs.GetInt("iRound2ScoreAlien");
			
			if(iGameRound >= 1)
			{
				tk2dRound1.text = string.Format("{0}",iRound1Score);
				tk2dRound1.Commit();
				
				tk2dRound1Alien.text = string.Format("{0}",iRound1ScoreAlien);
				tk2dRound1Alien.Commit();
			}
			else
			{
				tk2dRound1.text = string.Empty;
				tk2dFinalScore.text = string.Empty;
				
				tk2dRound1Alien.text = string.Empty;
				tk2dFinalScoreAlien.text = string.Empty;
			}
			
			if(iGameRound >= 2)
			{
				tk2dRound2.text = string.Format("{0}",iRound2Score);
				tk2dRound2.Commit();
				
				tk2dRound2Alien.text = string.Format("{0}",iRound2ScoreAlien);
				tk2dRound2Alien.Commit();
			}
			else
			{
				tk2dRound2.text = string.Empty;
				tk2dFinalScore.text = string.Empty;
				
				tk2dRound2Alien.text = string.Empty;
				tk2dFinalScoreAlien.text = string.Empty;
			}

			if(iGameRound > 2)
			{
				iRound3Score = PlayerPrefs.GetInt("iRound3Score");
				tk2dRound3.text = string.Format("{0}",iRound3Score);
				tk2dRound3.Commit();
				
				iRound3ScoreAlien = PlayerPrefs.GetInt("iRound3ScoreAlien");
				tk2dRound3Alien.text = string.Format("{0}",iRound3ScoreAlien);
				tk2dRound3Alien.Commit();
			}
			else
			{
				tk2dRound3.text = string.Empty;
				tk2dFinalScore.text = string.Empty;
				
				tk2dRound3Alien.text = string.Empty;
				tk2dFinalScoreAlien.text = string.Empty;
			}

			// Skips the ready panel and sets isGameReady, so Control_StartTime starts its
			// countdown at once.
			GetComponent<Control_StartTime>().goReady[0].gameObject.SetActive(false);
			GetComponent<Control_StartTime>().sControlStartGame.goFullScoreBoard.SetActive(true);
			
			GetComponent<Control_StartTime>().isGameReady = true;
		}
	}
}
