using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sums the medals saved for every game and unlocks events once the total reaches each threshold.
/// On build index 2 it greys or colours the event icons; on build index 11, the podium, it shows a
/// one-time unlock notice.
/// </summary>
public class LockLevels : MonoBehaviour
{
	// THIS CODE WILL GRAB THE GAME MEDALS IN ORDER TO DETERMINE HOW MANY GOLD MEDALS THE PLAYER HAVE GATHER THROUGH EVERY GAME
	// WHEN A CERTAIN AMOUNT OF GOLD MEDALS ARE REACHED IT WILL SHOW A GREEN SIMBOL ON THE GAME WHEN IN GAME SELECTION SCREEN. THIS IS A PROMPT THAT THE GAME HAS BEEN UNLOCK.

	public static LockLevels instance = null;		//Static instance of LockLevels used to make sure there is only ever one

	[Header("Medals Amount")]
	public int totalMedals;

    [Header("GUI Billboard")]
    public GameObject BG;
    public tk2dSprite badge;
    public tk2dTextMesh message;

    [Header("Game Icons")]
	public tk2dSprite hurdleIcon;			
	public tk2dSprite swimmingIcon;
	public tk2dSprite javelinIcon;
    public tk2dSprite archeryIcon;
    public tk2dSprite weightliftIcon;
	public tk2dSprite hammerthrowIcon;
	public tk2dSprite longjumpIcon;

	[Header("First Batch Lock Bool")]
	public bool hurdleIsLocked = true;		// THIS CODE WILL CHECK IF THE GAMES IS UNLOCK
	public bool swimmingIsLocked = true;
	public bool javelinIsLocked = true;

	[Header("Second Batch Lock Bool")]
	public bool archeryIsLocked = true;
	public bool weightliftIsLocked = true;
	public bool hammerthrowIsLocked = true;
	public bool longjumpIsLocked = true;


	/// <summary>
	/// Thresholds rise by 4 per event. They must stay distinct so that at most one notice can match
	/// a given total.
	/// </summary>
	public int medalsNeededHurdle = 3;		//NEEDED MEDALS TO UNLOCK FIRST BATCH TRACK AND FIELD GAMES
	public int medalsNeededSwimming = 7; 	// MEDALS NEEDED TO UNLOCK GAMES 2
	public int medalsNeededJavelin = 11;
	public int medalsNeededArchery = 15;	//NEEDED MEDALS TO UNLOCK SECOND BATCH TRACK AND FIELD GAMES
	public int medalsNeededWeightlifting = 19; 
	public int medalsNeededHammerthrow = 23;
	public int medalsNeededLongjump = 27;

	private bool somethingIsUnlocked;
	private int doOnce;


