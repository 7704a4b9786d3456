/*
 * Receives integer calls that, when passed 1, set the GameManager's throw simulation running or
 * mark the run as stopped in its input handler; any other value does nothing.
 */
using UnityEngine;

public class Longjump_InitJump : MonoBehaviour {
	[Header("Longjump_ThrowSimulation")]
	public Longjump_ThrowSimulation throwSim;
	public Longjump_Input input;

	// Use this for initialization
	void Start () {
		throwSim = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Longjump_ThrowSimulation>();
		input = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Longjump_Input> ();
	}
	public void initJump(int initIfOne){
		if (initIfOne == 1) {
			throwSim.simulateNow = true;
		}
	}
	public void stopRunning(int stopRunIfOne){
		if (stopRunIfOne == 1) {
			input.stopRunning = true;
		}
	}
}
