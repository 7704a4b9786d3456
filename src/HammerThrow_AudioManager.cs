/*
 * Plays hammer-throw sound cues through the shared SoundManager. Other code raises one of the
 * public play flags, and the next Update plays the matching clip and clears that flag. Only the
 * spinning clip is started with PlayLooped; the other clips use PlaySingle.
 */
using UnityEngine;

public class HammerThrow_AudioManager : MonoBehaviour 
{
	public static HammerThrow_AudioManager audioInstance = null;
	[Header ("Audio Bool")]
	public bool playInit;
	public bool playSpin;
	public bool playRelease;
	public bool playHammerFly;
	public bool playHammerLand;
	
	
	[Header ("Audio Clips")]
	public AudioClip audioInit;
	public AudioClip audioSpinning;
	public AudioClip audioRelease;
	public AudioClip audioHammerFly;
	public AudioClip audioHammerLand;
	
	void Awake()
	{
		// The first instance becomes audioInstance, and any later copy destroys its own
		// GameObject. The flag reset below still runs on that copy.
		if (audioInstance == null)
			audioInstance = this;
		else if (audioInstance != this)
			Destroy(gameObject);
		
		playInit = false;
		playSpin = false;
		playRelease = false;
		playHammerFly = false; 
		playHammerLand = false;
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if(playInit)
		{
			playInit = false;
			SoundManager.instance.PlaySingle(audioInit);
		}
		
		if(playSpin)
		{
			playSpin = false;
			SoundManager.instance.PlayLooped(audioSpinning);
			
		}

		if(playRelease)
		{
			playRelease = false;
			SoundManager.instance.PlaySingle(audioRelease);
		}

		if(playHammerFly)
		{
			playHammerFly = false;
			SoundManager.instance.PlaySingle(audioHammerFly);
		}
		
		
		if(playHammerLand)
		{
			playHammerLand = false;
			SoundManager.instance.PlaySingle(audioHammerLand);
		}

	}
}
