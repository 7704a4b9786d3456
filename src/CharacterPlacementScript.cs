/*
 * Places the character chosen by the saved "characterName" preference at the scene's start markers
 * and deactivates the other three. Awake first finds the two marker transforms by tag and all
 * twelve body, holder and javelin objects by exact name. A switch on the saved name then moves the
 * matching body to the character marker and its javelin holder to the javelin marker. It also
 * turns off that javelin's skinned mesh renderer and calls the three hide methods for the other
 * characters. GameObject.Find only returns active objects, so every named object must be active
 * when Awake runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterPlacementScript: MonoBehaviour {

	private Transform character_initPos;
	private Transform javelin_initPos;
	/// <summary>
	/// Stays null when the preference key is absent. A switch on null matches no case, so then no
	/// character is moved or hidden.
	/// </summary>
	private string characterName;

	[Header("DA")]
	public GameObject DA_Body;
	public GameObject DA_JavelinHolder;
	public GameObject DA_Javelin;

	[Header("DU")]
	public GameObject DU_Body;
	public GameObject DU_JavelinHolder;
	public GameObject DU_Javelin;

	[Header("DI")]
	public GameObject DI_Body;
	public GameObject DI_JavelinHolder;
	public GameObject DI_Javelin;

	[Header("DO")]
	public GameObject DO_Body;
	public GameObject DO_JavelinHolder;
	public GameObject DO_Javelin;


	void Awake(){
		character_initPos = GameObject.FindGameObjectWithTag("charInitPos").transform;
		javelin_initPos = GameObject .FindGameObjectWithTag("javelinInitPos").transform;

		if (PlayerPrefs.HasKey ("characterName")) {
			characterName = PlayerPrefs.GetString ("characterName");
		}
		// These lookups overwrite any references assigned in the inspector, so the scene's object
		// names must match these strings exactly.
		DA_Body = GameObject.Find("CHARACTER_DA");
		DA_JavelinHolder = GameObject.Find("DA_Javelin Holder");
		DA_Javelin = GameObject.Find("Javelin_DA");

		DU_Body = GameObject.Find("CHARACTER_DU");
		DU_JavelinHolder = GameObject.Find("DU_Javelin Holder");
		DU_Javelin = GameObject.Find("Javelin_DU");

		DI_Body = GameObject.Find("CHARACTER_DI");
		DI_JavelinHolder = GameObject.Find("DI_Javelin Holder");
		DI_Javelin = GameObject.Find("Javelin_DI");

		DO_Body = GameObject.Find("CHARACTER_DO");
		DO_JavelinHolder = GameObject.Find("DO_Javelin Holder");
		DO_Javelin = GameObject.Find("Javelin_DO");

		
		switch (characterName) {

			case "DA":
			//CHARACTER
			DA_Body.gameObject.transform.position = character_initPos.position;
			// Only the renderer is disabled, so the javelin object itself stays active while it is
			// invisible.
			DA_Javelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
			DA_JavelinHolder.gameObject.transform.position = javelin_initPos.position;
			//hide unused characters
			hideDU ();
			hideDI ();
			hideDO ();
			break;

			case "DU":
			//CHARACTER
			DU_Body.gameObject.transform.position = character_initPos.position;
			DU_Javelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
			DU_JavelinHolder.gameObject.transform.position = javelin_initPos.position;
			//hide unused characters
			hideDA ();
			hideDI ();
			hideDO ();
			break;

			case "DI":
			//CHARACTER
			DI_Body.gameObject.transform.position = character_initPos.position;
			DI_Javelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
			DI_JavelinHolder.gameObject.transform.position = javelin_initPos.position;
			//hide unused characters
			hideDA ();
			hideDU ();
			hideDO ();
			break;

			case "DO":
			//CHARACTER
			DO_Body.gameObject.transform.position = character_initPos.position;
			DO_Javelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
			DO_JavelinHolder.gameObject.transform.position = javelin_initPos.position;
			//hide unused characters
			hideDA ();
			hideDU ();
			hideDI ();
			break;

		}
	}

	/// <summary>
	/// Deactivates the body and javelin holder of a character that was not chosen; its javelin
	/// object is not deactivated here by name.
	/// </summary>
	void hideDA (){
		//hide body
		DA_Body.SetActive(false);

		//hide javelinHolder
		DA_JavelinHolder.SetActive(false);
	}

	void hideDU (){
		//hide body
		DU_Body.SetActive(false);
		
		//hide javelinHolder
		DU_JavelinHolder.SetActive(false);
	}

	void hideDI (){
		//hide body
		DI_Body.SetActive(false);
		
		//hide javelinHolder
		DI_JavelinHolder.SetActive(false);
	}

	void hideDO (){
		//hide body
		DO_Body.SetActive(false);
		
		//hide javelinHolder
		DO_JavelinHolder.SetActive(false);
	}
}
