/*
 * Routes the Escape key (the Android back key) to a back action chosen by the active scene's build
 * index. In scene 2 it steps back through menu pages or toggles an exit prompt. In scene 11 it
 * calls the podium's main-menu function. In every other scene it toggles the pause menu. Start
 * looks up only the references the current scene needs, and in scene 2 Update also checks clicks
 * on the prompt's yes and no colliders.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AndroidBackButton : MonoBehaviour {

	[HeaderAttribute ("Camera Vars")]
	public RaycastHit hit;
	public Camera guiCamera;

	[HeaderAttribute ("Switch Menu Manager")]
	public SwitchMenuManager switch_instance;

	[HeaderAttribute ("Pause Menu Manager")]
	public PauseMenuManager pause_instance;

	[HeaderAttribute ("Podium Script")]
	public PodiumScript podium_instance;

	[HeaderAttribute ("Exit Prompt GUI")]
	public GameObject exitMenu;
	public Collider exitYes;
	public Collider exitNo;

	void Start () 
	{
		if (SceneManager.GetActiveScene ().buildIndex == 2) 
		{
			guiCamera = GameObject.Find ("Gui Camera").GetComponent<Camera> ();
			switch_instance = GameObject.Find ("SwitchMenuManager").GetComponent<SwitchMenuManager> ();

			exitMenu = GameObject.Find("Exit Menu Prompt"); 
			exitYes = GameObject.Find("Exit_Yes").GetComponent<Collider>(); 
			exitNo = GameObject.Find("Exit_No").GetComponent<Collider>();

			// Hidden at start, so the first back press on the main menu opens the prompt.
			exitMenu.SetActive(false);
		}

		if (SceneManager.GetActiveScene ().buildIndex != 2 && SceneManager.GetActiveScene ().buildIndex != 11) 
		{
			pause_instance = GameObject.Find("PauseMenuManager").GetComponent<PauseMenuManager>();
		}

		if (SceneManager.GetActiveScene ().buildIndex == 11) 
		{
			podium_instance = GameObject.FindGameObjectWithTag("AdMob").GetComponent<PodiumScript>();
		}
	}

	void Update () 
	{
		// Android menu key
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			menuBackFunction();
		}

		if (SceneManager.GetActiveScene ().buildIndex == 2) 
		{
			exitButtonFunction ();
		}
	}

	void menuBackFunction()
	{
		if (SceneManager.GetActiveScene ().buildIndex == 2) 
		{
			// changeMenu is static: back from MainMenu toggles the exit prompt, CharSelect steps
			// to MainMenu, and GameSelect steps to CharSelect.
			if (SwitchMenuManager.changeMenu == "MainMenu") 
			{
				if (exitMenu.activeInHierarchy) 
				{
					exitMenu.SetActive(false);
				}
				else 
				{
					exitMenu.SetActive(true);
				}
					
				switch_instance.previousPage = "MainMenu";
				switch_instance.nextPage = "GameSelect";
			} 
			else if (SwitchMenuManager.changeMenu == "CharSelect") 
			{
				SwitchMenuManager.changeMenu = "MainMenu";
				switch_instance.previousPage = "MainMenu";
				switch_instance.nextPage = "GameSelect";
			} 
			else if (SwitchMenuManager.changeMenu == "GameSelect") 
			{
				SwitchMenuManager.changeMenu = "CharSelect";
				switch_instance.previousPage = "CharSelect";
				switch_instance.nextPage = "GameSelect";
			}
		}

		// The build-index tests come first and short-circuit, so pause_instance, which is only
		// looked up outside scenes 2 and 11, is never read where it is unset.
		if (SceneManager.GetActiveScene().buildIndex != 2 && SceneManager.GetActiveScene().buildIndex != 11 && pause_instance.cantPause == false)
		{
			if (pause_instance.pauseMenuIsOpen)
			{
				pause_instance.unpause();
			}
			else
			{
				pause_instance.pause();
			}
		}

		if (SceneManager.GetActiveScene().buildIndex == 11) 
		{
			podium_instance.mainMenuFunction();
		}
	}

	void exitButtonFunction()
	{					
		if (Input.GetMouseButtonDown (0)) 
		{	
			// One ray from the GUI camera through the click point is tested against each collider
			// separately, reaching 100 units.
			Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);

			if(exitYes.Raycast(ray, out hit, 100.0F))
			{
				Application.Quit();
			}
			
			if(exitNo.Raycast(ray, out hit, 100.0F))
			{
				exitMenu.SetActive(false);
			}
		}
	}
}
