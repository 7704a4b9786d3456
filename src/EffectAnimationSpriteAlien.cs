/*
 * Does the same job as the player's effect script, but for the alien opponent. Start finds the
 * alien character by the "AnimatorAlien" tag. With isSwim set, it gets the AI_Swim on the
 * "Alien"-tagged object and attaches a hidden ripple to the character at a world height of 4.
 * Update shows the ripple once the AI reports a stroke. SpriteAnimationAlien handles codes 1 to 7;
 * any other code does nothing.
 */
using UnityEngine;

public class EffectAnimationSpriteAlien : MonoBehaviour {

	[Header("Character")]
	public Transform Character;
	public AI_Swim sSwim;

	[Header("100m Dash")]
	public Transform goDash;
	public Transform goDash2;

	[Header("100m Hurdle")]
	public Transform goJump;
	public Transform goDrop;
	public Transform goHit;

	[Header("50m Swim")]
	public bool isSwim;
	public Transform goDive;
	public Transform goRipple;
	public Transform goSwim;

	void Start () {

		Character = GameObject.FindWithTag ("AnimatorAlien").transform;
		if (isSwim) {
			// The stroke flag is read from the AI_Swim component, so an "Alien"-tagged object
			// carrying it must exist whenever isSwim is set.
			sSwim = GameObject.FindWithTag ("Alien").GetComponent<AI_Swim> ();
			goRipple.parent = Character;
			goRipple.position = new Vector3 (Character.position.x, 4, Character.position.z);
			goRipple.gameObject.SetActive (false);
		}
	}

	void Update () {
		if (isSwim) {
			if (sSwim.isStroke) {
				// Once shown, the ripple is never hidden again by this script.
				goRipple.gameObject.SetActive (true);
			} 

		}
	}

	public void SpriteAnimationAlien (int iAnim) {

		if (iAnim == 1) {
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

		if (iAnim == 3) {
			goJump.transform.position = Character.transform.position;
			if (goJump.transform.position == Character.transform.position) {
				goJump.GetComponent<tk2dSpriteAnimator> ().Play ("goJump");
			}
		}

		if (iAnim == 4) {
			// The drop effect follows the character's x and z but sits at a fixed height of -17,
			// the same height the player's version uses.
			goDrop.transform.position = new Vector3 (Character.position.x, -17.0f, Character.position.z);
			if (goDrop.transform.position == new Vector3 (Character.position.x, -17.0f, Character.position.z)) {
				goDrop.GetComponent<tk2dSpriteAnimator> ().Play ("goDrop");
			}
		}

		if (iAnim == 5) {
			// The alien's hit effect uses a fixed z of -33, not the player's -79, and follows only
			// the character's x.
			goHit.transform.position = new Vector3 (Character.position.x, 0, -33.0f);
			if (goHit.transform.position == new Vector3 (Character.position.x, 0, -33.0f)) {
				goHit.GetComponent<tk2dSpriteAnimator> ().Play ("goHit");
			}
		}

		if (iAnim == 6) {
			// The splash plays in place; its position is not touched.
			goDive.GetComponent<tk2dSpriteAnimator> ().Play ("goSplash");
		}

		if (iAnim == 7) {
			// The swim effect sits 5 units above the character, with no x or z offset.
			goSwim.transform.position = new Vector3 (Character.position.x, Character.position.y + 5.0f, Character.position.z);
			if (goSwim.transform.position == new Vector3 (Character.position.x, Character.position.y + 5.0f, Character.position.z)) {
				goSwim.GetComponent<tk2dSpriteAnimator> ().Play ("goSwim");
			}
		}


	}
}
