/*
 * Shows the stored medal tier for each of eight events. On Start it looks up each medal sprite by
 * exact object name, then sets each to a sprite named "Medals N" from that event's PlayerPrefs
 * integer. A key that was never saved reads as 0, so that event shows "Medals 0"; a stored value
 * outside 0 to 4 matches no case and leaves the sprite unchanged.
 */
using UnityEngine;

public class medalSpriteManager : MonoBehaviour {
	[Header("Medal Objects")]
	//==== K9 ADDED: MEDAL-POINT SYSTEM ====
	public tk2dSprite medalDash;
	public tk2dSprite medalHurdle;
	public tk2dSprite medalSwimming;

	public tk2dSprite medalJavelin;
	public tk2dSprite medalArchery;
	public tk2dSprite medalWeightlifting;
	public tk2dSprite medalHammerThrow;
	public tk2dSprite medalLongJump;

	// Use this for initialization
	void Start () {
		// The sprites must be found before they are set; if a named object is not in the scene,
		// Find returns null and the GetComponent call throws.
		findGameObjects ();
		changeSprites ();
	}

	//Finding GameObjects one more time since page is reloId
	void findGameObjects(){
		//==== K9 ADDED: MEDAL-POINT SYSTEM ====
		medalDash = GameObject.Find ("Medal100mDash").GetComponent<tk2dSprite> ();
		medalHurdle = GameObject.Find ("Medal110mHurdles").GetComponent<tk2dSprite> ();
		medalSwimming = GameObject.Find ("Medal100mSwimming").GetComponent<tk2dSprite> ();

		medalJavelin = GameObject.Find ("MedalJavelin").GetComponent<tk2dSprite> ();
		medalArchery = GameObject.Find ("MedalArchery").GetComponent<tk2dSprite> ();
		medalWeightlifting = GameObject.Find ("MedalWeightlifting").GetComponent<tk2dSprite> ();
		// The hammer medal object is looked up as "MedalHammer", not "MedalHammerThrow".
		medalHammerThrow = GameObject.Find ("MedalHammer").GetComponent<tk2dSprite> ();
		medalLongJump = GameObject.Find ("MedalLongJump").GetComponent<tk2dSprite> ();
	}

	void changeSprites(){
		// Each updater reads its own key, so if one throws, the ones after it in this list are
		// skipped.
		changeDashSprites ();
		changeHurdleSprites ();
		changeSwimmingSprites ();
		changeJavelinSprites ();
		changeArcherySprites ();
		changeWeightLiftingSprites ();
		changeHammerThrowSprites ();
		changeLongJumpSprites ();
	}

	//==== K9 ADDED: MEDAL-POINT SYSTEM ====
	void changeDashSprites(){
		// Reads "dashMedals"; e.g. a stored 3 selects "Medals 3".
		switch (PlayerPrefs.GetInt ("dashMedals")) {
		case 0:
			medalDash.SetSprite ("Medals 0");
			break;
		case 1:
			medalDash.SetSprite ("Medals 1");
			break;
		case 2:
			medalDash.SetSprite ("Medals 2");
			break;
		case 3:
			medalDash.SetSprite ("Medals 3");
			break;
		case 4:
			medalDash.SetSprite ("Medals 4");
			break;
		}
	}
	void changeHurdleSprites(){
		// Reads "hurdleMedals"; e.g. a stored 2 selects "Medals 2".
		switch (PlayerPrefs.GetInt ("hurdleMedals")) {
		case 0:
			medalHurdle.SetSprite ("Medals 0");
			break;
		case 1:
			medalHurdle.SetSprite ("Medals 1");
			break;
		case 2:
			medalHurdle.SetSprite ("Medals 2");
			break;
		case 3:
			medalHurdle.SetSprite ("Medals 3");
			break;
		case 4:
			medalHurdle.SetSprite ("Medals 4");
			break;
		}
	}
	void changeSwimmingSprites(){
		// The key is "swimMedals", not "swimmingMedals"; e.g. 4 selects "Medals 4".
		switch (PlayerPrefs.GetInt ("swimMedals")) {
		case 0:
			medalSwimming.SetSprite ("Medals 0");
			break;
		case 1:
			medalSwimming.SetSprite ("Medals 1");
			break;
		case 2:
			medalSwimming.SetSprite ("Medals 2");
			break;
		case 3:
			medalSwimming.SetSprite ("Medals 3");
			break;
		case 4:
			medalSwimming.SetSprite ("Medals 4");
			break;
		}
	}
	//==== K3 ADDED: MEDAL-POINT SYSTEM ====
	void changeJavelinSprites(){
		// Reads "javelinMedals"; e.g. a stored 1 selects "Medals 1".
		switch (PlayerPrefs.GetInt ("javelinMedals"))
		{
		case 0:
			medalJavelin.SetSprite ("Medals 0");
			break;
		case 1:
			medalJavelin.SetSprite ("Medals 1");
			break;
		case 2:
			medalJavelin.SetSprite ("Medals 2");
			break;
		case 3:
			medalJavelin.SetSprite ("Medals 3");
			break;
		case 4:
			medalJavelin.SetSprite ("Medals 4");
			break;
		}
	}
	
