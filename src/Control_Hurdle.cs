/*
 * Plays the hurdle's "AnimFall" animation trigger when the character or the alien runs through
 * this trigger. OnTriggerEnter only sets a flag; Update consumes it on the next frame, clearing it
 * and firing the trigger once. Every hurdle adds one to AI_Dash.iAdd in Start, which is the count
 * the alien check requires to be above zero.
 */
using UnityEngine;

public class Control_Hurdle : MonoBehaviour {

	public GameObject goHurdle;						// Hurdle Object
	private Animator animHurdle;					// Hurdle Animation

	public bool isHurdleDrop;						// Is Hurdle Drop
    public bool isHurdleDropA;						// Is Hurdle Drop

//Script
	public Control_Run						        sControlRun;
    public AI_Dash                                  sAiDash;

	// Use this for initialization
	void Start ()
	{
		sControlRun		                            = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Control_Run> ();
        sAiDash		                                = GameObject.FindGameObjectWithTag ("Alien").GetComponent<AI_Dash> ();
		animHurdle		                            = goHurdle.GetComponent<Animator> ();

        // Each hurdle instance adds one here, so iAdd equals the number of hurdles started, unless
        // AI_Dash changes it.
        sAiDash.iAdd ++;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isHurdleDrop)
		{
			isHurdleDrop = false;
			animHurdle.SetTrigger ("AnimFall");
		}
        if(isHurdleDropA)
        {
            isHurdleDropA = false;
            animHurdle.SetTrigger("AnimFall");
        }
    }

	void OnTriggerEnter (Collider hit)
	{
		// The character knocks the hurdle only while Control_Run.isHitHurdle is set, and in both
		// checks this object itself must be tagged "Hurdle".
		if (hit.gameObject.tag == "Character" && this.gameObject.tag == "Hurdle" && sControlRun.isHitHurdle) 
		{
			isHurdleDrop = true;
		}
        if (hit.gameObject.tag == "Alien" && this.gameObject.tag == "Hurdle" && sAiDash.iAdd > 0)
        {
            isHurdleDropA = true;
        }
    }
}
