/*
 * Adjusts GUI objects once, at Start, to suit the main camera's aspect ratio, like the first
 * version. Here positions are written to localPosition, so every stored value is relative to the
 * object's parent. Each list is matched to guiObjects or guiWindows by index.
 */
using UnityEngine;

public class IconPositionManager2 : MonoBehaviour {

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
        // Example: an aspect of 1.78 (16:9) takes this branch, 1.6 (16:10) the next, and 1.33
        // (4:3) the last.
        if (Camera.main.aspect >= 1.7) {

            for (int i = 0; i < guiObjects.Length; i++) {
                // Local positions let the same values hold if the parent moves, unlike world
                // positions.
                guiObjects[i].transform.localPosition = guiObjectsPosition169After[i];
            }
        } else if (Camera.main.aspect >= 1.6) {
            for (int i = 0; i < guiObjects.Length; i++) {
                guiObjects[i].transform.localPosition = guiObjectsPosition1610After[i];
            }
        } else {
            for (int i = 0; i < guiObjects.Length; i++) {
                // Only the branch below 1.6 changes scale; in the wider branches each object keeps
                // the scale it had in the scene.
                guiObjects[i].transform.localScale = guiObjectsScaleAfter[i];
                guiObjects[i].transform.localPosition = guiObjectsPosition43After[i];
            }
            for (int j = 0; j < guiWindows.Length; j++) {
                // Each scale list must be at least as long as the array it is indexed against.
                guiWindows[j].transform.localScale = guiWindowsScaleAfter[j];
            }
        }
    }
}
