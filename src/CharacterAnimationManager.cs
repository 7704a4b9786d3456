/*
 * Turns one-shot boolean flags, set from outside through the public fields, into trigger calls on
 * PlayerCharacter's Animator. Each Update reads the "gameMode" string from PlayerPrefs and runs
 * only the handlers for that mode, then always runs both podium handlers. A handler that finds a
 * flag set clears it and fires its trigger, so setting a flag once fires one trigger on the next
 * frame. Flags belonging to modes that are not being polled stay set. The two slow-motion flags
 * are never cleared; while set, they hold the Animator speed at half.
 */
using UnityEngine;

public class CharacterAnimationManager : MonoBehaviour {

	/// <summary>
	/// Must carry an Animator. Start caches it, and every flag, player and alien alike, drives that
	/// one Animator.
	/// </summary>
	public GameObject PlayerCharacter;
	private Animator animCharacter;

	/// <summary>
	/// Edge flags: the handler that reads each one resets it to false in the same frame it fires
	/// the trigger.
	/// </summary>
	[HeaderAttribute ("Dash Variables")]	public bool onYourMark;		public bool getSetDash;		public bool falseStart;
											public bool jogDash;		public bool runDash;		public bool runDash2;
											public bool crossFinish;

	[HeaderAttribute ("Hurdle Variables")]	public bool hurdleCrossFinish;															public bool hurdleJump;
											public bool hurdleFall;		public bool hurdleHit;

	[HeaderAttribute ("Swim Variables")]	public bool swimStartJump;	public bool swim;		public bool swimFalseStart;
											public bool swimCrossFinish;

	/// <summary>
	/// slowMo is level-sensitive: javelinMode sets speed 0.5 while it is true and 1.0 otherwise,
	/// and never clears it.
	/// </summary>
	[HeaderAttribute ("Javelin Variables")]	public bool getSet;			public bool jog;		public bool run;			public bool slowMo;
											public bool fault;			public bool throwJavelin;

	[HeaderAttribute ("Weightlifting Variables")]	public bool liftMedium;			public bool liftHigh;
													public bool wl_win;

													public bool midFail;			public bool highFail;	

	/// <summary>
	/// hammerThrowMode clears hammerFly and hammerLand without firing any trigger.
	/// </summary>
	[HeaderAttribute ("Hammer Throw Variables")]	public bool hammerFly;			public bool hammerLand;
													public bool ht_start;			public bool ht_spin;		public bool ht_release;
													public bool ht_fault;			public bool ht_lose;		public bool ht_win;

	[HeaderAttribute ("Long Jump Variables")]	public bool lj_getSet;			public bool lj_jog;			public bool lj_run;
												public bool lj_slowMo;			public bool lj_fault;		public bool jump;
												public bool land;

	[HeaderAttribute ("Archery Variables")]	public bool idleArrow;		public bool draw;		public bool drawHold;	public bool release;

	[HeaderAttribute ("Podium Variables")]	public bool win;
											public bool lose;



	//Alien Animations
	[HeaderAttribute ("Alien Dash Variables")]	public bool aOnMark;	public bool aGetSet;	public bool aJogDash;	public bool aRunDash;
												public bool aRunDash2;  public bool aCrossFinish;

	/// <summary>
	/// The alien flags fire the same trigger names as the matching player flags, on the same
	/// Animator.
	/// </summary>
	[HeaderAttribute ("Alien Hurdle Variables")]	public bool aHurdleCrossFinish;		public bool aHurdleJump;	public bool aHurdleFall;	public bool aHurdleHit;

	[HeaderAttribute ("Alien Swim Variables")]		public bool aSwimOnMark;	public bool aSwimGetSet; public bool aSwimStartJump; public bool aSwim;	public bool aSwimCrossFinish;	

	/// <summary>
	/// aCheer fires AnimWinCheer. aWin and aLose reuse AnimWin and AnimLose.
	/// </summary>
	[HeaderAttribute ("Alien Podium Variables")]	public bool aWin;		public bool aLose;		public bool aCheer;


	void Start () 
	{
		// Cached once, so the Animator must already be on PlayerCharacter when Start runs.
		animCharacter = PlayerCharacter.GetComponent<Animator> ();
	}

	void Update () 
	{
		// "hurdle" also runs the dash handlers, so start, run and finish triggers work in hurdle
		// races. Any mode string not listed runs no event handler, but the podium handlers below
		// still run.
		switch(PlayerPrefs.GetString ("gameMode"))
		{
			case "dash":
				readyMode();
				dashMode ();
				aDashMode();
				break;
			case "hurdle":
				readyMode();
				dashMode ();
				aDashMode();
				hurdleMode();
				aHurdleMode();
				break;
			case "swimming":
				readyMode();
				swimMode ();
				aSwimMode();
				break;
			case "javelin":
                javelinMode();
                break;
			case "archery":
                archeryMode();
                break;
            case "weightLifting":
				weightLiftMode ();
				break;
			case "hammerThrow":
				hammerThrowMode ();
				break;
			case "longJump":
				longJumpMode ();
				break;
		}	

		// Podium flags are polled in every mode, outside the switch.
		podium ();
		aPodium();
	}

