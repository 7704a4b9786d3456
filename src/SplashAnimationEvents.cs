/*
 * Animation-event handlers that start the splash manager's delayed scene load or play the assigned
 * clip.
 */
using UnityEngine;

public class SplashAnimationEvents : MonoBehaviour {
	//Audio clips
	public AudioClip eventSound;

	//Animation Events

	public void ShowButtons(){
		SplashScreenManager.instance.SplashScreen ();
	}

	void PlaySound(){
		SoundManager.instance.PlaySingle (eventSound);

	}
}
