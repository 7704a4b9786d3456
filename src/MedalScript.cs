/*
 * Stores and displays medal progress for each event in PlayerPrefs. The current event comes from
 * the "gameMode" string, which setMedals and getMedals map to one "<event>Medals" integer key.
 * Awake seeds any missing keys with 0, then shows the medal objects for the stored count and sets
 * the event title and badge sprite. medalAchieve and gameModeText depend on scene objects found by
 * tag or name.
 */
using UnityEngine;

public class MedalScript : MonoBehaviour
{
	/// <summary>
	/// Holds the first instance. A later copy destroys its GameObject, but Destroy is deferred, so
	/// that copy still runs the rest of Awake.
	/// </summary>
	public static MedalScript instance = null;

	private GameObject goMedalEasy;
	private GameObject goMedalMedium;
	private GameObject goMedalHard;
	private GameObject goTrophy;

	// Use this for initialization
	void Awake()
	{
		if(instance == null)
			instance = this;
		else if(instance != this)
			Destroy(gameObject);
		// The lookups must come before medalAchieve, which calls SetActive on the found objects.
		findGameObjects();
		firstTimePlay();
		medalAchieve();
		gameModeText ();
	}


	void findGameObjects()
	{
		// FindGameObjectWithTag only returns active objects, so all four must be active when Awake
		// runs. medalAchieve then hides the ones not yet earned.
		goMedalEasy = GameObject.FindGameObjectWithTag("medalEasy");
		goMedalMedium = GameObject.FindGameObjectWithTag("medalMedium");
		goMedalHard = GameObject.FindGameObjectWithTag("medalHard");
		goTrophy = GameObject.FindGameObjectWithTag("trophy");
	}

	/// <summary>
	/// medalNum is stored as given, with no range check. A mode not listed writes nothing.
	/// </summary>
	public void setMedals (int medalNum)	//this is to save Medals you have earn
	{
		switch(PlayerPrefs.GetString("gameMode"))
		{
			case "dash":
				PlayerPrefs.SetInt("dashMedals", medalNum);
				break;
			case "hurdle":
				PlayerPrefs.SetInt("hurdleMedals", medalNum);
				break;
			case "swimming":
				PlayerPrefs.SetInt("swimMedals", medalNum);
				break;
			case "javelin":
				PlayerPrefs.SetInt("javelinMedals", medalNum);
				break;
			case "archery":
				PlayerPrefs.SetInt("archeryMedals", medalNum);
				break;
			case "weightLifting":
				PlayerPrefs.SetInt("weightLiftingMedals", medalNum);
				break;
			case "hammerThrow":
				PlayerPrefs.SetInt("hammerThrowMedals", medalNum);
				break;
			case "longJump":
				PlayerPrefs.SetInt("longJumpMedals", medalNum);
				break;
		}
	}

	public int getMedals()	//this is to load medals
	{
		// Stays 0 for a mode not listed. GetInt also returns 0 for a missing key.
		int medals = 0;
		switch(PlayerPrefs.GetString("gameMode"))
		{
			case "dash":
				medals = PlayerPrefs.GetInt("dashMedals");
				break;
			case "hurdle":
				medals = PlayerPrefs.GetInt("hurdleMedals");
				break;
			case "swimming":
				medals = PlayerPrefs.GetInt("swimMedals");
				break;
			case "javelin":
				medals = PlayerPrefs.GetInt("javelinMedals");
				break;
			case "archery":
				medals = PlayerPrefs.GetInt("archeryMedals");
				break;
			case "weightLifting":
				medals = PlayerPrefs.GetInt("weightLiftingMedals");
				break;
			case "hammerThrow":
				medals = PlayerPrefs.GetInt("hammerThrowMedals");
				break;
			case "longJump":
				medals = PlayerPrefs.GetInt("longJumpMedals");
				break;
		}
		return medals;
	}


