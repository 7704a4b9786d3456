/*
 * Plays game audio through one shared SoundManager, with a separate AudioSource for each channel.
 * Each Play method sets the clip on its own source and starts it, so a new call cuts off that
 * channel's current sound. Awake registers the shared instance and caches the character
 * AudioSources that MuteAudio switches.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	public static SoundManager instance = null;
	public AudioSource announcerSource;
	public AudioSource efxAlienSource;
	public AudioSource voiceSource;
	public AudioSource efxSource;
	public AudioSource ambienceSource;
	public AudioSource enviromentSource;
	public AudioSource musicJinggle;
	public AudioSource musicSource;
	public GameObject[] playerCharacter;
	AudioSource[] playerCharacterAudio;
	public float lowPitchRange = .95f;              //The lowest a sound effect will be randomly pitched.
	public float highPitchRange = 1.05f;            //The highest a sound effect will be randomly pitched.

	/// <summary>
	/// The first instance to wake becomes the shared one, and any later copy destroys its own
	/// GameObject.
	/// </summary>
	void Awake(){
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		
		// If no characters are set in the inspector, every object tagged "Animator" is used
		// instead.
		if (playerCharacter.Length == 0) {
			playerCharacter = GameObject.FindGameObjectsWithTag("Animator");	
		}
		playerCharacterAudio = new AudioSource[playerCharacter.Length];
		for (int i = 0; i < playerCharacter.Length; i++) {
			playerCharacterAudio[i] = playerCharacter[i].GetComponent<AudioSource>();
		}
		
	}

	public void PlaySingleAnnouncer(AudioClip clip){
		announcerSource.clip = clip;
		announcerSource.Play ();
	}

	public void PlaySingleEffectAlien(AudioClip clip){
		efxAlienSource.clip = clip;
		efxAlienSource.Play ();
	}

	/// <summary>
	/// PlaySingle, PlayLooped and RandomiseSfx share efxSource, so StopSingle stops whichever of
	/// them played last.
	/// </summary>
	public void PlaySingle(AudioClip clip){
		efxSource.loop = false;
		efxSource.clip = clip;
		efxSource.Play ();
	}

	public void PlayLooped(AudioClip clip){
		efxSource.loop = true;
		efxSource.clip = clip;
		efxSource.Play ();
	}

	public void StopSingle(){
		efxSource.Stop();
	}

	public void StopMusic(){
		musicSource.Stop ();
	}

	public void PlayMusic (AudioClip clip){
		musicSource.clip = clip;
		musicSource.Play ();
	}

	public void PlayJinggle (AudioClip clip){
		musicJinggle.clip = clip;
		musicJinggle.Play ();
	}

	public void PlayAmbience (AudioClip clip){
		ambienceSource.clip = clip;
		ambienceSource.Play ();
	}

	public void PlayEnviroment (AudioClip clip){
		enviromentSource.clip = clip;
		enviromentSource.Play ();
	}
	
	/// <summary>
	/// Any string other than the four commands changes nothing. The audio commands leave the voice,
	/// ambience, environment, jingle and music sources alone.
	/// </summary>
	public void MuteAudio(string mute){

		if(mute == "audioPause"){
			efxSource.mute = true;
			efxAlienSource.mute = true;
			announcerSource.mute = true;
			for (int i = 0; i < playerCharacterAudio.Length; i++) {
				playerCharacterAudio[i].mute = true;
			}
			
		}

		if(mute == "audioPlay"){
			efxSource.mute = false;
			efxAlienSource.mute = false;
			announcerSource.mute = false;
			for (int i = 0; i < playerCharacterAudio.Length; i++) {
				playerCharacterAudio[i].mute = false;
			}

		}

		if(mute == "musicPause"){
			musicSource.mute = true;
			musicSource.Pause();
		}
		
		if(mute == "musicPlay"){
			musicSource.mute = false;
			musicSource.Play();
		}

	}

	/// <summary>
	/// Integer Random.Range excludes its upper bound, so three clips give index 0, 1 or 2. The
	/// pitch and loop setting stay on efxSource for later calls.
	/// </summary>
	public void RandomiseSfx (params AudioClip[] clips){

			int randomIndex = Random.Range(0, clips.Length);
			float randomPitch = Random.Range (lowPitchRange, highPitchRange);

			efxSource.pitch = randomPitch;
			efxSource.clip = clips[randomIndex];
			efxSource.Play ();	
	}

	public void playWithSpecificPitch(AudioClip clip, float pitch){
		efxSource.pitch = pitch;
		efxSource.clip = clip;
		efxSource.Play ();	
	}

}
