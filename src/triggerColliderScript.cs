using UnityEngine;

/* This is to activate Slow Motion in javelin.
 * Collider is placed a little ahead of the throwing position. */

public class triggerColliderScript : MonoBehaviour {
	
	public Control_JavelinTimerScript jts;
	
	private GameObject gameManager;
	private int once;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager");
		jts = gameManager.GetComponent<Control_JavelinTimerScript>();
	}
		
	void OnTriggerEnter(Collider hit) 
	{
		// The once counter makes slow motion start only on the first pass over the marker; later
		// entries are ignored.
		if (hit.tag == "slowMoStart" && once < 1)
		{
			once ++;
			jts.slowMoStart = true;
			jts.animationManager.slowMo = true;
			jts.throwingPosition = true;
		}
		
		if (hit.tag == "throwingPosition")
		{
			// Copies the run power at the moment the throwing line is crossed, so later power
			// changes are not recorded.
			gameManager.GetComponent<Javelin_Input>().powerAccumulated = gameManager.GetComponent<Control_JavelinRunScript>().fCurPower;
		}
	}
}
