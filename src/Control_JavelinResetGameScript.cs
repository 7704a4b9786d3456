/*
 * Plays the wipe transition and reloads a scene after a false start or at the end of a run. While
 * either run-script flag is set, Update raises the GUI camera's depth so it draws on top. It also
 * eases the logo toward tStartEnd and loads the next scene once the logo arrives. As soon as the
 * logo's x reaches 0, it shows the black panel and the loading text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Control_JavelinResetGameScript : MonoBehaviour {
	
	[Header ("SlideGraphic")]
	public GameObject goBlack;
	
	public Transform goLogo;

	[Header ("StartEnd")]
	public Control_JavelinRunScript sGameEvent;

	[Header ("StartEndPosition")]
	public Transform tStartEnd;	
	
	[Range(0, 100)]
	public int iSpeed;
	
	[Header ("LevelSelection")]
	public int iLevelSelection;

	[Header ("Loading")]
	public GameObject goLoadingText;

	[Header ("CameraGui")]
	public GameObject goCamGui;

	// Use this for initialization
	void Start () {
		goBlack = GameObject.FindWithTag("TransitionBlack");
		goLogo = GameObject.FindWithTag("TransitionLogo").transform;
		goBlack.GetComponent<MeshRenderer>().enabled = false;
		sGameEvent = GameObject.FindWithTag("GameManager").GetComponent<Control_JavelinRunScript>();		
		goCamGui = GameObject.FindWithTag					("GuiCamera");
	}
	
	// Update is called once per frame
	void Update () {
		
		if (sGameEvent.isFalseStartAnim == true){
			goCamGui.GetComponent<Camera>().depth = 2;
			// Each frame covers a fixed fraction of the remaining gap. With iSpeed 10 and a fixed
			// step of 0.02, that fraction is 20 percent, so the logo slows as it nears the target.
			goLogo.position = Vector3.Lerp(goLogo.position, tStartEnd.position, iSpeed * Time.fixedDeltaTime);
			// The reload happens when the logo's x, rounded to 0.001, meets the rounded target x.
			if (Mathf.Round((goLogo.position.x)* 1000.0f) / 1000.0f  == Mathf.Round(tStartEnd.position.x * 1000.0f) / 1000.0f){						
				Resources.UnloadUnusedAssets();
				// A false start reloads by build index iLevelSelection, while the end-of-run
				// branch below loads a scene by name instead.
				SceneManager.LoadScene(iLevelSelection);
			}
		}
		
		if (sGameEvent.isEndRunAnim == true){
			goCamGui.GetComponent<Camera>().depth = 2;
			goLogo.position = Vector3.Lerp(goLogo.position, tStartEnd.position, iSpeed * Time.fixedDeltaTime);
			if (Mathf.Round((goLogo.position.x)* 1000.0f) / 1000.0f  == Mathf.Round(tStartEnd.position.x * 1000.0f) / 1000.0f){						
				Resources.UnloadUnusedAssets();
				SceneManager.LoadScene("6_Javelin");
			}
		}		
		
		// This check runs every frame, whatever the flags are, so the panel and the text appear
		// whenever the logo's x is at or below 0.
		if (goLogo.position.x <= 0){
			goBlack.GetComponent<MeshRenderer>().enabled = true;
			goLoadingText.SetActive(true);
		}	
	
	}
}
