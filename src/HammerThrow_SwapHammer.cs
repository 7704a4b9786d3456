/*
 * When an event trigger calls it with 1, hides the animated hammer mesh, shows the thrown hammer,
 * and starts the flight in HammerThrow_ThrowSimulation.
 */
using UnityEngine;

public class HammerThrow_SwapHammer : MonoBehaviour {

    private HammerThrow_Input hammerThrowInput;
    private HammerThrow_ThrowSimulation throwSim;

    public SkinnedMeshRenderer HammerRenderer;
    public SkinnedMeshRenderer animatedHammer;

	// Use this for initialization
	void Awake () {
        hammerThrowInput = GameObject.FindGameObjectWithTag("GameManager").GetComponent<HammerThrow_Input>();
        throwSim = GameObject.FindGameObjectWithTag("GameManager").GetComponent<HammerThrow_ThrowSimulation>();
        HammerRenderer = GameObject.FindGameObjectWithTag("Hammer").GetComponentInChildren<SkinnedMeshRenderer>();
        animatedHammer = GameObject.Find("HAMMER_G").GetComponentInChildren<SkinnedMeshRenderer>();
	}
	
    //Function called from event trigger
    public void swapHammerNow(int swapIfOne) {
        // Any other argument does nothing; simulateNow makes the simulation launch its flight on
        // its next Update.
        if (swapIfOne == 1) {
            animatedHammer.enabled = false;
            HammerRenderer.enabled = true;
            throwSim.simulateNow = true;
        }
    }
}
