/*
 * Turns trigger volumes entered by its object into state on the HammerThrow_Timer and
 * HammerThrow_Input of the GameManager-tagged object: ending the run, flagging a fault, starting
 * slow motion and fixing the throw angle.
 */
using UnityEngine;

public class HammerThrow_Triggers : MonoBehaviour {
    public HammerThrow_Timer hts;
    public bool playFalse;
    GameObject gameManager;
    int once, doOnce;
    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        hts = gameManager.GetComponent<HammerThrow_Timer>();
        playFalse = false;
    }

    private void OnTriggerEnter(Collider hit) {
        if (hit.tag == "EndLine") {
                hts.isEndRun = true;
                hts.isButtonReady = false;
        }
        // A fault is flagged only if the hammer has not yet been thrown.
        if (hit.tag == "faultLine") {
            if ((!hts.GetComponent<HammerThrow_Input>().thrown) && (doOnce < 1)) {
                playFalse = true;
            }
        }

        if (hit.tag == "slowMoStart") {
            // Slow motion starts once, and the run power reached so far is copied into the throw
            // input.
            if (once < 1) {
                once++;
                hts.slowMoStart = true;
                hts.animationManager.slowMo = true;
                gameManager.GetComponent<HammerThrow_Input>().powerAccumulated = gameManager.GetComponent<HammerThrow_Run>().fCurPower;
            }
        }
        if (hit.tag == "throwingPosition") {
            hts.throwingPosition = true;
            // An angle of 10 is applied only when none was selected before this point.
            if (!gameManager.GetComponent<HammerThrow_Input>().angleSelected) {
                gameManager.GetComponent<HammerThrow_Input>().selectedAngle = 10.0f;
                gameManager.GetComponent<HammerThrow_Input>().angleSelected = true;
            }
        }
    }
}
