/*
 * Assigns the Animator controller for the model this script sits on, once, at Awake. The object's
 * name picks a resource folder and a model fragment. The active scene's build index, or else the
 * stored "gameMode" preference, picks a mode fragment. The two fragments are joined into a
 * controller name, which is loaded from Resources.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChooseAnimationController : MonoBehaviour {
    void Awake() {
        string gameOrTitle = string.Empty;
        string gender = string.Empty;
        string pathGender = string.Empty;

        // SETTING GENDER OF PLAYER
        switch (this.name) {
            // An object name that matches no case leaves both the fragment and the folder empty,
            // so only the prefix plus the mode is looked up at the Resources root.
            case "MODEL_DA":
                gender = "Da";
                pathGender = "AnimationControllers/DA/";
                break;
            case "MODEL_DU":
                gender = "Du";
                pathGender = "AnimationControllers/DU/";
                break;
            case "MODEL_DI":
                gender = "Di";
                pathGender = "AnimationControllers/DI/";
                break;
            case "MODEL_DO":
                gender = "Do";
                pathGender = "AnimationControllers/DO/";
                break;
            // The _P2 names map to the same folders and fragments as the plain names, so both
            // players of one model share a controller.
            case "MODEL_DA_P2":
                gender = "Da";
                pathGender = "AnimationControllers/DA/";
                break;
            case "MODEL_DU_P2":
                gender = "Du";
                pathGender = "AnimationControllers/DU/";
                break;
            case "MODEL_DI_P2":
                gender = "Di";
                pathGender = "AnimationControllers/DI/";
                break;
            case "MODEL_DO_P2":
                gender = "Do";
                pathGender = "AnimationControllers/DO/";
                break;
        }

        // SETTING SCENE OR GAME MODE
        if (SceneManager.GetActiveScene().buildIndex == 2) {
            // Build indices 2 and 11 ignore the stored game mode entirely; only other scenes read
            // it.
            gameOrTitle = "SelectScreen";
        } else if (SceneManager.GetActiveScene().buildIndex == 11) {
            gameOrTitle = "Podium";
        } else {
            // A missing key gives an empty string, as does an unlisted mode, and both leave the
            // mode fragment empty.
            switch (PlayerPrefs.GetString("gameMode")) {
                case "dash":
                    gameOrTitle = "100mDash";
                    break;
                case "hurdle":
                    gameOrTitle = "Hurdle";
                    break;
                case "swimming":
                    gameOrTitle = "Swimming";
                    break;
                case "javelin":
                    gameOrTitle = "Javelin";
                    break;
                case "archery":
                    gameOrTitle = "archery";
                    break;
                case "weightLifting":
                    gameOrTitle = "weightLifting";
                    break;
                case "hammerThrow":
                    gameOrTitle = "hammerThrow";
                    break;
                case "longJump":
                    gameOrTitle = "longJump";
                    break;
            }
        }

        // Example: an object named "MODEL_DU" with gameMode "hurdle" yields
        // "AnimControllerDuHurdle", loaded from "AnimationControllers/DU/AnimControllerDuHurdle".
        string animController = "AnimController" + gender + gameOrTitle;
        // The "as" cast yields null when no controller exists at that path, and that null is
        // assigned to the Animator, which must be on this same object.
        this.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(pathGender + animController, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
    }
}
