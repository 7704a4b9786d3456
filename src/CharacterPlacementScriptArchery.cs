/*
 * Reads the chosen character name from PlayerPrefs, moves the matching one of four body objects to
 * the charInitPos marker, and deactivates the other three.
 */
using UnityEngine;

public class CharacterPlacementScriptArchery : MonoBehaviour {

    private Transform character_initPos;
    private string characterName;

	[Header("DA")]
		public GameObject DA_Body;		
	[Header("DU")]
		public GameObject DU_Body;
	[Header("DI")]
		public GameObject DI_Body;
	[Header("DO")]
		public GameObject DO_Body;

    void Awake(){
		character_initPos = GameObject.FindGameObjectWithTag("charInitPos").transform;

        if (PlayerPrefs.HasKey("characterName")) {
			characterName = PlayerPrefs.GetString("characterName");
		}

		// These lookups by object name replace any bodies assigned in the inspector.
		DA_Body = GameObject.Find("CHARACTER_DA");
		DU_Body = GameObject.Find("CHARACTER_DU");
		DI_Body = GameObject.Find("CHARACTER_DI");
		DO_Body = GameObject.Find("CHARACTER_DO");

		// If the key is missing or holds a name that matches no case, no body moves and all four
		// stay active.
		switch(characterName)
		{
			case "DA":
			DA_Body.gameObject.transform.position = character_initPos.position;
			hideDU();
            hideDI();
            hideDO();
			break;

            case "DU":
			DU_Body.gameObject.transform.position = character_initPos.position;
			hideDA();
            hideDI();
            hideDO();
			break;

            case "DI":
			DI_Body.gameObject.transform.position = character_initPos.position;
			hideDA();
            hideDU();
            hideDO();
			break;

            case "DO":
			DO_Body.gameObject.transform.position = character_initPos.position;
			hideDA();
            hideDU();
            hideDI();
			break;
		}
    }

	void hideDA(){
		DA_Body.SetActive(false);
	}

	void hideDU(){
		DU_Body.SetActive(false);
	}

	void hideDI(){
		DI_Body.SetActive(false);
	}

	void hideDO(){
		DO_Body.SetActive(false);
	}
}
