/*
 * Moves the character along its own x axis at the run power from the GameManager's
 * Control_JavelinRunScript, and at a quarter of that power during slow motion. It stops once
 * Javelin_Input reports stopRunning. Example: power 8 gives 8 units per second, or 2 in slow
 * motion.
 */
using UnityEngine;

public class Control_JavelinPlayer : MonoBehaviour {
	
	[Header ("Player")]
	public Transform tPlayer;

	[Header ("Component")]
	public Control_JavelinRunScript sPower;

	// Use this for initialization
	void Start () {
		tPlayer = GameObject.FindWithTag("Character").transform;
		sPower = GameObject.FindWithTag("GameManager").GetComponent<Control_JavelinRunScript>();	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (GetComponent<Javelin_Input>().stopRunning == false){
		
			if (GetComponent<Control_JavelinTimerScript>().slowMoStart){			
				tPlayer.Translate(new Vector3(sPower.fPowerRun/4  * Time.deltaTime,0,0));							
			}else{			
				tPlayer.Translate(new Vector3(sPower.fPowerRun  * Time.deltaTime,0,0));				
			}
		}	
	}
}
