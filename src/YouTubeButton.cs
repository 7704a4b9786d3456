using UnityEngine;
using System.Collections;

/// <summary>
/// Opens a video link after the click sound has finished, ignoring clicks while the settings menu
/// is open.
/// </summary>
public class YouTubeButton : MonoBehaviour {
	//GUI camera where you watch the game
	public Camera guiCamera;
	//Collider for the buttons to be able to click
	public RaycastHit hit;


	//Open website
	public GameObject youTubeButton;
	private Collider youTubeButtonCollider;

	//Play button sound
	public AudioClip youtubeButtonSound;

	//Settings
	public GameObject settingsMenu;

	void Start () {
		youTubeButtonCollider = youTubeButton.GetComponent<Collider>();
	}
	
	// Update is called once per frame
	void Update () {

		// The collider is switched off under the settings menu so taps there cannot hit this
		// button.
		if(!settingsMenu.activeInHierarchy){
			youTubeButtonCollider.enabled = true;
			if (Input.GetMouseButtonUp (0)) {
				Ray ray = guiCamera.ScreenPointToRay (Input.mousePosition);
				
				//youtube button
				if (youTubeButtonCollider.Raycast (ray, out hit, 100.0f)) 
				{
					//YouTubeButton clicked. Now open the YouTube webpage.
					StartCoroutine(PlaySoundBeforeLoadUrl(youtubeButtonSound, "https://www.youtube.com/watch?v=EXAMPLEVIDEO&index=1&list=EXAMPLEPLAYLIST"));
				}
			}
		}
		else{
			youTubeButtonCollider.enabled = false;
		}
	}

	//Play button sound
	public IEnumerator PlaySoundBeforeLoadUrl(AudioClip clip, string urlName){
		SoundManager.instance.PlaySingle (clip);
		// Realtime wait, so the delay still runs when Time.timeScale is 0.
		yield return new WaitForSecondsRealtime (clip.length);
		Application.OpenURL(urlName);
	}
}