	void readyMode ()
	{		
		// Shared by dash, hurdle and swimming. aOnMark and aGetSet fire the same triggers as
		// onYourMark and getSetDash.
		if (onYourMark) 
		{
			onYourMark = false;
			animCharacter.SetTrigger ("AnimOnYourMark");
		}

		if (getSetDash) 
		{
			getSetDash = false;
			animCharacter.SetTrigger ("AnimGetSet");
		}

		if (aOnMark) 
		{
			aOnMark = false;
			animCharacter.SetTrigger ("AnimOnYourMark");
		}
		
		if (aGetSet) 
		{
			aGetSet = false;
			animCharacter.SetTrigger ("AnimGetSet");
		}
	}

	void dashMode ()
	{
		// Polled only in dash and hurdle. Swimming uses swimFalseStart instead.
		if (falseStart) 
		{
			falseStart = false;
			animCharacter.SetTrigger ("AnimFalseStart");
		}

		if (jogDash) 
		{
			jogDash = false;
			animCharacter.SetTrigger ("AnimJog");
		}

		if (runDash) 
		{
			runDash = false;
			animCharacter.SetTrigger ("AnimRun");
		}

		if (runDash2) 
		{
			runDash2 = false;
			animCharacter.SetTrigger ("AnimRunAction");
		}

		if (crossFinish) 
		{
			crossFinish = false;
			animCharacter.SetTrigger ("AnimCrossFinish");
		}
	}

	void hurdleMode()
	{
		if (hurdleJump) 
		{
			hurdleJump = false;
			animCharacter.SetTrigger ("AnimHurdleJump");
		}

		if (hurdleFall) 
		{
			hurdleFall = false;
			animCharacter.SetTrigger ("AnimHurdleFall");
		}

		if (hurdleHit) 
		{
			hurdleHit = false;
			animCharacter.SetTrigger ("AnimHurdleHit");
		}

	}

	void swimMode ()
	{
		if (swimStartJump) 
		{
			swimStartJump = false;
			animCharacter.SetTrigger ("AnimSwimStartJump");
		}

		if (swim) 
		{
			swim = false;
			animCharacter.SetTrigger ("AnimSwim");
		}

		if (swimFalseStart) 
		{
			swimFalseStart = false;
			animCharacter.SetTrigger ("AnimSwimFalseStart");
		}

		if (swimCrossFinish) 
		{
			swimCrossFinish = false;
			animCharacter.SetTrigger ("AnimSwimCrossFinish");
		}
	}

	void javelinMode ()
	{
		if (getSet) 
		{
			getSet = false;
			animCharacter.SetTrigger ("AnimJavelinGetSet");
		}
		
		if (jog) 
		{
			jog = false;
			animCharacter.SetTrigger ("AnimJavelinJog");
		}

		// Speed is rewritten on every javelin frame, so clearing slowMo from outside restores
		// normal speed on the next frame.
		if (slowMo) 
		{
			animCharacter.speed = 0.5f;
		} 
		else 
		{
			animCharacter.speed = 1.0f;
		}

		if (run) 
		{
			run = false;
			animCharacter.SetTrigger ("AnimJavelinRun");
		}
		
		if (fault) {
			fault = false;
			animCharacter.SetTrigger ("AnimJavelinStepOver");
		}
		
		if (throwJavelin) 
		{
			throwJavelin = false;
			animCharacter.SetTrigger ("AnimJavelinThrow");
		}
		
	}

	void weightLiftMode ()
	{
		if (liftMedium) {
			liftMedium = false;
			animCharacter.SetTrigger ("AnimWeightMedium");
		}
		
		if (liftHigh) 
		{
			liftHigh = false;
			animCharacter.SetTrigger ("AnimWeightHigh");
		}
		
		if (midFail) 
		{
			midFail = false;
			animCharacter.SetTrigger ("AnimWeightMediumFail");
		}
		
		if (highFail) {
			highFail = false;
			animCharacter.SetTrigger ("AnimWeightHighFail");
		}

		if (wl_win) 
		{
			wl_win = false;
			animCharacter.SetTrigger ("AnimWeightHighWin");
		}
	}

