using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Decides in Awake whether the event just played ("gameMode") was won, from what that event
/// saved, and on a win adds a medal (at most 4) and pays gold.
/// </summary>
public class PodiumScript : MonoBehaviour {

	public static PodiumScript instance = null;

	public string result;
	public int goldForWin;

	[Header("Animation Managers")]
	public CharacterAnimationManager playerAnimation;
	public CharacterAnimationManager alienAnimation;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		result = playerWon () ? "win" : "lose";

		if (result == "win") {
			MedalScript.instance.setMedals (Mathf.Min (MedalScript.instance.getMedals () + 1, 4));
			MedalScript.instance.medalAchieve ();
			CurrencyManager.instance.AddMoney (goldForWin);
			CurrencyManager.instance.updateMoney ();
		}
	}

	void Start () {
		if (result == "win") {
			playerAnimation.win = true;
			alienAnimation.aLose = true;
		} else {
			playerAnimation.lose = true;
			alienAnimation.aWin = true;
			alienAnimation.aCheer = true;
		}
	}

	bool playerWon () {
		switch (PlayerPrefs.GetString ("gameMode")) {
		case "dash":
		case "hurdle":
		case "swimming":
			return PlayerPrefs.GetFloat ("fWinTime") < PlayerPrefs.GetFloat ("fAlienTime");
		case "archery":
			return PlayerPrefs.GetInt ("iFinalScorePlayer") > PlayerPrefs.GetInt ("iFinalScoreAlien");
		case "javelin":
			return bestOfRounds ("round") > bestOfRounds ("alienRound");
		case "hammerThrow":
			return bestOfRounds ("ht_round") > bestOfRounds ("ht_alienRound");
		case "longJump":
			return bestOfRounds ("lj_round") > bestOfRounds ("lj_alienRound");
		case "weightLifting":
			return heaviestLift ("wl_round") > heaviestLift ("wl_alienRound");
		}
		return false;
	}

	float bestOfRounds (string key) {
		float best = 0;
		for (int i = 1; i <= 3; i++) {
			best = Mathf.Max (best, PlayerPrefs.GetFloat (key + i + "Score"));
		}
		return best;
	}

	int heaviestLift (string key) {
		int best = 0;
		for (int i = 1; i <= 3; i++) {
			best = Mathf.Max (best, PlayerPrefs.GetInt (key + i + "Score"));
		}
		return best;
	}

	/// <summary>
	/// Back to the main menu on its game select page, as the pause menu's menu button does.
	/// </summary>
	public void mainMenuFunction () {
		PauseMenuManager.loadFromGameEvent = true;
		SwitchMenuManager.changeMenu = "GameSelect";
		SceneManager.LoadScene (2);
	}
}
