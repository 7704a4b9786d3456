/*
 * When called, it tells Javelin_Input to compute a landing position. When the flag is 1, it also
 * shows the thrown javelin mesh of the selected character and hides the dummy javelin's mesh.
 * Start must first cache both components from the object tagged GameManager.
 */
using UnityEngine;

public class swapJavelinScript : MonoBehaviour {
    CharacterPlacementScript cps;
    Javelin_Input javelinInput;
    public GameObject dummyJavelin;

    void Start() {
        cps = GameObject.FindGameObjectWithTag("GameManager").GetComponent<CharacterPlacementScript>();
        javelinInput = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Javelin_Input>();
    }

    /// <summary>
    /// calculateLandingPos is set for any argument. The dummy is looked up by tag on every call. A
    /// characterName outside the four cases leaves both meshes unchanged.
    /// </summary>
    public void swapJavelinNow(int swapIfOne) {
        //makes sure that simulation will run
        javelinInput.calculateLandingPos = true;

        //gets the dummy object to destroy later
        dummyJavelin = GameObject.FindGameObjectWithTag("dummyJavelin");

        if (swapIfOne == 1) {
            switch (PlayerPrefs.GetString("characterName")) {
                case "DA":
                    cps.DA_Javelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
                    dummyJavelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
                    break;
                case "DU":
                    cps.DU_Javelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
                    dummyJavelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
                    break;
                case "DI":
                    cps.DI_Javelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
                    dummyJavelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
                    break;
                case "DO":
                    cps.DO_Javelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
                    dummyJavelin.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
                    break;
            }
        }
    }
}
