// Scenes 3 and 4: the 100 m dash and the 110 m hurdles. The GameManager runs the start, the power
// from alternate taps, the finish and the end; the player's "Character" and the "Alien" run along
// the x axis on two lanes of one floor, from x = 0 to the EndLine. The hurdles add Control_Jump, the
// hurdles on both lanes, the JumpSetters that the alien's look-ahead meets and the markers after the
// player's hurdles that its rays meet.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Dash
	{
		public static void Build() => Race(false, 1300);
		public static void BuildHurdle() => Race(true, 1000);

		const float AlienLane = 6;

		static void Race(bool hurdle, float length)
		{
			GameObject character = Obj("Character", null, "Character");
			character.layer = 10;
			Add<BoxCollider>(character);
			var common = EventCommon.Build("GameManager", character.transform);
			GameObject manager = common.gameManager;
			Add<CharacterPlacementScriptDash>(Obj("CharacterPlacement"));
			Add<Control_Camera>(common.mainCamera.gameObject);
			Obj("CameraDistance", null, "CameraDistance", new Vector3(20, 0, 0));

			// The player's rig plays the clips; their events call the effect sprites.
			common.animator.GetComponent<Animator>()
				.Clip("AnimOnYourMark", 1).Clip("AnimGetSet", 1).Clip("AnimJog", 0.5f)
				.Clip("AnimRun", 0.5f, (0.1f, "SpriteAnimation", 1)).Clip("AnimRunAction", 0.5f, (0.1f, "SpriteAnimation", 2))
				.Clip("AnimFalseStart", 1.5f).Clip("AnimCrossFinish", 1.5f)
				.Clip("AnimHurdleJump", 0.4f, (0f, "SpriteAnimation", 3)).Clip("AnimHurdleFall", 0.3f, (0.3f, "SpriteAnimation", 4))
				.Clip("AnimHurdleHit", 0.5f, (0f, "SpriteAnimation", 5));
			Add<EffectAnimationSprite>(common.animator, e =>
			{
				e.goDash = SpriteAnimator("goDash"); e.goDash2 = SpriteAnimator("goDash2"); e.goDashDu = SpriteAnimator("goDashDu");
				e.goJump = SpriteAnimator("goJump"); e.goDrop = SpriteAnimator("goDrop"); e.goHit = SpriteAnimator("goHit");
			});
			Add<CharacterAnimationManager>(Obj("characterAnimation", null, "characterAnimation"), a => a.PlayerCharacter = common.animator);

			GameObject alien = Obj("Alien", null, "Alien", new Vector3(0, 0, AlienLane));
			Add<BoxCollider>(alien);
			GameObject alienRig = Obj("AnimatorAlien", alien.transform, "AnimatorAlien");
			Add<Animator>(alienRig)
				.Clip("AnimRun", 0.5f, (0.1f, "SpriteAnimationAlien", 1)).Clip("AnimCrossFinish", 1.5f)
				.Clip("AnimHurdleJump", 0.4f, (0f, "SpriteAnimationAlien", 3)).Clip("AnimHurdleFall", 0.3f, (0.3f, "SpriteAnimationAlien", 4))
				.Clip("AnimHurdleHit", 0.5f, (0f, "SpriteAnimationAlien", 5));
			Add<EffectAnimationSpriteAlien>(alienRig, e =>
			{
				e.goDash = SpriteAnimator("goDashAlien"); e.goDash2 = SpriteAnimator("goDash2Alien");
				e.goJump = SpriteAnimator("goJumpAlien"); e.goDrop = SpriteAnimator("goDropAlien"); e.goHit = SpriteAnimator("goHitAlien");
			});
			Add<CharacterAnimationManager>(Obj("characterAlien", null, "characterAlien"), a => a.PlayerCharacter = alienRig);
			Add<AI_Dash>(alien, a =>
			{
				a.isHurdle = hurdle;
				a.iRayLine = 4; a.iDetectLine = 0.2f; a.iRayGround = 1.2f;
				a.iJumpHeight = 1; a.fJumpPower = 100; a.iCurrentGravity = 3;
				a.aHit = Clip("alienHit"); a.aJump = Clip("alienJump"); a.aFall = Clip("alienFall");
			});

			// The track: the floor under both lanes (top at y = -1), the StartLine just ahead of the
			// player and the EndLine across both lanes.
			Box("Floor", null, "floor", new Vector3(length / 2, -2, AlienLane / 2), new Vector3(length + 400, 2, 20));
			GameObject startLine = Box("StartLine", null, "StartLine", new Vector3(2, 0, 0), new Vector3(0.2f, 2, 2));
			Box("EndLine", null, "EndLine", new Vector3(length, 4, AlienLane / 2), new Vector3(4, 10, 20), true);
			if (hurdle)
			{
				Obj("goBlobShadow", character.transform);
				Obj("goBlobShadowAlien", alien.transform);
				for (int i = 0; i < 10; i++)
				{
					float x = 125 + i * 85;
					Hurdle("Hurdle" + (i + 1), new Vector3(x, 0, 0));
					Hurdle("HurdleAlien" + (i + 1), new Vector3(x, 0, AlienLane));
					Box("JumpSetter" + (i + 1), null, "JumpSetter", new Vector3(x + 20, 0, AlienLane), new Vector3(0.2f, 2, 2));
					// After each of the player's hurdles, a plain marker: Control_Run's rays meet it and are ready for the next hit.
					Box("LaneMarker" + (i + 1), null, null, new Vector3(x + 20, 0, 0), new Vector3(0.2f, 2, 2));
				}
			}

			// The GUI, away from the track: the start button (the start prompt), the countdown
			// graphics, the timer, the power bar and buttons, the jump button, the end transition.
			GameObject gui = Obj("GUI", null, null, new Vector3(0, 0, -60));
			GameObject start = Button("StartButton", gui.transform, "Start");
			Transform[] ready = { Countdown("OnYourMark", gui), Countdown("GetSet", gui), Countdown("Go", gui), start.transform, Countdown("FalseStart", gui) };
			Text("TextTimer", gui.transform, "TextTimer", "0.000s");
			tk2dSprite powerBar = Sprite("PowerBar", gui.transform, "PowerBar");
			Obj("PowerBar_Start", gui.transform, null, new Vector3(-10, -8, -60));
			Obj("PowerBar_End", gui.transform, null, new Vector3(10, -8, -60));
			Button("PowerButton", gui.transform, "PowerButton");
			Button("PowerButton2", gui.transform, "PowerButton2");
			if (hurdle) Button("JumpButton", gui.transform, "JumpButton");
			GameObject black = Obj("TransitionBlack", gui.transform, "TransitionBlack");
			Add<MeshRenderer>(black);
			Obj("TransitionLogo", gui.transform, "TransitionLogo", new Vector3(40, 0, -60));
			GameObject logoEnd = Obj("TransitionLogoEnd", gui.transform, null, new Vector3(-1, 0, -60));
			GameObject loading = Text("LoadingText", gui.transform, null, "Loading...").gameObject;
			loading.SetActive(false);
			common.pause.tk2dGuiPowerBar = powerBar;

			Add<Control_Timer>(manager, t =>
			{
				t.goReady = ready;
				t.pauseButtonCollider = common.pause.pauseButton.GetComponent<Collider>();
				t.iRayLine = 1;
				t.aOnMark = Clip("onYourMark"); t.aGetSet = Clip("getSet"); t.aGo = Clip("go"); t.aFalse = Clip("falseStart");
				t.medalHolder = common.medalBar.transform;
				t.medalHolderEndPos = Obj("MedalBarEndPos", null, null, new Vector3(0, -5, 0)).transform;
			});
			Add<Control_Run>(manager, r =>
			{
				r.isHurdle = hurdle;
				r.goPowerButton = new GameObject[2];
				r.tk2dPowerButton = new tk2dSprite[2];
				r.fPower = 5;
				r.fLimit = new float[] { 0, 100 };
				r.fPowerBuld = new float[] { 10, 20, 30, 40, 45 };
				r.fMinusPower = new float[] { 10, 20, 30, 40 };
				r.fCurPowerRun = new float[] { 60, 90, 120, 150, 180 };
				r.iRayLine = 4; r.iDetectLine = 0.5f;
				r.aFalseStart = Clip("falseStartVoice"); r.aHitHurdle = Clip("hitHurdle"); r.aButtonRun = Clip("buttonRun"); r.aButtonRun2 = Clip("buttonRun2");
			});
			Add<Control_ResetGame>(manager, g =>
			{
				g.tStartEnd = logoEnd.transform;
				g.iSpeed = 10;
				g.iLevelSelection = hurdle ? 4 : 3;
				g.goLoadingText = loading;
				g.aPlayerFinish = Clip("playerFinish"); g.aPlayerFinishLast = Clip("playerFinishLast"); g.aAlienFinish = Clip("alienFinish");
			});
			if (hurdle)
				Add<Control_Jump>(manager, j =>
				{
					j.iRayLine = 1.1f; j.fJumpPower = 20; j.iJumpHeight = 3; j.iHangTime = 0.2f; j.iCurrentGravity = 20;
					j.aJump = Clip("jump"); j.aDrop = Clip("drop");
				});
			Add<Control_Player>(character, p => p.isHurdle = hurdle);
			Add<Control_BackUpTrigger>(character);
		}

		/// <summary>A countdown graphic: shown at scale 0 until Control_Timer pops it up.</summary>
		static Transform Countdown(string name, GameObject gui)
		{
			Transform t = Obj(name, gui.transform).transform;
			t.localScale = Vector3.zero;
			return t;
		}

		/// <summary>A hurdle on a lane: from the floor to y = 0.3, a trigger, with its fall animation.</summary>
		static void Hurdle(string name, Vector3 at)
		{
			GameObject h = Box(name, null, "Hurdle", new Vector3(at.x, -0.35f, at.z), new Vector3(1, 1.3f, 2), true);
			Add<Animator>(h).Clip("AnimFall", 0.5f);
			Add<Control_Hurdle>(h, c => c.goHurdle = h);
		}
	}
}
