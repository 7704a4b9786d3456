/*
 * Places and plays tk2d sprite effects around the player's animated character. Start finds the
 * character by the "Animator" tag. When isSwim is set, it also gets the Control_Swim on the
 * "GameManager" object and attaches a hidden ripple to the character. Update shows that ripple
 * once a stroke is reported. SpriteAnimation takes an event code, moves the matching effect
 * relative to the character and starts its clip. Each code has its own if check, so a call acts on
 * one code only.
 */
using UnityEngine;

public class EffectAnimationSprite : MonoBehaviour {

	[Header("Character")]
	public Transform Character;
	public Control_Swim sSwim;

	[Header("100m Dash")]
	public Transform goDash;
	public Transform goDash2;
	public Transform goDashDu;

	[Header("100m Hurdle")]
	public Transform goJump;
	public Transform goDrop;
	public Transform goHit;

	[Header("50m Swim")]
	public bool isSwim;
	public Transform goDive;
	public Transform goRipple;
	public Transform goSwim;

	[Header("Long Jump")]
	public Transform tLanding;

	[Header("Hammer Throw")]
	public Transform tHammerLanding;

	void Start () {

		// Requires an object tagged "Animator" in the scene; every later offset is computed from
		// its position.
		Character = GameObject.FindWithTag ("Animator").transform;
		if (isSwim) {
			sSwim = GameObject.FindWithTag ("GameManager").GetComponent<Control_Swim> ();
			// Parenting makes the ripple follow the character; its height is set once, to a world
			// y of 4.
			goRipple.parent = Character;
			goRipple.position = new Vector3 (Character.position.x, 4, Character.position.z);
			goRipple.gameObject.SetActive (false);
		}
	}

	void Update () {
		if (isSwim) {
			// Nothing in Update hides the ripple again, so after the first stroke it stays
			// visible.
			if (sSwim.isStroke) {
				goRipple.gameObject.SetActive (true);
			} 

		}
	}

	public void SpriteAnimation (int iAnim) {

		if (iAnim == 1) {
            // Codes 1 and 2 snap a dash puff onto the character's position and play the same
            // "goDash" clip on two separate objects.
            goDash.transform.position = Character.transform.position;
            if (goDash.transform.position == Character.transform.position) {
				goDash.GetComponent<tk2dSpriteAnimator> ().Play ("goDash");
			}
		}

		if (iAnim == 2) {
            goDash2.transform.position = Character.transform.position;
			if (goDash2.transform.position == Character.transform.position) {
				goDash2.GetComponent<tk2dSpriteAnimator> ().Play ("goDash");
			}
		}
			
		if (iAnim == 9) {
            // Codes 9 and 10 attach the Du dash effect to the character 11 units behind it on x;
            // the only difference is the sprite scale, 20 for code 9 and 10 for code 10.
            goDashDu.parent = Character;
			goDashDu.position = new Vector3 (Character.position.x - 11.0f, Character.position.y, Character.position.z);
			goDashDu.GetComponent<tk2dSpriteAnimator> ().Play ("goDuDash");
			goDashDu.GetComponent<tk2dSprite> ().scale = new Vector3 (20, 20, 0);
		}
			
		if (iAnim == 10) {
            goDashDu.parent = Character;
			goDashDu.position = new Vector3 (Character.position.x - 11.0f, Character.position.y, Character.position.z);
			goDashDu.GetComponent<tk2dSpriteAnimator> ().Play ("goDuDash");
			goDashDu.GetComponent<tk2dSprite> ().scale = new Vector3 (10, 10, 0);
		}
			
		if (iAnim == 11) {
            // Code 11 only deactivates the Du dash object; nothing in this script turns it back
            // on.
            goDashDu.gameObject.SetActive (false);
		}

		if (iAnim == 3) {
            goJump.transform.position = Character.transform.position;
			if (goJump.transform.position == Character.transform.position) {
				goJump.GetComponent<tk2dSpriteAnimator> ().Play ("goJump");
			}
		}

		if (iAnim == 4) {
            // The drop effect follows the character's x and z but sits at a fixed height of -17.
            goDrop.transform.position = new Vector3 (Character.position.x, -17.0f, Character.position.z);
			if (goDrop.transform.position == new Vector3 (Character.position.x, -17.0f, Character.position.z)) {
				goDrop.GetComponent<tk2dSpriteAnimator> ().Play ("goDrop");
			}
		}

		if (iAnim == 5) {
            // The hit effect follows only the character's x and uses a fixed y of 0 and z of -79.
            goHit.transform.position = new Vector3 (Character.position.x, 0.0f, -79.0f);
			if (goHit.transform.position == new Vector3 (Character.position.x, 0.0f, -79.0f)) {
				goHit.GetComponent<tk2dSpriteAnimator> ().Play ("goHit");
			}
		}

		if (iAnim == 6) {
            // The splash plays wherever goDive already is; it is not moved.
            goDive.GetComponent<tk2dSpriteAnimator> ().Play ("goSplash");
		}

		if (iAnim == 7) {
            // The swim effect is offset from the character by +5 on x, +6.5 on y and -9 on z.
            goSwim.transform.position = new Vector3 (Character.position.x + 5.0f, Character.position.y + 6.5f, Character.position.z - 9.0f);
			if (goSwim.transform.position == new Vector3 (Character.position.x + 5.0f, Character.position.y + 6.5f, Character.position.z - 9.0f)) {
				goSwim.GetComponent<tk2dSpriteAnimator> ().Play ("goSwim");
			}
		}

		if (iAnim == 8) {
            // The landing marker is placed at a height of -17 and activated rather than played as
            // a clip.
            tLanding.position = new Vector3 (Character.position.x, -17.0f, Character.position.z);
			if (tLanding.position == new Vector3 (Character.position.x, -17.0f, Character.position.z)) {
				tLanding.gameObject.SetActive (true);
			}
		}
	}
}
