/*
 * Moves the "Character"-tagged transform each frame by speeds read from the Control_Run or
 * Control_Swim on the "GameManager" object. In swim mode the flags isStroke, isDive and isReady
 * are checked in that order, so a later stage overrides an earlier one. Hurdle mode also applies
 * Control_Jump's vertical iGravity.
 */
using UnityEngine;

public class Control_Player : MonoBehaviour {
	[Header("Player")]
	public Transform tCharacter;
	[Header("Component")]
	public Control_Run sPower;
	public Control_Jump sJump;
	public Control_Swim sSwim;
	[Header("GameEvent")]
	public bool isHurdle;
	public bool isSwim;
	[Header("SwimEvent")]
	public int iDivePosEnd;
	public Transform tDivePosStart;
	[Header("AnimationState")]
	public Control_Timer sAnim;
	public GameObject goAnim;

	void Start () {

		tCharacter = GameObject.FindWithTag("Character").transform;

		if (isHurdle) {
			sJump = GameObject.FindWithTag("GameManager").GetComponent<Control_Jump>();
		}

		if (isSwim) {
			sSwim = GameObject.FindWithTag("GameManager").GetComponent<Control_Swim>();
		} else {
			sPower = GameObject.FindWithTag("GameManager").GetComponent<Control_Run>();
		}

	}
	
	void Update () {

		if (isSwim) {

			tCharacter.Translate(new Vector3(sSwim.fPowerRun * Time.deltaTime, 0, 0));
			if (sSwim.isStroke) {
				sSwim.isDive = false;
			} else if (sSwim.isDive) {
				tCharacter.Translate(new Vector3(0, sSwim.fCurPowerDive * Time.deltaTime, 0));
				// The height is rounded to three decimals before the check; with iDivePosEnd 2, a
				// y of -1.9996 rounds to -2 and starts the stroke.
				if (Mathf.Round(tCharacter.position.y * 1000f) / 1000f >= -iDivePosEnd) {
					sSwim.isStroke = true;
				}
			} else if (sSwim.isReady ) {
				tCharacter.position = tDivePosStart.position;
				sSwim.isDive = true;
			}

		} else {

			tCharacter.Translate(new Vector3(sPower.fPowerRun * Time.deltaTime, 0, 0));

		}

		if (isHurdle) {

			// This is added on top of the forward run movement above.
			tCharacter.Translate(new Vector3(0, sJump.iGravity * Time.deltaTime, 0));

		}
		
	}

}
