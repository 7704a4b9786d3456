/*
 * Shows a cutscene one page per mouse release, then loads the scene at build index 2. Start
 * collects the pages from the children of cutScenePageManager and moves page 0 onto the holder.
 * Update counts releases in changePage. For counts 1 to 6 it hides every other page, sends it back
 * to the manager's position and puts the matching page on the holder. A count of 7 changes scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CutsceneManager : MonoBehaviour {
    public static CutsceneManager instance = null;

    public GameObject cutScenePageManager;
    public GameObject[] cutScenePages;
    public GameObject cutScenePageHolder;

    /// <summary>
    /// Number of releases so far: 0 leaves the first page showing, 1 to 6 select that page index, 7
    /// loads the next scene, and higher values match no case.
    /// </summary>
    public int changePage = 0;

    public RaycastHit hit;

    // Use this for initialization
    void Awake () {
        // SINGLETON
        if ((instance == null)) {
            instance = this;
        } else if (instance != null) {
            // Any second instance destroys its own GameObject, so only the first registered one
            // survives.
            Destroy(gameObject);
        }
    }

	void Start () {
        // Pages are the manager's direct children in hierarchy order, and the switch reaches index
        // 6, so at least seven children are needed before the sixth release.
        cutScenePages = new GameObject[cutScenePageManager.transform.childCount];

        for (int i = 0; i < cutScenePages.Length; i++) {
            cutScenePages[i] = cutScenePageManager.transform.GetChild(i).gameObject;
        }
        // Only page 0 is placed here; the other pages stay where they were in the scene until the
        // first release.
        cutScenePages[0].transform.position = cutScenePageHolder.transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        // Fires once per release, so each tap advances exactly one page.
        if (Input.GetMouseButtonUp(0)) {
            changePage++;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        };

        // The switch runs every frame, not only on a release, so the current layout is reapplied
        // each frame until the next tap.
        switch (changePage) {
            case 1:
                for (int i = 0; i < cutScenePages.Length; i++) {
                    if (i != 1) {
                        // A page's parent is cutScenePageManager, so a hidden page is parked at
                        // the manager's position before it is deactivated.
                        cutScenePages[i].transform.position = cutScenePages[i].transform.parent.gameObject.transform.position;
                        cutScenePages[i].SetActive(false);
                    }
                    // This runs on every pass of the loop; the outcome is the same as doing it
                    // once, with the chosen page active and on the holder.
                    cutScenePages[1].SetActive(true);
                    cutScenePages[1].transform.position = cutScenePageHolder.transform.position;
                }
                break;
            case 2:
                for (int i = 0; i < cutScenePages.Length; i++) {
                    if (i != 2) {
                        cutScenePages[i].transform.position = cutScenePages[i].transform.parent.gameObject.transform.position;
                        cutScenePages[i].SetActive(false);
                    }
                    cutScenePages[2].SetActive(true);
                    cutScenePages[2].transform.position = cutScenePageHolder.transform.position;
                }
                break;
            case 3:
                for (int i = 0; i < cutScenePages.Length; i++) {
                    if (i != 3) {
                        cutScenePages[i].transform.position = cutScenePages[i].transform.parent.gameObject.transform.position;
                        cutScenePages[i].SetActive(false);
                    }
                    cutScenePages[3].SetActive(true);
                    cutScenePages[3].transform.position = cutScenePageHolder.transform.position;
                }
                break;
            case 4:
                for (int i = 0; i < cutScenePages.Length; i++) {
                    if (i != 4) {
                        cutScenePages[i].transform.position = cutScenePages[i].transform.parent.gameObject.transform.position;
                        cutScenePages[i].SetActive(false);
                    }
                    cutScenePages[4].SetActive(true);
                    cutScenePages[4].transform.position = cutScenePageHolder.transform.position;
                }
                break;
            case 5:
                for (int i = 0; i < cutScenePages.Length; i++) {
                    if (i != 5) {
                        cutScenePages[i].transform.position = cutScenePages[i].transform.parent.gameObject.transform.position;
                        cutScenePages[i].SetActive(false);
                    }
                    cutScenePages[5].SetActive(true);
                    cutScenePages[5].transform.position = cutScenePageHolder.transform.position;
                }
                break;
            case 6:
                for (int i = 0; i < cutScenePages.Length; i++) {
                    if (i != 6) {
                        cutScenePages[i].transform.position = cutScenePages[i].transform.parent.gameObject.transform.position;
                        cutScenePages[i].SetActive(false);
                    }
                    cutScenePages[6].SetActive(true);
                    cutScenePages[6].transform.position = cutScenePageHolder.transform.position;
                }
                break;
            case 7:
                // Example: the seventh release sets changePage to 7 and loads build index 2.
                SceneManager.LoadScene(2);
                break;
        }

	}
}
