/*
 * Puts the saved hat on the selected character when the scene loads. Awake reads the character
 * name and hat index from PlayerPrefs. findAllObjects then fills the hat array, eye object and
 * special prop for that one character, finding them by tag and by child position and replacing
 * whatever the inspector held. hideEyesForMask and then the chooseHat method matching the name use
 * that shared state. They show the chosen hat child and hide the other 21, or hide all 22 for
 * index -1. For the DA and DO characters, each hat index also decides whether the flame or twig
 * prop stays visible.
 */
using UnityEngine;

/// <summary>
/// All work happens once in Awake, so a hat index saved to PlayerPrefs afterwards is only shown
/// when this object is created again, such as on a scene reload.
/// </summary>
public class ChooseHatScript : MonoBehaviour {
	[Header("Hats")]
	public GameObject[] DaHats; 				//array pane yg contain smua hat Da
	public GameObject[] DiHats; 				//array pane yg contain smua hat Di
	public GameObject[] DuHats; 				//array pane yg contain smua hat Du
	public GameObject[] DoHats; 				//array pane yg contain smua hat Do
	[Header("Eyes")]
	public GameObject Eyes; 					//tuju pada mata nye, disable kalau pakai hat tertetu, yg kepala tenggkorak tu
	[Header("Specials")]
	public GameObject Da_Flame; 				//punya si Da
	/// <summary>
	/// Replaced in findAllObjects by the object named tanah_pokok when the character is DO. Like
	/// the flame, it must be active at load to be found by name.
	/// </summary>
	public GameObject Do_Twig; 					//punya si Do

	/// <summary>
	/// Index of the saved hat. -1 means no hat, and 0 to 21 pick one entry of the hat array; any
	/// other value makes the chooseHat methods change nothing. PlayerPrefs.GetInt returns 0 when
	/// the key was never saved, so that case shows hat 0.
	/// </summary>
	private int hatNum; 						//simpan value hat yg plyaer pakek, diambil dari PlayerPrefs

	/// <summary>
	/// Each parent is set only for the matching character and is looked up by tag, so the tagged
	/// object must be active in the scene.
	/// </summary>
	private GameObject Da_Parent;				//tempat handle si pasal Dat ni
	private GameObject Du_Parent;				//tempat handle si pasal Dut ni
	private GameObject Di_Parent;				//tempat handle si pasal Dit ni
	private GameObject Do_Parent;				//tempat handle si pasal Dot ni

	/// <summary>
	/// The order matters. findAllObjects must run first because hideEyesForMask and the chooseHat
	/// methods read Eyes and the hat arrays it fills, and hatNum must be loaded before
	/// hideEyesForMask tests it.
	/// </summary>
	void Awake () {
		findAllObjects ();
		// Read once here; hideEyesForMask and every chooseHat method use this stored copy rather
		// than asking PlayerPrefs again.
		hatNum = PlayerPrefs.GetInt ("wearingHat");

		hideEyesForMask ();

		// Names are matched exactly, in upper case. A missing or unmatched name selects no method,
		// so no hat is shown or hidden.
		switch (PlayerPrefs.GetString ("characterName")) { //tele character name dari PlayerPrefs, then siap, start cari character Dat/Dut/Dit/Dot
		case "DA":
			DA_chooseHat ();
			break;
		case "DU":
			DU_chooseHat ();
			break;
		case "DI":
			DI_chooseHat ();
			break;
		case "DO":
			DO_chooseHat ();
			break;
		}
	}

