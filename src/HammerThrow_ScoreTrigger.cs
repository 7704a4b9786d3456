/*
 * Flags a foul when this trigger enters a NoScoreZone collider, setting the game manager's input
 * fault and the character's playFalse flag.
 */
using UnityEngine;

public class HammerThrow_ScoreTrigger : MonoBehaviour {
	private GameObject gm;
	private GameObject triggerObject;

	void Start() {
		gm = GameObject.Find ("Game Manager");
		triggerObject = GameObject.FindGameObjectWithTag ("Character");
	}

	void OnTriggerEnter(Collider hit) {
		if (hit.tag == "NoScoreZone") {
			Debug.Log ("SCORE = FOUL");
			gm.GetComponent<HammerThrow_Input> ().fault = true;
			triggerObject.GetComponent<HammerThrow_Triggers> ().playFalse = true;
		}
	}
}
