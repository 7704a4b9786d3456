using UnityEngine;

/// <summary>
/// Shows the character and hat chosen on the select page and saves the choice to "characterName".
/// switchCharacter 0..3 stands for DA, DU, DI, DO; switchHats is -1 (no hat) to 21 (the character's
/// special hat).
/// </summary>
public class CharacterManager : MonoBehaviour {

	public static CharacterManager instance = null;

	[Header("Characters")]
	public GameObject[] characters;			//MODEL_DA, MODEL_DU, MODEL_DI, MODEL_DO
	public GameObject[] hatParents;			//each model's hat parent, in the same order
	public CharacterVoiceManager voiceManager;

	[Header("Shop")]
	public GameObject buyNowButton;

	public int switchCharacter;
	public int switchHats = -1;
	public int doOnce;

	string[] characterNames = { "DA", "DU", "DI", "DO" };
	// Hat n is child n + offset of the hat parent, as ChooseHatScript lays the hats out.
	int[] hatOffset = { 0, 1, 2, 1 };
	Quaternion[] restRotation;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		switchCharacter = Mathf.Max (0, System.Array.IndexOf (characterNames, PlayerPrefs.GetString ("characterName")));
		switchHats = PlayerPrefs.HasKey ("wearingHat") ? PlayerPrefs.GetInt ("wearingHat") : -1;

		restRotation = new Quaternion[characters.Length];
		for (int i = 0; i < characters.Length; i++) {
			restRotation [i] = characters [i].transform.rotation;
		}
	}

	/// <summary>
	/// Called every frame on the select page. The voice and the hat are set once each time doOnce
	/// is put back to 0.
	/// </summary>
	public void ChangeCharacter () {
		for (int i = 0; i < characters.Length; i++) {
			characters [i].SetActive (i == switchCharacter);
		}
		PlayerPrefs.SetString ("characterName", characterNames [switchCharacter]);

		if (doOnce == 0) {
			changeHats ();
			voiceManager.PlayAudioSelectScreen (switchCharacter);
			doOnce++;
		}
	}

	/// <summary>
	/// Wraps switchHats into -1..21 and shows that hat on the current character only.
	/// </summary>
	public void changeHats () {
		if (switchHats > 21) {
			switchHats = -1;
		} else if (switchHats < -1) {
			switchHats = 21;
		}

		Transform hats = hatParents [switchCharacter].transform;
		for (int i = 0; i < 22; i++) {
			hats.GetChild (i + hatOffset [switchCharacter]).gameObject.SetActive (i == switchHats);
		}
	}

	/// <summary>
	/// Turns the models back to the rotation they had when the menu loaded.
	/// </summary>
	public void ResetPosition () {
		for (int i = 0; i < characters.Length; i++) {
			characters [i].transform.rotation = restRotation [i];
		}
	}
}
