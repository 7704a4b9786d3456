using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class SplashScreenManager : MonoBehaviour {
	//Creates singleton for call from other scripts
	public static SplashScreenManager instance = null;
	//Collider for the buttons to be able to click
	public RaycastHit hit;
	//Splashscreen
	public GameObject logoCALSARIX;
	public GameObject logoZENDETEC;

	/// <summary>
	/// Only the first instance registers; later ones stay alive but are never referenced.
	/// </summary>
	void Awake(){
		if (instance == null) {
			instance = this;
		}
	}

	/// <summary>
	/// Waits one scaled second, then loads scene at build index 1.
	/// </summary>
	public IEnumerator WaitBeforeShowingButton(){
		yield return new WaitForSeconds (1.0f);
		//Jump to main scene
		SceneManager.LoadScene(1);
	}

	//Wait for some time so video can play entirely
	public void SplashScreen(){
		StartCoroutine (WaitBeforeShowingButton ());
	}
}
