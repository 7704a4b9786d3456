/*
 * Shows only the character chosen earlier: Awake reads the name saved in PlayerPrefs under
 * "characterName", finds the four bodies by their scene names, moves the matching one to the
 * object tagged "charInitPos" and deactivates the other three through the hide helpers. Each
 * helper deactivates exactly one body.
 */
using UnityEngine;

public class CharacterPlacementScriptDash : MonoBehaviour {

    private Transform character_initPos;                //Initial Position.

	private string characterName;				        //Character Selected

// Character_Selection GoBody
		[Header("DA")]
		public 	GameObject DA_Body;                                 //DA model body
		[Header("DU")]
		public	GameObject DU_Body;                                 //DU model body
		[Header("DI")]
		public	GameObject DI_Body;                                 //DI model body
		[Header("DO")]
		public	GameObject DO_Body;                                 //DO model body

    // Use this for initialization
    void Awake ()
	{
        // The tagged object has to be in the scene when Awake runs, because the lookup's result is
        // used directly.
        character_initPos = GameObject.FindGameObjectWithTag ("charInitPos").transform;


    //Model CharacterPlacement
        if (PlayerPrefs.HasKey ("characterName"))
		{
            // Without the saved key, characterName stays null, so the switch below matches no case
            // and all four bodies stay active where they are.
            characterName = PlayerPrefs.GetString ("characterName");
        }

//Character_Selection

		DA_Body = GameObject.Find("CHARACTER_DA");
		DU_Body = GameObject.Find("CHARACTER_DU");
		DI_Body = GameObject.Find("CHARACTER_DI");
		DO_Body = GameObject.Find("CHARACTER_DO");


		// Any name other than the four listed ones falls through with nothing moved or hidden. For
		// "DU", for example, the DU body jumps to the start point and DA, DI and DO are switched
		// off.
		switch (characterName)
        {
            case "DA":
                DA_Body.gameObject.transform.position = character_initPos.position;
                hideDU();
                hideDI();
                hideDO();
                break;

            case "DU":
                DU_Body.gameObject.transform.position = character_initPos.position;
                hideDA ();
                hideDI ();
                hideDO ();
                break;

            case "DI":
                DI_Body.gameObject.transform.position = character_initPos.position;
                hideDA ();
                hideDU ();
                hideDO ();
                break;

            case "DO":
                DO_Body.gameObject.transform.position = character_initPos.position;
                hideDA ();
                hideDU ();
                hideDI ();
                break;

        }

    }

    void hideDA()
    {
        DA_Body.SetActive (false);
    }

    void hideDU()
    {
        DU_Body.SetActive (false);
    }

    void hideDI()
    {
        DI_Body.SetActive (false);
    }
    void hideDO()
    {
        DO_Body.SetActive (false);
    }

}