	void hammerThrowMode ()
	{
		if (ht_start) 
		{
			ht_start = false;
			animCharacter.SetTrigger ("AnimHammerStart");
		}
		
		if (ht_spin) 
		{
			ht_spin = false;
			animCharacter.SetTrigger ("AnimHammerSpinning");
		}
		
		if (ht_release) 
		{
			ht_release = false;
			animCharacter.SetTrigger ("AnimHammerRelease");
		}
		
		if (ht_fault) {
			ht_fault = false;
			animCharacter.SetTrigger ("AnimHammerFault");
		}
		
		if (ht_lose) 
		{
			ht_lose = false;
			animCharacter.SetTrigger ("AnimHammerLose");
		}

		if (ht_win) {
			ht_win = false;
			animCharacter.SetTrigger ("AnimHammerWin");
		}

		// Cleared without an animation, so a set value does not carry over to a later frame.
		if (hammerFly) {
			hammerFly = false;
		}

		if (hammerLand) {
			hammerLand = false;
		}
	}

	void longJumpMode()
	{
		if (lj_getSet) 
		{
			lj_getSet = false;
			animCharacter.SetTrigger ("AnimLongGetSet");
		}
		
		if (lj_jog) 
		{
			lj_jog = false;
			animCharacter.SetTrigger ("AnimLongJog");
		}

		if (lj_run) 
		{
			lj_run = false;
			animCharacter.SetTrigger ("AnimLongRun");
		}

		if (lj_fault) {
			lj_fault = false;
			animCharacter.SetTrigger ("AnimLongStepOver");
		}

		if (jump) 
		{
			jump = false;
			animCharacter.SetTrigger ("AnimLongJump");
		}

		if (land) 
		{
			land = false;
			animCharacter.SetTrigger ("AnimLongLanding");
		}

		// Same as slowMo: the speed follows lj_slowMo each frame, and the flag is not reset here.
		if (lj_slowMo) 
		{
			animCharacter.speed = 0.5f;
		} 
		else 
		{
			animCharacter.speed = 1.0f;
		}
	}

	void archeryMode()
	{
		if (idleArrow) 
		{
			idleArrow = false;
			animCharacter.SetTrigger ("AnimArcheryIdle");
		}

		if (draw) 
		{
			draw = false;
			animCharacter.SetTrigger ("AnimArcheryDraw");
		}

		if (drawHold) {
			drawHold = false;
			animCharacter.SetTrigger ("AnimArcheryDrawHold");
		}

		if (release) {
			release = false;
			animCharacter.SetTrigger ("AnimArcheryRelease");
		}
	}

	void podium()
	{		
		if (win) 
		{
			win = false;
			animCharacter.SetTrigger ("AnimWin");
		}
		
		if (lose) 
		{
			lose = false;
			animCharacter.SetTrigger ("AnimLose");
		}
	}

	void aDashMode ()
	{
		if (aJogDash) 
		{
			aJogDash = false;
			animCharacter.SetTrigger ("AnimJog");
		}
		
		if (aRunDash) 
		{
			aRunDash = false;
			animCharacter.SetTrigger ("AnimRun");
		}
		
		if (aRunDash2) 
		{
			aRunDash2 = false;
			animCharacter.SetTrigger ("AnimRunAction");
		}
		
		if (aCrossFinish) 
		{
			aCrossFinish = false;
			animCharacter.SetTrigger ("AnimCrossFinish");
		}
	}
		
	/// <summary>
	/// Fires the same triggers as hurdleMode. The alien hurdle finish reuses AnimCrossFinish from
	/// the dash.
	/// </summary>
	void aHurdleMode()
	{
		if (aHurdleCrossFinish) 
		{
			aHurdleCrossFinish = false;
			animCharacter.SetTrigger ("AnimCrossFinish");
		}
		
		if (aHurdleJump) 
		{
			aHurdleJump = false;
			animCharacter.SetTrigger ("AnimHurdleJump");
		}
		
		if (aHurdleFall) 
		{
			aHurdleFall = false;
			animCharacter.SetTrigger ("AnimHurdleFall");
		}

		if (aHurdleHit) 
		{
			aHurdleHit = false;
			animCharacter.SetTrigger ("AnimHurdleHit");
		}	
	}
			
	/// <summary>
	/// The alien swim path has start jump, swim and finish triggers, but no false-start trigger.
	/// </summary>
	void aSwimMode ()
	{
		if (aSwimStartJump) 
		{
			aSwimStartJump = false;
			animCharacter.SetTrigger ("AnimSwimStartJump");
		}
		
		if (aSwim) 
		{
			aSwim = false;
			animCharacter.SetTrigger ("AnimSwim");
		}
		

		if (aSwimCrossFinish) 
		{
			aSwimCrossFinish = false;
			animCharacter.SetTrigger ("AnimSwimCrossFinish");
		}
	}

	void aPodium()
	{		
		if (aWin) 
		{
			aWin = false;
			animCharacter.SetTrigger ("AnimWin");
		}
		
		if (aLose) 
		{
			aLose = false;
			animCharacter.SetTrigger ("AnimLose");
		}

		if (aCheer) 
		{
			aCheer = false;
			animCharacter.SetTrigger ("AnimWinCheer");
		}
	}
}
