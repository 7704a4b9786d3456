/*
 * Tracks which hats are locked, stored as "true" or "false" strings in PlayerPrefs, and runs a
 * yes/no prompt about buying a locked hat. Awake registers the singleton, finds the prompt objects
 * by name, hides the prompt and seeds the lock flags on first run. Update animates the prompt from
 * showHatPrompt, tests clicks against the Yes and No colliders and raises goToShop or goToGameMenu
 * for other code to act on. The unlock and check methods read or change single flags.
 */
using UnityEngine;

public class LockHats : MonoBehaviour {
    public static LockHats instance = null;

    public bool showHatPrompt = false;
    /// <summary>
    /// Set to true here when a button is pressed but never cleared here, so the reader must reset
    /// it.
    /// </summary>
    public bool goToGameMenu = false;
    public bool goToShop = false;

    public GameObject hatPromptBG;
    public tk2dTextMesh hatPromptText;
    public MainMenuManager mainMenu_instance;

    RaycastHit hit;
    public Camera guiCamera;

    public GameObject[] hatPromptButtons = new GameObject[2];
    Collider[] hatPromptColliders = new Collider[2];

    #region ON Awake void
    void Awake() {
        // SINGLETON
        if ((instance == null)) {
            instance = this;
        } else if (instance != this) {
            Destroy(gameObject);
        }

        // Every name searched for must exist in the scene, or the chained GetComponent calls fail.
        guiCamera = GameObject.Find("Gui Camera").GetComponent<Camera>();
        hatPromptBG = GameObject.Find("HatPromptBG");
        hatPromptText = GameObject.Find("HatPromptText").GetComponent<tk2dTextMesh>();
        hatPromptButtons[0] = GameObject.Find("YesButton");
        hatPromptButtons[1] = GameObject.Find("NoButton");
        mainMenu_instance = GameObject.Find("MainMenu Manager").GetComponent<MainMenuManager>();

        hatPromptColliders[0] = hatPromptButtons[0].GetComponent<Collider>();
        hatPromptColliders[1] = hatPromptButtons[1].GetComponent<Collider>();

        hatPromptBG.SetActive(false);

        // The presence of "hat0Locked" marks seeding as done; seeding writes 22 keys, with hats -1
        // and 0 unlocked and hats 1 to 20 locked, plus four special hats.
        if (!PlayerPrefs.HasKey("hat0Locked")) {
            for (int i = -1; i < 21; i++) {
                if (i == -1 || i == 0) {
                    PlayerPrefs.SetString(("hat" + i + "Locked"), "false");
                    Debug.Log("Hat " + i + "is unlocked");
                } else {
                    PlayerPrefs.SetString(("hat" + i + "Locked"), "true");
                    Debug.Log("Hat " + i + "is LOCKED");
                }
            }
            // SPECIAL HAT CHARACTER
            PlayerPrefs.SetString(("hatSpecialDALocked"), "true");
            PlayerPrefs.SetString(("hatSpecialDULocked"), "true");
            PlayerPrefs.SetString(("hatSpecialDILocked"), "true");
            PlayerPrefs.SetString(("hatSpecialDOLocked"), "true");
        }
    }
    #endregion

    void Update() {

        if (showHatPrompt == true) {
            hatPromptBG.SetActive(true);
            // Grows by 0.2 per frame on x and y while x is below 1, so the prompt pops open over a
            // few frames.
            if (hatPromptBG.GetComponent<Transform>().localScale.x < 1.0f) {
                if (hatPromptBG.GetComponent<Transform>().localScale.x < 1.0f)
                    hatPromptBG.GetComponent<Transform>().localScale += new Vector3(0.2f, 0.2f, 0f);
            }
            hatPromptText.text = "Uh-oh. You don't own that accessory yet.\nTap YES to buy or NO to choose another accessory.";
        } else {
            // Shrinks by 0.2 per frame while x is above 0.2, then deactivates; the prompt is left
            // small, so the next showing grows again from there.
            if (hatPromptBG.GetComponent<Transform>().localScale.x > 0.2) {
                if (hatPromptBG.GetComponent<Transform>().localScale.x > 0.2)
                    hatPromptBG.GetComponent<Transform>().localScale -= new Vector3(0.2f, 0.2f, 0f);
            } else {
                hatPromptBG.SetActive(false);
            }
        }

        // Clicks count only while the prompt is active and the settings menu is hidden; during the
        // shrink the prompt is still active, so buttons still respond. Layer 5 is Unity's built-in
        // UI layer.
        if (hatPromptBG.activeInHierarchy == true && mainMenu_instance.settingsMenu.activeInHierarchy == false) {
            hatPromptBG.layer = 5;
            if (Input.GetMouseButtonUp(0)) {
                Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
                // Collider.Raycast tests only this one collider, within 100 units of the GUI
                // camera ray.
                if (hatPromptColliders[0].Raycast(ray, out hit, 100f)) {
                    showHatPrompt = false;
                    // Choosing Yes also hides the CharacterManager's buy button before the shop
                    // flag is raised.
                    CharacterManager.instance.buyNowButton.SetActive(false);
                    goToShop = true;
                }
                if (hatPromptColliders[1].Raycast(ray, out hit, 100f)) {
                    showHatPrompt = false;
                    goToGameMenu = true;
                }
            }
        }

    }

    public void UnlockHats(int unlockHatNum) {
        // Writes only when the stored value is exactly "true"; a missing key reads as an empty
        // string, so nothing is written.
        if (PlayerPrefs.GetString("hat" + unlockHatNum + "Locked").Equals("true") == true) {
            PlayerPrefs.SetString(("hat" + unlockHatNum + "Locked"), "false");
        }
    }
    public void UnlockSpecialHats(string name) {
        if (PlayerPrefs.GetString("hatSpecial" + name + "Locked").Equals("true") == true) {
            PlayerPrefs.SetString(("hatSpecial" + name + "Locked"), "false");
        }
    }
    /// <summary>
    /// Any value other than "true", including a missing key, counts as unlocked.
    /// </summary>
    public bool checkIfHatIsLocked(int unlockHatNum) {
        if (PlayerPrefs.GetString("hat" + unlockHatNum + "Locked").Equals("true") == true) {
            return true;
        } else {
            return false;
        }
    }
    public bool checkIfSpecialHatIsLocked(string name) {
        // The name is inserted as given; for example, "DA" reads the key "hatSpecialDALocked"
        // seeded in Awake.
        if (PlayerPrefs.GetString("hatSpecial" + name + "Locked").Equals("true") == true) {
            return true;
        } else {
            return false;
        }
    }
}