	public void medalAchieve()	//to show the medals you have collected
	{
		int medals = getMedals();

		// Each level shows one more object in order: easy, medium, hard, trophy. For example, 2
		// shows easy and medium and hides the other two. Counts outside 0–4 match no branch and
		// leave visibility unchanged.
		if(medals == 0)
		{
			goMedalEasy.SetActive(false);
			goMedalMedium.SetActive(false);
			goMedalHard.SetActive(false);
			goTrophy.SetActive(false);
		}
		else if(medals == 1)
		{
			goMedalEasy.SetActive(true);
			goMedalMedium.SetActive(false);
			goMedalHard.SetActive(false);
			goTrophy.SetActive(false);
		}
		else if(medals == 2)
		{
			goMedalEasy.SetActive(true);
			goMedalMedium.SetActive(true);
			goMedalHard.SetActive(false);
			goTrophy.SetActive(false);
		}
		else if(medals == 3)
		{
			goMedalEasy.SetActive(true);
			goMedalMedium.SetActive(true);
			goMedalHard.SetActive(true);
			goTrophy.SetActive(false);
		}
		else if(medals == 4)
		{
			goMedalEasy.SetActive(true);
			goMedalMedium.SetActive(true);
			goMedalHard.SetActive(true);
			goTrophy.SetActive(true);
		}
	}

	void gameModeText ()	//to show the different game description and to change game badge image
	{
		// Both named objects must exist in the scene. The text and sprite change only for the
		// listed modes.
		tk2dTextMesh textMesh = GameObject.Find("gameModeText").GetComponent<tk2dTextMesh>();
		tk2dSprite badge = GameObject.Find("medalBadge").GetComponent<tk2dSprite>();

		switch(PlayerPrefs.GetString("gameMode"))
		{
		case "dash":
			textMesh.text= "100m Dash";
			badge.SetSprite("1. 100m Dash_1");
			break;
		case "hurdle":
			textMesh.text = "100m Hurdle";
			badge.SetSprite("3. 110m Hurdles_1");
			break;
		case "swimming":
			textMesh.text = "50m Swimming";
			badge.SetSprite("5. 50m Swimming_1");
			break;
		case "javelin":
			textMesh.text = "Javelin";
			badge.SetSprite("7. Javelin_1");
			break;
		case "archery":
			textMesh.text = "Archery";
			badge.SetSprite("9. Archery_1");
			break;
		case "weightLifting":
			textMesh.text = "Weightlifting";
			badge.SetSprite("11. Weightlighting_1");
			break;
		case "hammerThrow":
			textMesh.text = "Hammer Throw";
			badge.SetSprite("13. Hammer Trow_1");
			break;
		case "longJump":
			textMesh.text = "Long Jump";
			badge.SetSprite("15. Long Jump_1");
			break;
		}
	}

	/// <summary>
	/// Writes a key only when it is missing, so stored progress is never reset here.
	/// </summary>
	void firstTimePlay()	//inputs all medals and records the first time you play, no medals
	{
		if(!PlayerPrefs.HasKey("dashMedals"))
			PlayerPrefs.SetInt("dashMedals", 0);
		if(!PlayerPrefs.HasKey("hurdleMedals"))
			PlayerPrefs.SetInt("hurdleMedals", 0);
		if(!PlayerPrefs.HasKey("swimMedals"))
			PlayerPrefs.SetInt("swimMedals", 0);
		if(!PlayerPrefs.HasKey("javelinMedals"))
			PlayerPrefs.SetInt("javelinMedals", 0);
		if(!PlayerPrefs.HasKey("archeryMedals"))
			PlayerPrefs.SetInt("archeryMedals", 0);
		if(!PlayerPrefs.HasKey("weightLiftingMedals"))
			PlayerPrefs.SetInt("weightLiftingMedals", 0);
		if(!PlayerPrefs.HasKey("hammerThrowMedals"))
			PlayerPrefs.SetInt("hammerThrowMedals", 0);
		if(!PlayerPrefs.HasKey("longJumpMedals"))
			PlayerPrefs.SetInt("longJumpMedals", 0);
	}
}
