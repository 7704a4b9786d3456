/*
 * Turns flags set elsewhere into Animator triggers on the tagged dummy hammer, clearing each flag
 * first so each setting fires its trigger once.
 */
using UnityEngine;

public class HammerThrow_HammerAnimationManager : MonoBehaviour {

	public Animator animHammer;
	public bool animFlying;
	public bool animLand;

	void Awake(){
		animHammer = GameObject.FindGameObjectWithTag ("dummyHammer").GetComponent<Animator>();

		animFlying = false;
		animLand = false;
	}

	void Update () {
		if (animFlying == true) {
			animFlying = false;
			animHammer.SetTrigger ("AnimHammerMidAir");
		}

		if (animLand == true) {
			animLand = false;
			animHammer.SetTrigger ("AnimHammerDrop");
		}
	}
}