	/// <summary>
	/// Looks up the scene objects for the current character only. Each parent must hold its 22 hats
	/// as consecutive children, after a different number of leading children per character: DA
	/// starts at child 0, DU and DO at child 1, DI at child 2. So the parents need at least 22, 23
	/// and 24 children, or GetChild is asked for an index past the last child.
	/// </summary>
	void findAllObjects() {
		switch (PlayerPrefs.GetString ("characterName")) {
		case "DA":
			Da_Parent = GameObject.FindGameObjectWithTag ("DaHatParent");
			Da_Flame = GameObject.Find ("api_flame");

			// The array is allocated fresh, so inspector entries for this character are discarded.
			// Its size is fixed at 22, matching the if-chains in the chooseHat methods, which stop
			// at index 21.
			DaHats = new GameObject[22];
			for(int i=0;i<22;i++){
				// Child i maps straight to hat i; for example, hatNum 4 shows child 4 of the
				// DaHatParent object.
				DaHats [i] = Da_Parent.transform.GetChild(i).gameObject;
			}

			// The face lookup by tag also needs the face object to be active at load; each
			// character has its own face tag.
			Eyes = GameObject.FindGameObjectWithTag ("daFace");

			break;
		case "DU":
			Du_Parent = GameObject.FindGameObjectWithTag ("DuHatParent");

			DuHats = new GameObject[22];
			for(int i=0;i<22;i++){
				// The first child is skipped, so hat i is child i + 1 and hatNum 4 shows child 5
				// of DuHatParent.
				DuHats [i] = Du_Parent.transform.GetChild (i + 1).gameObject;
			}

			Eyes = GameObject.FindGameObjectWithTag ("duFace");

			break;
		case "DI":
			Di_Parent = GameObject.FindGameObjectWithTag ("DiHatParent");

			DiHats = new GameObject[22];
			for(int i=0;i<22;i++){
				// Two leading children are skipped here, so hat i is child i + 2. hatNum 4 shows
				// child 6, and DiHatParent needs at least 24 children.
				DiHats [i] = Di_Parent.transform.GetChild (i + 2).gameObject;
			}

			Eyes = GameObject.FindGameObjectWithTag ("diFace");

			break;
		case "DO":
			Do_Parent = GameObject.FindGameObjectWithTag ("DoHatParent");
			// Only DO fetches the twig and only DA fetches the flame; the other characters never
			// touch either prop.
			Do_Twig = GameObject.Find ("tanah_pokok"); // punya si Do

			DoHats = new GameObject[22];
			for(int i=0;i<22;i++){
				// Same one-child offset as DU, so hat i is child i + 1 of DoHatParent.
				DoHats [i] = Do_Parent.transform.GetChild (i + 1).gameObject;
			}

			Eyes = GameObject.FindGameObjectWithTag ("doFace");

			break;
		}
	}

	/* disabled mata yg kalau ade die pakai topeng tenggkorak */
	void hideEyesForMask() {
		// The name is mapped to 0 to 3, but characterIndex is only used to tell DO apart and is
		// read nowhere else. Hat 20 hides the eyes for DA, DU and DI, while DO keeps them. For
		// example, DU with hatNum 20 gives characterIndex 1, the test passes and the face is
		// disabled. DO with hatNum 20 gives 3, so the eyes stay.
		int characterIndex = 0;
		switch (PlayerPrefs.GetString ("characterName")) {
		case "DA":
			characterIndex = 0;
			break;
		case "DU":
			characterIndex = 1;
			break;
		case "DI":
			characterIndex = 2;
			break;
		case "DO":
			characterIndex = 3;
			break;
		}
		// No branch re-enables the eyes, so for every hat other than 20 the face keeps whatever
		// active state the scene started with.
		if (hatNum == 20 && characterIndex != 3 && Eyes.activeInHierarchy == true)
			Eyes.SetActive (false);
	}

