/*
 * Exposes playSpin, which, given exactly 1, sets spin flags on the tagged character animation
 * manager and the game manager's audio manager; Start must run first to find both.
 */
using UnityEngine;

public class HammerThrow_PlaySpinAnimation : MonoBehaviour {

	[Header("Character Animation Manager")]
	public CharacterAnimationManager animationManager;

	public HammerThrow_AudioManager audioManager;

	void Start() {
		animationManager = GameObject.FindGameObjectWithTag ("characterAnimation").GetComponent<CharacterAnimationManager>();

		audioManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<HammerThrow_AudioManager>();
	}

	public void playSpin(int playIfOne){
		if (playIfOne == 1) {
			animationManager.ht_spin = true;

			audioManager.playSpin = true;
		}
	}

}
