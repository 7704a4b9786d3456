/*
 * Slides a shared parent menu toward the main menu, character select or game select position
 * according to the static changeMenu string, and publishes the active page through static flags.
 * Because changeMenu is static it persists across scene loads: the first Awake sets it to
 * MainMenu, and any later Awake switches it to GameSelect.
 */
using UnityEngine;

public class SwitchMenuManager : MonoBehaviour {

	public static SwitchMenuManager instance = null;


	public static string changeMenu;

	public GameObject parentMenu; 
	public GameObject mainMenu;
	public GameObject charSelect;
	public GameObject gameSelect;

	public string previousPage;
	public string nextPage;

	public static bool mainMenuIsActive;
	public static bool cutSceneIsActive;
	public static bool charSelectIsActive;
	public static bool gameSelectIsActive;

	void Awake(){
		if (instance == null) {
			instance = this;
		}
		else if (instance != null) {
			Destroy (gameObject);
		}

		if (changeMenu == null) {
			changeMenu = "MainMenu";
		}
		else{
			changeMenu = "GameSelect";
		}
	}

	void Update(){
		// Runs every frame; each case lerps by deltaTime × 5, about 8% of the remaining gap per
		// frame at 60 fps.
		switch (changeMenu) {
		case "MainMenu":
			mainMenuIsActive = true;
			cutSceneIsActive = false;
			charSelectIsActive = false;
			gameSelectIsActive = false;
			CharacterManager.instance.ResetPosition();
			parentMenu.transform.position = Vector3.Lerp( parentMenu.transform.position, mainMenu.transform.position,Time.deltaTime * 5);
			break;
		case "CharSelect":
			
			mainMenuIsActive = false;
			cutSceneIsActive = false;
			charSelectIsActive = true;
			gameSelectIsActive = false;
			previousPage = "MainMenu";
			nextPage = "GameSelect";
			//ChangeCharPage
			CharacterManager.instance.ChangeCharacter();
			parentMenu.transform.position = Vector3.Lerp (parentMenu.transform.position, charSelect.transform.position, Time.deltaTime * 5);
			break;
		case "GameSelect":
			mainMenuIsActive = false;
			cutSceneIsActive = false;
			charSelectIsActive = false;
			gameSelectIsActive = true;
			CharacterManager.instance.ResetPosition();
			previousPage = "CharSelect";
			//if back to game select from pause-menu eventHandler is activated -> MiniGameMenu
			if(PauseMenuManager.loadFromGameEvent){
				parentMenu.transform.position = gameSelect.transform.position;
				//deactivate eventHandler
				PauseMenuManager.loadFromGameEvent = false;
			} 
			else{
				parentMenu.transform.position = Vector3.Lerp (parentMenu.transform.position, gameSelect.transform.position, Time.deltaTime * 5);
			}
			break;
		}
	}
}