	//==== K6 ADDED: MEDAL-POINT SYSTEM ====
	void changeArcherySprites(){
		// Reads "archeryMedals"; a stored 5 or a negative value changes nothing.
		switch (PlayerPrefs.GetInt ("archeryMedals")) {
		case 0:
			medalArchery.SetSprite ("Medals 0");
			break;
		case 1:
			medalArchery.SetSprite ("Medals 1");
			break;
		case 2:
			medalArchery.SetSprite ("Medals 2");
			break;
		case 3:
			medalArchery.SetSprite ("Medals 3");
			break;
		case 4:
			medalArchery.SetSprite ("Medals 4");
			break;
		}
	}

	//==== K8 ADDED: MEDAL-POINT SYSTEM ====
	void changeWeightLiftingSprites(){
		// The key is "weightLiftingMedals" with a capital L, and PlayerPrefs keys are
		// case-sensitive.
		switch (PlayerPrefs.GetInt ("weightLiftingMedals")) {
		case 0:
			medalWeightlifting.SetSprite ("Medals 0");
			break;
		case 1:
			medalWeightlifting.SetSprite ("Medals 1");
			break;
		case 2:
			medalWeightlifting.SetSprite ("Medals 2");
			break;
		case 3:
			medalWeightlifting.SetSprite ("Medals 3");
			break;
		case 4:
			medalWeightlifting.SetSprite ("Medals 4");
			break;
		}
	}

	//==== K7 ADDED: MEDAL-POINT SYSTEM ====
	void changeHammerThrowSprites(){
		// Reads "hammerThrowMedals", though the object is found as "MedalHammer".
		switch (PlayerPrefs.GetInt ("hammerThrowMedals")) {
		case 0:
			medalHammerThrow.SetSprite ("Medals 0");
			break;
		case 1:
			medalHammerThrow.SetSprite ("Medals 1");
			break;
		case 2:
			medalHammerThrow.SetSprite ("Medals 2");
			break;
		case 3:
			medalHammerThrow.SetSprite ("Medals 3");
			break;
		case 4:
			medalHammerThrow.SetSprite ("Medals 4");
			break;
		}
	}


	//==== K9 ADDED: MEDAL-POINT SYSTEM ====
	void changeLongJumpSprites(){
		// Reads "longJumpMedals"; an unsaved key gives 0 and "Medals 0".
		switch (PlayerPrefs.GetInt ("longJumpMedals")) {
		case 0:
			medalLongJump.SetSprite ("Medals 0");
			break;
		case 1:
			medalLongJump.SetSprite ("Medals 1");
			break;
		case 2:
			medalLongJump.SetSprite ("Medals 2");
			break;
		case 3:
			medalLongJump.SetSprite ("Medals 3");
			break;
		case 4:
			medalLongJump.SetSprite ("Medals 4");
			break;
		}
	}
}