	/// <summary>
	/// Every branch follows the same pattern: enable the chosen hat, set the flame on or off, then
	/// disable every other hat, so exactly one hat ends active. The flame is hidden for hats 5, 7,
	/// 9, 10, 14, 15, 16, 18 and 19, and shown for -1 and all other indices. A hatNum outside -1 to
	/// 21 matches no branch and leaves every hat and the flame as the scene had them.
	/// </summary>
	void DA_chooseHat() {
		// -1 is the no-hat choice: all 22 hats are turned off and the flame is shown.
		if (hatNum == -1) {
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);

			for (int i = 0; i < DaHats.Length; i++) {
				DaHats [i].SetActive (false);
			}
		} else if (hatNum == 0) {
			// The chosen hat is enabled before the loop, and the loop's i != 0 test keeps it from
			// being switched off again.
			DaHats [0].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);

			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 0) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 1) {
			DaHats[1].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);

			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 1) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 2) {
			DaHats[2].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);

			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 2) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 3) {
			DaHats[3].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);

			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 3) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 4) {
			DaHats[4].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 4) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 5) {
			DaHats[5].SetActive (true);
			// Hat 5 is one of the hats that hide the flame, so this branch turns the flame off
			// instead of on.
			if (Da_Flame.activeInHierarchy == true)
				Da_Flame.SetActive (false);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 5) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 6) {
			DaHats[6].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 6) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 7) {
			// For example, hatNum 7 enables DaHats[7], turns the flame off, then disables the
			// other 21 hats.
			DaHats [7].SetActive (true);
			if (Da_Flame.activeInHierarchy == true)
				Da_Flame.SetActive (false);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 7) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 8) {
			DaHats [8].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 8) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 9) {
			DaHats [9].SetActive (true);
			if (Da_Flame.activeInHierarchy == true)
				Da_Flame.SetActive (false);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 9) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 10) {
			DaHats [10].SetActive (true);
			if (Da_Flame.activeInHierarchy == true)
				Da_Flame.SetActive (false);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 10) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 11) {
			DaHats [11].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 11) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 12) {
			DaHats [12].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 12) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 13) {
			DaHats [13].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 13) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 14) {
			DaHats [14].SetActive (true);
			if (Da_Flame.activeInHierarchy == true)
				Da_Flame.SetActive (false);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 14) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 15) {
			DaHats [15].SetActive (true);
			if (Da_Flame.activeInHierarchy == true)
				Da_Flame.SetActive (false);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 15) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 16) {
			DaHats [16].SetActive (true);
			if (Da_Flame.activeInHierarchy == true)
				Da_Flame.SetActive (false);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 16) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 17) {
			DaHats [17].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 17) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 18) {
			DaHats [18].SetActive (true);
			if (Da_Flame.activeInHierarchy == true)
				Da_Flame.SetActive (false);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 18) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 19) {
			DaHats [19].SetActive (true);
			if (Da_Flame.activeInHierarchy == true)
				Da_Flame.SetActive (false);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 19) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 20) {
			DaHats [20].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 20) {
					DaHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 21) {
			// 21 is the last index the 22-entry array holds. There is no else, so larger saved
			// values fall through with no change.
			DaHats [21].SetActive (true);
			if (Da_Flame.activeInHierarchy == false)
				Da_Flame.SetActive (true);
			
			for (int i = 0; i < DaHats.Length; i++) {
				if (i != 21) {
					DaHats [i].SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// Same pattern as DA_chooseHat, but with no special prop: enable the chosen hat, then disable
	/// the other 21. Because DuHats[i] is child i + 1 of DuHatParent, hatNum 0 shows that parent's
	/// second child, and the first child is never touched.
	/// </summary>
	void DU_chooseHat() {
		// -1 hides all 22 hats and leaves the skipped leading child alone.
		if (hatNum == -1) {
			for (int i = 0; i < DuHats.Length; i++) {
				DuHats [i].SetActive (false);
			}
		} else if (hatNum == 0) {
			DuHats [0].SetActive (true);
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 0) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 1) {
			DuHats[1].SetActive (true);
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 1) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 2) {
			DuHats[2].SetActive (true);
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 2) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 3) {
			DuHats[3].SetActive (true);
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 3) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 4) {
			DuHats[4].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 4) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 5) {
			DuHats[5].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 5) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 6) {
			DuHats[6].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 6) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 7) {
			DuHats [7].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 7) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 8) {
			DuHats [8].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 8) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 9) {
			DuHats [9].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 9) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 10) {
			DuHats [10].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 10) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 11) {
			DuHats [11].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 11) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 12) {
			DuHats [12].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 12) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 13) {
			DuHats [13].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 13) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 14) {
			DuHats [14].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 14) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 15) {
			DuHats [15].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 15) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 16) {
			DuHats [16].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 16) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 17) {
			DuHats [17].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 17) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 18) {
			DuHats [18].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 18) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 19) {
			DuHats [19].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 19) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 20) {
			DuHats [20].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 20) {
					DuHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 21) {
			DuHats [21].SetActive (true);			
			for (int i = 0; i < DuHats.Length; i++) {
				if (i != 21) {
					DuHats [i].SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// Same flow as DU_chooseHat, for the DI character. DiHats skips two leading children, so
	/// hatNum 0 enables child 2 of DiHatParent and children 0 and 1 are never changed here. Values
	/// outside -1 to 21 leave all hats unchanged.
	/// </summary>
	void DI_chooseHat() {
		if (hatNum == -1) {
			for (int i = 0; i < DiHats.Length; i++) {
				DiHats [i].SetActive (false);
			}
		} else if (hatNum == 0) {
			DiHats [0].SetActive (true);
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 0) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 1) {
			DiHats[1].SetActive (true);
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 1) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 2) {
			DiHats[2].SetActive (true);
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 2) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 3) {
			DiHats[3].SetActive (true);
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 3) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 4) {
			DiHats[4].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 4) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 5) {
			DiHats[5].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 5) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 6) {
			DiHats[6].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 6) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 7) {
			DiHats [7].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 7) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 8) {
			DiHats [8].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 8) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 9) {
			DiHats [9].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 9) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 10) {
			DiHats [10].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 10) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 11) {
			DiHats [11].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 11) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 12) {
			DiHats [12].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 12) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 13) {
			DiHats [13].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 13) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 14) {
			DiHats [14].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 14) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 15) {
			DiHats [15].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 15) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 16) {
			DiHats [16].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 16) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 17) {
			DiHats [17].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 17) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 18) {
			DiHats [18].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 18) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 19) {
			DiHats [19].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 19) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 20) {
			DiHats [20].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 20) {
					DiHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 21) {
			DiHats [21].SetActive (true);			
			for (int i = 0; i < DiHats.Length; i++) {
				if (i != 21) {
					DiHats [i].SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// Mirrors DA_chooseHat, with the twig in place of the flame. The twig is hidden for hats 5, 7,
	/// 10, 15, 18 and 19, and shown for -1 and all other indices. This differs from the flame list:
	/// hats 9, 14 and 16 hide the DA flame but keep the DO twig.
	/// </summary>
	void DO_chooseHat() {
		// No hat: the twig is shown and all 22 hats are turned off.
		if (hatNum == -1) {
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				DoHats [i].SetActive (false);
			}
		} else if (hatNum == 0) {
			DoHats [0].SetActive (true);
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);

			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 0) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 1) {
			DoHats[1].SetActive (true);
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 1) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 2) {
			DoHats[2].SetActive (true);
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 2) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 3) {
			DoHats[3].SetActive (true);
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 3) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 4) {
			DoHats[4].SetActive (true);			
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 4) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 5) {
			// Hat 5 hides the twig, just as it hides the flame for DA.
			DoHats [5].SetActive (true);
			if (Do_Twig.activeInHierarchy == true)
				Do_Twig.SetActive (false);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 5) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 6) {
			DoHats [6].SetActive (true);						
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 6) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 7) {
			DoHats [7].SetActive (true);			
			if (Do_Twig.activeInHierarchy == true)
				Do_Twig.SetActive (false);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 7) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 8) {
			DoHats [8].SetActive (true);			
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 8) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 9) {
			DoHats [9].SetActive (true);			
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 9) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 10) {
			DoHats [10].SetActive (true);			
			if (Do_Twig.activeInHierarchy == true)
				Do_Twig.SetActive (false);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 10) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 11) {
			DoHats [11].SetActive (true);			
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 11) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 12) {
			DoHats [12].SetActive (true);			
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 12) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 13) {
			DoHats [13].SetActive (true);			
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 13) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 14) {
			DoHats [14].SetActive (true);			
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 14) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 15) {
			DoHats [15].SetActive (true);			
			if (Do_Twig.activeInHierarchy == true)
				Do_Twig.SetActive (false);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 15) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 16) {
			DoHats [16].SetActive (true);			
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 16) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 17) {
			DoHats [17].SetActive (true);			
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 17) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 18) {
			DoHats [18].SetActive (true);			
			// For example, hatNum 18 enables DoHats[18], which is child 19 of DoHatParent, hides
			// the twig and disables the other 21 hats.
			if (Do_Twig.activeInHierarchy == true)
				Do_Twig.SetActive (false);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 18) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 19) {
			DoHats [19].SetActive (true);			
			if (Do_Twig.activeInHierarchy == true)
				Do_Twig.SetActive (false);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 19) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 20) {
			DoHats [20].SetActive (true);			
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 20) {
					DoHats [i].SetActive (false);
				}
			}
		} else if (hatNum == 21) {
			// The last index. As with the other characters, any saved value above 21 or below -1
			// matches nothing and changes no object.
			DoHats [21].SetActive (true);			
			if (Do_Twig.activeInHierarchy == false)
				Do_Twig.SetActive (true);
			
			for (int i = 0; i < DoHats.Length; i++) {
				if (i != 21) {
					DoHats [i].SetActive (false);
				}
			}
		}
	}
}