	/// <summary>
	/// Keeps the first instance and destroys the whole GameObject of any later copy.
	/// </summary>
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			Destroy (gameObject);    
		}
	}


	private void Start()		//THIS WILL RUN THE FUNCTIONS WHEN THE GAME START
	{
		// The billboard objects are looked up by name and hidden until an unlock is announced.
		if (SceneManager.GetActiveScene ().buildIndex == 11) {
            BG = GameObject.Find("Billboard_Podium");
            badge = GameObject.Find("Badge").GetComponent<tk2dSprite>();
            message = GameObject.Find("Message").GetComponent<tk2dTextMesh>();

            BG.SetActive (false);
		}

		if (SceneManager.GetActiveScene ().buildIndex == 2) {
			hurdleIcon = GameObject.Find ("GameEvents110mHurdles").GetComponent<tk2dSprite> ();			
			swimmingIcon = GameObject.Find ("GameEvents100mSwimming").GetComponent<tk2dSprite> ();
			javelinIcon = GameObject.Find ("GameEventsJavelin").GetComponent<tk2dSprite> ();
			archeryIcon = GameObject.Find ("GameEventsArchery").GetComponent<tk2dSprite> ();
			weightliftIcon = GameObject.Find ("GameEventsWeightlifting").GetComponent<tk2dSprite> ();
			hammerthrowIcon = GameObject.Find ("GameEventsHammerThrow").GetComponent<tk2dSprite> ();
			longjumpIcon = GameObject.Find ("GameEventsLongJump").GetComponent<tk2dSprite> ();

			// Here totalMedals still holds its serialized value. getTotalMedals below recomputes
			// it, and Update repaints the icons once on the first frame so they match the real
			// total.
			CheckUnlockedLevels ();
			setSprite ();
	
		}

		getTotalMedals();								//RUNS THE GETTOTALMEDALS FUNCTION

	}

	void Update ()
	{		
			// Runs a single time per instance, on the first frame, after Start has already called
			// getTotalMedals.
			if (SceneManager.GetActiveScene ().buildIndex == 2 && doOnce < 1) {
				doOnce++;
				setSprite ();
			}
		
	}

    /// <summary>
    /// An event is locked again whenever the total is below its threshold, so lower saved medals
    /// relock it.
    /// </summary>
    void CheckUnlockedLevels ()							//THIS FUNCTION LOCKS THE VARIBALE OF BOOLEAN TO FALSE WHEN THE AMOUN OF MEDAL IS ACHIEVED
	{
		if (totalMedals >= medalsNeededHurdle) {		//CHECKS IF THE TOTAL MEDALS OB THE PLAYER AND COMPARE THE MEDALS COLLECTIONS TO DETERMINES IF THE GAMES IS UNLOCK
			hurdleIsLocked = false;

			// The notice only fires when the total equals the threshold exactly. Going from 2 to 4
			// medals unlocks hurdles (3) without a notice. It also needs a "win" podium result,
			// and the saved show...Once flag limits it to one showing.
			if(totalMedals == medalsNeededHurdle){		//PROMPTING THAT A GAMES IS UNLOCK BY SHOWING A GREEN VERSION OF ICON
				
				if (SceneManager.GetActiveScene ().buildIndex == 11 && GameObject.Find("Podium Manager").GetComponent<PodiumScript>().result == "win" && PlayerPrefs.GetInt("showHurdleOnce") < 1) {
					PlayerPrefs.SetInt("showHurdleOnce", 1);
					somethingIsUnlocked = true;
					badge.SetSprite ("3. 110m Hurdles_1");
                    message.text = "You've unlocked Hurdles!";
                  
				}
				
			}
			
		} else {
			hurdleIsLocked = true;
		}

		if (totalMedals >= medalsNeededSwimming) {
			swimmingIsLocked = false;
			
			if(totalMedals == medalsNeededSwimming){

				if (SceneManager.GetActiveScene ().buildIndex == 11 && GameObject.Find("Podium Manager").GetComponent<PodiumScript>().result == "win" && PlayerPrefs.GetInt("showSwimmingOnce") < 1) {
					PlayerPrefs.SetInt("showSwimmingOnce", 1);
					somethingIsUnlocked = true;
                    badge.SetSprite ("5. 50m Swimming_1");
                    message.text = "You've unlocked Swimming!";
                  
				}				
			}
			
		} else {
			swimmingIsLocked = true;
		}

		if (totalMedals >= medalsNeededJavelin) {
			javelinIsLocked = false;

			if(totalMedals == medalsNeededJavelin){
				
				if (SceneManager.GetActiveScene ().buildIndex == 11 && GameObject.Find("Podium Manager").GetComponent<PodiumScript>().result == "win" && PlayerPrefs.GetInt("showJavelinOnce") < 1) {
					PlayerPrefs.SetInt("showJavelinOnce", 1);
					somethingIsUnlocked = true;
					badge.SetSprite ("7. Javelin_1");
                    message.text = "You've unlocked Javelin!";
                   
				}				
			}
			
		} else {
			javelinIsLocked = true;
		}

		if (totalMedals >= medalsNeededArchery) {
			archeryIsLocked = false;
			
			if(totalMedals == medalsNeededArchery){
				
				if (SceneManager.GetActiveScene ().buildIndex == 11 && GameObject.Find("Podium Manager").GetComponent<PodiumScript>().result == "win" && PlayerPrefs.GetInt("showArcheryOnce") < 1) {
					PlayerPrefs.SetInt("showArcheryOnce", 1);
					somethingIsUnlocked = true;
					badge.SetSprite ("9. Archery_1");
                    message.text = "You've unlocked Archery!";
                    
				}				
			}
			
		} else {
			archeryIsLocked = true;
		}

		if (totalMedals >= medalsNeededWeightlifting) {
			weightliftIsLocked = false;			
			if(totalMedals == medalsNeededWeightlifting){				
				// These flag keys are only compared against stored values, so renaming one makes
				// its notice show again.
				if (SceneManager.GetActiveScene ().buildIndex == 11 && GameObject.Find("Podium Manager").GetComponent<PodiumScript>().result == "win" && PlayerPrefs.GetInt("showWeighliftingOnce") < 1) {
					PlayerPrefs.SetInt("showWeighliftingOnce", 1);
					somethingIsUnlocked = true;
					badge.SetSprite ("11. Weightlighting_1");
                    message.text = "You've unlocked WeightLifting!";
                  
				}				
			}
			
		} else {
			weightliftIsLocked = true;
		}

		if (totalMedals >= medalsNeededHammerthrow) {
			hammerthrowIsLocked = false;
			
			if(totalMedals == medalsNeededHammerthrow){
				
				if (SceneManager.GetActiveScene ().buildIndex == 11 && GameObject.Find("Podium Manager").GetComponent<PodiumScript>().result == "win" && PlayerPrefs.GetInt("showHammerThrowOnce") < 1) {
					PlayerPrefs.SetInt("showHammerThrowOnce", 1);
					somethingIsUnlocked = true;
					badge.SetSprite ("13. Hammer Trow_1");
                    message.text = "You've unlocked Hammer Throw!";
                  
				}				
			}
			
		} else {
			hammerthrowIsLocked = true;
		}

		if (totalMedals >= medalsNeededLongjump) {
			longjumpIsLocked = false;
			
			if(totalMedals == medalsNeededLongjump){
				
				if (SceneManager.GetActiveScene ().buildIndex == 11 && GameObject.Find("Podium Manager").GetComponent<PodiumScript>().result == "win" && PlayerPrefs.GetInt("showLongJumpOnce") < 1) {
					PlayerPrefs.SetInt("showLongJumpOnce", 1);
					somethingIsUnlocked = true;
					badge.SetSprite ("15. Long Jump_1");
                    message.text = "You've unlocked Long Jump!";
                 
				}				
			}
			
		} else {
			longjumpIsLocked = true;
		}



	}

	/// <summary>
	/// Missing keys read as 0, so unplayed games add nothing. dashMedals counts toward the total
	/// although dash has no lock here.
	/// </summary>
	void getTotalMedals ()	    //THIS FUNCTION GRAB ALL THE MEDALS FROM ALL THE GAMES AND THEN ADD UP TO GET THE NUMBER OF MEDALS COLLECTED
	{
		totalMedals = PlayerPrefs.GetInt("dashMedals")+PlayerPrefs.GetInt("hurdleMedals")+PlayerPrefs.GetInt("swimMedals")+PlayerPrefs.GetInt("javelinMedals")
		+PlayerPrefs.GetInt("archeryMedals")+PlayerPrefs.GetInt("weightLiftingMedals")+PlayerPrefs.GetInt("hammerThrowMedals")+PlayerPrefs.GetInt("longJumpMedals");
		PlayerPrefs.SetInt("totalMedals",totalMedals);
		CheckUnlockedLevels ();

		// BG is only assigned on scene 11, so this must stay behind the same scene check.
		if (SceneManager.GetActiveScene ().buildIndex == 11 && somethingIsUnlocked == true) {
			BG.SetActive (true);
		}
	}

	/// <summary>
	/// The _2 sprites are the grey locked versions. The _1 sprites are the coloured ones, also used
	/// for the podium badge. Icons are only found on scene 2, so elsewhere they must be assigned in
	/// the Inspector.
	/// </summary>
	void setSprite ()			//THIS FUNCTION IS TO CHANGE SPRITE FROM GREY TO COLOURED
	{
		if (hurdleIsLocked) {
			hurdleIcon.SetSprite ("15. 110m Hurdles_2");
		} else {
			hurdleIcon.SetSprite ("3. 110m Hurdles_1");
		}

		if (swimmingIsLocked) {
			swimmingIcon.SetSprite ("16. 50m Swimming_2");
		} else {
			swimmingIcon.SetSprite ("5. 50m Swimming_1");
		}

		if (javelinIsLocked) {
			javelinIcon.SetSprite ("17. Javelin_2");
		} else {
			javelinIcon.SetSprite ("7. Javelin_1");
		}

		if (archeryIsLocked) {
			archeryIcon.SetSprite ("18. Archery_2");
		} else {
			archeryIcon.SetSprite ("9. Archery_1");
		}

		if (weightliftIsLocked) {
			weightliftIcon.SetSprite ("19. Weightlighting_2");
		} else {
			weightliftIcon.SetSprite ("11. Weightlighting_1");
		}

		if (hammerthrowIsLocked) {
			hammerthrowIcon.SetSprite ("20. Hammer Trow_2");
		} else {
			hammerthrowIcon.SetSprite ("13. Hammer Trow_1");
		}

		if (longjumpIsLocked) {
			longjumpIcon.SetSprite ("21. Long Jump_2");
		} else {
			longjumpIcon.SetSprite ("15. Long Jump_1");
		}
	}


}
