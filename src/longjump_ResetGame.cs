/*
 * Slides a transition logo toward a target transform once transitionNow is set, then loads the
 * podium scene or reloads the long-jump scene. Start finds the black overlay, logo and GUI camera
 * by tag and hides the overlay; whenever the logo's x is 0 or less, the overlay and loading text
 * are shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Longjump_ResetGame : MonoBehaviour {
	[Header("SlideGraphic")]
	public GameObject goBlack;
	public Transform goLogo;
	[Header("StartEnd")]
	public bool transitionNow;
	[Header("StartEndPosition")]
	public Transform tStartEnd;
	[Range(0, 100)]
	public int iSpeed;
	[Header("Loading")]
	public GameObject goLoadingText;
	[Header("CameraGui")]
	public GameObject goCamGui;

	// Use this for initialization
	void Start () {
		goBlack = GameObject.FindWithTag ("TransitionBlack");
		goLogo = GameObject.FindWithTag ("TransitionLogo").transform;
		goBlack.GetComponent<MeshRenderer> ().enabled = false;
		goCamGui = GameObject.FindWithTag ("GuiCamera");
	}
	
	// Update is called once per frame
	void Update () {
		if (transitionNow) {
			goCamGui.GetComponent<Camera> ().depth = 2;
			// Each frame covers a fixed share of the remaining distance, e.g. iSpeed 10 with a
			// fixed step of 0.02 gives 0.2.
			goLogo.position = Vector3.Lerp (goLogo.position, tStartEnd.position, iSpeed * Time.fixedDeltaTime);
			if (Mathf.Round (goLogo.position.x * 1000f) / 1000f == tStartEnd.position.x) {
				Resources.UnloadUnusedAssets ();
				// The podium takes precedence; if neither condition holds, no scene is loaded.
				if (GetComponent<Longjump_Rounds> ().loadPodiumNow == true) {
					SceneManager.LoadScene ("11_Podium");
				}
				else if(PlayerPrefs.GetString("gameMode") == "longJump"){
					SceneManager.LoadScene("10_LongJump");
				}
			}
		}
		if (goLogo.position.x <= 0) {
			goBlack.GetComponent<MeshRenderer> ().enabled = true;
			goLoadingText.SetActive (true);
		}
	}
}
