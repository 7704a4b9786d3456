/*
 * Adjusts GUI objects once, at Start, to suit the main camera's aspect ratio. It picks one of
 * three world-position lists; in the narrowest case it also applies scale lists to the objects and
 * the windows. Each list is matched to guiObjects or guiWindows by index.
 */
using UnityEngine;

public class IconPositionManager : MonoBehaviour {
    public GameObject[] guiObjects;
    public GameObject[] guiWindows;
    [Header("Screen Ratio 16:9")]
    public Vector3[] guiObjectsPosition169After;

    [Space]
    [Header("Screen Ratio 16:10")]
    public Vector3[] guiObjectsPosition1610After;

    [Space]
    [Header("Screen Ratio 4:3")]
    public Vector3[] guiObjectsPosition43After;
    public Vector3[] guiObjectsScaleAfter;
    public Vector3[] guiWindowsScaleAfter;

    void Start() {

        // 16:9 (about 1.78) takes the first branch, 16:10 (1.6) the second, and 4:3 (about 1.33)
        // or anything under 1.6 the last.
        if (Camera.main.aspect >= 1.7) {
            
            for (int i = 0; i < guiObjects.Length; i++) {
                // Each position list must be at least as long as guiObjects; a shorter list throws
                // partway through, leaving earlier objects already moved.
                guiObjects[i].transform.position = guiObjectsPosition169After[i];
            }
        } else if (Camera.main.aspect >= 1.6) {
            for (int i = 0; i < guiObjects.Length; i++) {
                guiObjects[i].transform.position = guiObjectsPosition1610After[i];
            }
        } else {
            for (int i = 0; i < guiObjects.Length; i++) {
                // Only the narrow branch rescales, so on wider screens objects keep their scene
                // scale.
                guiObjects[i].transform.localScale = guiObjectsScaleAfter[i];
                guiObjects[i].transform.position = guiObjectsPosition43After[i];
            }
            for (int j = 0; j < guiWindows.Length; j++) {
                // guiWindowsScaleAfter must be at least as long as guiWindows.
                guiWindows[j].transform.localScale = guiWindowsScaleAfter[j];
            }
        }
    }
}
