/*
 * Plays the round's music and ending sound, choosing a path from "gameMode" in PlayerPrefs.
 * Javelin, weightlifting, hammer throw and long jump each have their own path, and any other mode
 * uses the run/swim path. Start fetches the start and end components for that path only, from the
 * object tagged GameManager. Each frame, the path's method counts how many frames a start or end
 * condition has held and acts when the count hits a set value, so each sound starts once per
 * scene.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour {

	[HeaderAttribute ("Music")]
	int iGameMusic;
	int iWinMusic;
	public AudioClip aGameMusic;
	public AudioClip aWinMusic;

	[HeaderAttribute ("Game Modes")]
	public bool isJavelin;
	public bool isWeightlifting;
	public bool isHammerThrow;
	public bool isLongJump;

	[HeaderAttribute ("EndGame")]
	public Control_ResetGame sEndGame;
	public JavelinRounds sEndGameJavelin;
	public Weightlifting_StatesManager sEndGameWeightlift;
	public HammerThrow_Rounds sEndGameHammerThrow;
	public Longjump_Rounds sEndGameLongJump;

	[HeaderAttribute ("StartGame")]
	public Control_Timer sStartGame;
	public Control_JavelinTimerScript sStartGameJavelin;
	public Weightlifting_Timer sStartGameWeightlift;
	public HammerThrow_Timer sStartGameHammerThrow;
	public Longjump_Timer sStartGameLongJump;

	[HeaderAttribute ("Hammer Throw Input")]
	public HammerThrow_Input ht_input;

	void Start () 
	{
		switch (PlayerPrefs.GetString ("gameMode")) 
		{
		case "javelin":
			isJavelin = true;
			break;
		case "weightLifting":
			isWeightlifting = true;
			break;
		case "hammerThrow":
			isHammerThrow = true;
			break;
		case "longJump":
			isLongJump = true;
			break;
		}

		// Static switches from MainMenuManager. When one is set, that audio channel is muted
		// through SoundManager.
		if (MainMenuManager.audioSwitch) 
		{
			SoundManager.instance.MuteAudio ("audioPause");	
		}
		if (MainMenuManager.musicSwitch) 
		{
			SoundManager.instance.MuteAudio ("musicPause");	
		}

		if (isJavelin) 
		{
			sEndGameJavelin = GameObject.FindWithTag("GameManager").GetComponent<JavelinRounds>();
			sStartGameJavelin = GameObject.FindWithTag ("GameManager").GetComponent<Control_JavelinTimerScript>();
		} 
		else if(isWeightlifting)
		{
			sEndGameWeightlift = GameObject.FindWithTag ("GameManager").GetComponent<Weightlifting_StatesManager>();
			sStartGameWeightlift = GameObject.FindWithTag ("GameManager").GetComponent<Weightlifting_Timer>();
		}
		else if(isHammerThrow)
		{
			sEndGameHammerThrow = GameObject.FindWithTag("GameManager").GetComponent<HammerThrow_Rounds> ();
			sStartGameHammerThrow = GameObject.FindWithTag("GameManager").GetComponent<HammerThrow_Timer>();
			ht_input = GameObject.FindWithTag("GameManager").GetComponent<HammerThrow_Input>();
		}
		else if(isLongJump)
		{
			sEndGameLongJump = GameObject.FindWithTag("GameManager").GetComponent<Longjump_Rounds>();
			sStartGameLongJump = GameObject.FindWithTag("GameManager").GetComponent<Longjump_Timer>();
		}
		else
		{
			sEndGame = GameObject.FindWithTag ("GameManager").GetComponent<Control_ResetGame>();
			sStartGame = GameObject.FindWithTag ("GameManager").GetComponent<Control_Timer>();
		}
	}
	
	void Update () 
	{
		if (isJavelin) {
			javelinMusic ();
		}
		else if(isWeightlifting)
		{
			weightliftMusic();
		}
		else if(isHammerThrow)
		{
			hammerthrowMusic();
		}
		else if(isLongJump)
		{
			longJumpMusic();
		}
		else
		{
			runSwimMusic ();
		}
	}

	void javelinMusic()
	{
		if (sStartGameJavelin.isGameGo) 
		{
			iGameMusic++;
			// Only the first frame with isGameGo true starts the music. Later frames keep counting
			// but do nothing.
			if(iGameMusic == 1)
			{
				SoundManager.instance.PlayMusic(aGameMusic);
			}
		}

		if (sEndGameJavelin.isPlayerFinish ) 
		{
			iWinMusic++;
			// The sound starts on the second frame the finish flag holds: the count is 1 on the
			// finishing frame and 2 on the next.
			if(iWinMusic == 2)
			{
				SoundManager.instance.PlayJinggle(aWinMusic);
				SoundManager.instance.StopMusic();
			}
		}
	}

	void weightliftMusic()
	{
		if (sStartGameWeightlift.startPowerPhaseTimer) 
		{
			iGameMusic++;
			if(iGameMusic == 1)
			{
				SoundManager.instance.PlayMusic(aGameMusic);
			}
		}
		
		// Read through the static instance rather than the sEndGameWeightlift reference set in
		// Start.
		if (Weightlifting_StatesManager.instance.gameEnd ) 
		{	
			iWinMusic++;
			if(iWinMusic == 2)
			{
				SoundManager.instance.PlayJinggle(aWinMusic);
				SoundManager.instance.StopMusic();
			}
		}
	}

	void hammerthrowMusic()
	{
		if (sStartGameHammerThrow.isGameGo) 
		{
			iGameMusic++;
			if(iGameMusic == 1)
			{
				SoundManager.instance.PlayMusic(aGameMusic);
			}
		}

		if (ht_input.phiSelected) 
		{
			// Runs on every frame phiSelected holds, not once.
			SoundManager.instance.StopMusic();
		}
		
		// These components are looked up on this object each frame, not on the GameManager object
		// used in Start.
		if (GetComponent <HammerThrow_ThrowSimulation> ().landed == true || GetComponent <HammerThrow_Input> ().fault == true) 
		{	
			iWinMusic++;
			if(iWinMusic == 2)
			{
				SoundManager.instance.PlayJinggle(aWinMusic);
				SoundManager.instance.StopMusic();
			}
		}
	}

	void longJumpMusic()
	{
		if (sStartGameLongJump.isGameGo) 
		{
			iGameMusic++;
			if(iGameMusic == 1)
			{
				SoundManager.instance.PlayMusic(aGameMusic);
			}
		}
		
		if (GetComponent <Longjump_ThrowSimulation> ().landed == true || GetComponent <Longjump_Input> ().fault == true)
		{	
			iWinMusic++;
			if(iWinMusic == 2)
			{
				SoundManager.instance.PlayJinggle(aWinMusic);
				SoundManager.instance.StopMusic();
			}
		}
	}

	void runSwimMusic()
	{
		if (sStartGame.isGameGo) 
		{
			iGameMusic++;
			if(iGameMusic == 1)
			{
				SoundManager.instance.PlayMusic(aGameMusic);
			}
		}
		
		// Here the win clip plays through PlayMusic on the first frame. The finish check and the
		// lose check share iWinMusic, so whichever condition holds first plays the clip, and only
		// once.
		if (sEndGame.isPlayerFinish ) 
		{	
			iWinMusic++;
			if(iWinMusic == 1)
			{
				SoundManager.instance.PlayMusic(aWinMusic);
			}
		}

		if (sEndGame.PlayerFinish.isPlayerEnd && sEndGame.isPlayerLose) 
		{	
			iWinMusic++;
			if(iWinMusic == 1)
			{
				SoundManager.instance.PlayMusic(aWinMusic);
			}
		}
	}
}
