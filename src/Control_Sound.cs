/*
 * Plays sounds through SoundManager.instance in response to int trigger counters that other
 * components increment. Each counter acts as a one-shot latch: when it equals exactly 1, Update
 * plays its clip and raises the counter to 2. After that, further increments never replay the clip
 * until something sets the counter back to 0 or 1. Start zeroes every counter except iStartButton.
 */
using UnityEngine;

public class Control_Sound : MonoBehaviour
{
	[Header("AudioButton")]
	public int iStartButton;
	public AudioClip aStartButton;
	
	[Header("AudioEfx")]
	public int iWindLow;
	public int iWindMid;
	public int iWindHigh;
	public int iEnviroment;
	public int iBow;
	public int iRelease;
	public int iArrowHit;
	public int iArrowNoHit;
	public int iHitBullseye;
	public AudioClip aWindLow;
	public AudioClip aWindMid;
	public AudioClip aWindHigh;
	public AudioClip aEnviroment;
	public AudioClip aBow;
	public AudioClip aRelease;
	public AudioClip aArrowHit;
	public AudioClip aArrowNoHit;
	public AudioClip aHitBullseye;
	
	[Header("AudioMusic")]
	public int iStartJinggle;
	public int iEndRound;
	public int iFinalRound;
	public AudioClip aStartJinggle;
	public AudioClip aEndRound;
	public AudioClip aFinalRound;
	
	void Start ()
	{
		iWindLow = 0;
		iWindMid = 0;
		iWindHigh = 0;
		iEnviroment = 0;
		iBow = 0;
		iRelease = 0;
		iArrowHit = 0;
		iArrowNoHit = 0;
		iHitBullseye = 0;
		iStartJinggle = 0;
		iEndRound = 0;
		iFinalRound = 0;
	}

	void Update ()
	{
		Music();
		StartButton();
		Enviroment();
		SoundFx();
	}
	
	private void Music()
	{
		// Control_StartTime increments this counter every ready frame, and this equality test is
		// what keeps the jingle to a single play.
		if(iStartJinggle == 1)
		{
			SoundManager.instance.PlayJinggle(aStartJinggle);
			iStartJinggle++;
		}
		
		if(iEndRound == 1)
		{
			SoundManager.instance.PlayJinggle(aEndRound);
			iEndRound++;
		}
		
		if(iFinalRound == 1)
		{
			SoundManager.instance.PlayJinggle(aFinalRound);
			iFinalRound++;
		}
	}
	
	private void StartButton()
	{
		// The button sound shares the jingle channel rather than the effects channel.
		if(iStartButton == 1)
		{
			SoundManager.instance.PlayJinggle(aStartButton);
			iStartButton++;
		}
	}
	
	private void Enviroment()
	{
		if(iEnviroment == 1)
		{
			SoundManager.instance.PlayEnviroment(aEnviroment);
			iEnviroment++;
		}
		
		if(iWindLow == 1)
		{
			SoundManager.instance.PlayAmbience(aWindLow);
			iWindLow++;
		}
		
		if(iWindMid == 1)
		{
			SoundManager.instance.PlayAmbience(aWindMid);
			iWindMid++;
		}
		
		if(iWindHigh == 1)
		{
			SoundManager.instance.PlayAmbience(aWindHigh);
			iWindHigh++;
		}
	}
	
	private void SoundFx()
	{
		if(iBow == 1)
		{
			SoundManager.instance.PlaySingle(aBow);
			iBow++;
		}
		
		if(iRelease == 1)
		{
			SoundManager.instance.PlaySingle(aRelease);
			iRelease++;
		}
		
		if(iArrowHit == 1)
		{
			SoundManager.instance.PlaySingle(aArrowHit);
			iArrowHit++;
		}
		
		if(iArrowNoHit == 1)
		{
			SoundManager.instance.PlaySingle(aArrowNoHit);
			iArrowNoHit++;
		}
		
		if(iHitBullseye == 1)
		{
			SoundManager.instance.PlaySingle(aHitBullseye);
			iHitBullseye++;
		}
	}
}
