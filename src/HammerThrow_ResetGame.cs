/*
 * Runs the closing transition. Once transitionNow is set, it raises the GUI camera and eases the
 * logo toward tStartEnd, then loads the podium scene or reloads the hammer-throw scene.
 * Separately, whenever the logo sits at or left of local x 0, it shows the black cover and loading
 * text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HammerThrow_ResetGame : MonoBehaviour {

	[Header ("SlideGraphic")]
	public GameObject goBlack;
	public Transform goLogo;

	[Header ("StartEnd")]
	public bool transitionNow;

	[Header ("StartEndPosition")]
	public Transform tStartEnd;

	[Range(0,100)]
	public int iSpeed;

	[Header ("Loading")]
	public GameObject goLoadingText;



	private float difference = 0.1f;

	[Header ("CameraGui")]
	public GameObject goCamGui;

	void Start() {
		goBlack = GameObject.FindWithTag ("TransitionBlack");
		goLogo = GameObject.FindWithTag ("TransitionLogo").transform;
		goBlack.GetComponent<MeshRenderer> ().enabled = false;

		goCamGui = GameObject.FindWithTag ("GuiCamera");
	}

	void Update () {
		if (transitionNow == true) {
			goCamGui.GetComponent<Camera>().depth = 2;
			// Lerp by a fixed fraction each frame closes a share of the remaining gap, so the logo
			// slows as it nears the target.
			goLogo.position = Vector3.Lerp (goLogo.position, tStartEnd.position, iSpeed * Time.fixedDeltaTime); // move logo from left to right

			if (goLogo.position.x - tStartEnd.position.x <= difference) {
				Resources.UnloadUnusedAssets ();
				if (GetComponent<HammerThrow_Rounds> ().loadPodiumNow == true) {
					SceneManager.LoadScene ("11_Podium");
				} else if (PlayerPrefs.GetString ("gameMode") == "hammerThrow") {
					Debug.Log ("HAMMER THROW");
					SceneManager.LoadScene ("9_HammerThrow");
				}
			}
		}

		if (goLogo.localPosition.x <= 0) { // at left
			goBlack.GetComponent<MeshRenderer> ().enabled = true;
			goLoadingText.SetActive (true);
		}

	}
}
